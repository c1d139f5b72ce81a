using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Facades;

namespace MelteBex.WeltaTro.Facade
{
	/// <summary>
	/// Encapsulates the internal structures of the Metamodel. The user can wrap typed wrappers generated out of the meta-model definition as objects.
	/// Most of the functions can't be called directly but delegate through the object collections directly to the implementations.
	/// </summary>
	public interface IWeltaTroFacade : IFacade
	{
		/// <summary>
		/// Gets the view over what should be displayed. This does not necessarily mean that this is the complete technology, too.
		/// </summary>
		/// <value>
		/// The model view.
		/// </value>
		IModelView ModelView { get; }
		
		/// <summary>
		/// Gets the model technologies managed by this facade.
		/// </summary>
		/// <value>
		/// The technologies.
		/// </value>
		List<IModelView> Technologies { get; }
		
		/// <summary>
		/// Gets the facade object factory, which is used to create type safe facade elements.
		/// </summary>
		/// <value>
		/// The facade object factory.
		/// </value>
		IIntermediateToFacade FacadeObjectFactory { get; }
		
		/// <summary>
		/// Gets a value indicating whether automatically updating the modified date is enabled.
		/// </summary>
		bool AutoUpdateModifiedDateEnabled { get; }
		
		/// <summary>
		/// Gets the integrity violations of the model. This is more performance intensive and therefore manually triggered.
		/// </summary>
		ModelErrors GetModelIntegrityViolations();
		
		/// <summary>
		/// Creates a new model object of the provided type
		/// </summary>
		/// <param name="ofType">The type of the object which should be generated.</param>
		/// <param name="proposedGuid">The GUID, it will only be applied if it is not yet used</param>
		/// <param name="ownerGuid">The owner guid, only set if it shall override any assigned composition.</param>
		/// <returns>The created object or null if an error occurred.</returns>
		IModelObject CreateNewModelObject(System.Type ofType, Identifier proposedGuid = null, Identifier ownerGuid = null);
		
		/// <summary>
		/// Saves all model technologies. All save options are applied, i.e. if multiple AutoSaveDestinations and the model can be stored in one file, only one file will be stored.
		/// </summary>
		void Save();

		/// <summary>
		/// Saves all the changed model technologies, but only if the options contain true for AutoSave.
		/// </summary>
		/// <param name="options">The Save options.</param>
		void Save(SaveOptions options);
	}
}
