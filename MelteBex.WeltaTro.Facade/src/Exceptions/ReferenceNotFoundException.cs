using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The reference is invalid. The reference was not found.
	/// </summary>
	public class ReferenceNotFoundException : BaseElementException
	{
		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="referenceName"></param>
		/// <param name="guid"></param>
		/// <param name="metaInfo"></param>
		public ReferenceNotFoundException(string referenceName, Identifier guid, MetaInfo metaInfo)
			: base(guid, metaInfo, $"The reference '{referenceName}' could not be found!")
		{

		}


	}
}
