using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using System;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The element is corrupt, e.g. has missing properties, mistyped properties, etc.
	/// </summary>
	public class FacadeElementException : BaseElementException
	{
		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="message"></param>
		/// <param name="guid"></param>
		/// <param name="metaInfo"></param>
		public FacadeElementException(string message, Identifier guid, MetaInfo metaInfo)
			: base(guid, metaInfo, message)
		{
		}

		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="message"></param>
		/// <param name="guid"></param>
		/// <param name="metaInfo"></param>
		/// <param name="innerException"></param>
		public FacadeElementException(string message, Identifier guid, MetaInfo metaInfo, Exception innerException)
			: base(guid, metaInfo, message, innerException)
		{
		}


	}
}
