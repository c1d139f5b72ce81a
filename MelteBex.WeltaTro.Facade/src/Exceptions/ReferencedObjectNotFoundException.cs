using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The referenced object can not be found inside the model scope.
	/// </summary>
	public class ReferencedObjectNotFoundException : BaseElementException
	{

		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="referenceName">name of the reference where the object is referenced</param>
		/// <param name="guid">the object that has been referenced; The GUID can not be found in the model.</param>
		/// <param name="metaInfo"></param>
		public ReferencedObjectNotFoundException(string referenceName, Identifier guid, MetaInfo metaInfo)
			: base( guid, metaInfo, $"The reference '{referenceName}' references an unknown model object!" )
		{
		}
	}
}
