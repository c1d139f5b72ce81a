using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using System;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The element was not resolved, might be a resolving issue  
	/// </summary>
	public class ElementNotResolvedException : BaseElementException
	{
		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="guid">reference to the object that is not resolved or could not be resolved </param>
		/// <param name="metaInfo"></param>
		/// <param name="type"></param>
		public ElementNotResolvedException(Identifier guid, MetaInfo metaInfo, Type type)
			: base(guid, metaInfo, $"The element of type '{type.Name}'' could not be resolved!" )
		{
		}

		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="guid">reference to the object that is not resolved or could not be resolved </param>
		/// <param name="metaInfo"></param>
		/// <param name="message"></param>
		public ElementNotResolvedException(Identifier guid, MetaInfo metaInfo, string message)
			: base(guid, metaInfo, message)
		{
		}


	}
}
