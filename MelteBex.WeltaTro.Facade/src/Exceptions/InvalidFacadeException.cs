using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The facade is invalid; This object could e.g. not be created
	/// </summary>
	public class InvalidFacadeException : BaseElementException
	{
		/// <summary>
		/// standard exception constructor
		/// </summary>
		/// <param name="guid"></param>
		/// <param name="metaInfo"></param>
		public InvalidFacadeException(Identifier guid, MetaInfo metaInfo)
			: base(guid, metaInfo, "The element in the input data is invalid!")
		{

		}
	}
}
