/*
 * Extends IFactory with the current model view, the list of registered views and the mapping
 * between intermediate and facade objects. It also adds integrity checking, creation by runtime
 * Type and saving, with or without options.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.Facades
{
    public interface IWeltaTroFactory : IFactory
    {
        IModelView ModelView { get; }
        /// <summary>
        /// All loaded and registered <see cref="IModelView"/>s.
        /// </summary>
        List<IModelView> Technologies { get; }
        IIntermediateToFacade FacadeFactory { get; }
        ModelErrors GetModelIntegrityViolations();
        /// <summary>
        /// Non-generic counterpart of the generic creation method, with the parameters in a
        /// different order: the type and the proposed GUID come first, and the owner GUID is last
        /// and optional.
        /// </summary>
        IModelObject CreateNewModelObject(System.Type ofType, string proposedGuid = null, string ownerGuid = null);
        void Save();
        void Save(SaveOptions options);
    }
}
