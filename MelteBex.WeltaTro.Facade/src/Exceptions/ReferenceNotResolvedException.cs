using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using System;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The reference points to a value that could not be resolved or it is unsure if the value can be resolved at this time. 
	/// </summary>
	public class ReferenceNotResolvedException : BaseElementException
	{
		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="referenceName"></param>
		/// <param name="guid"></param>
		/// <param name="metaInfo"></param>
		/// <param name="type"></param>
		public ReferenceNotResolvedException(string referenceName, Identifier guid, MetaInfo metaInfo, Type type)
			: base(guid, metaInfo, $"Either no objects matching the given type'{type.Name}' could be found in the given reference '{referenceName}', or it was not possible to instantiate the necessary adapter.  " )
		{
		}

	}
}
