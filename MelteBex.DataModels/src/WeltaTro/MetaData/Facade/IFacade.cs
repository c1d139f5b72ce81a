/*
 * Entry point to a model store. It looks up objects by Identifier, lists root objects, creates
 * objects under an owner, imports external objects, and deletes objects given either as objects or
 * as ids.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.Definitions;

namespace MelteBex.DataModels.WeltaTro.MetaData.Facade
{
    public interface IFacade
    {
        INamespaceStrategy NamespaceStrategy { get; set; }
        T? GetModelObject<T>(Identifier id) where T : IModelObject;
        IModelObject? GetModelObject(Identifier id);
        IEnumerable<IModelObject?> GetRootModelObjects();
        T CreateNewModelObject<T>(Identifier ownerId, Identifier? proposedIds = null) where T : IModelObject;
        Dictionary<IModelObject, IModelObject?> ImportExternalModelObjects(params IModelObject[] elements);
        /// <summary>
        /// Deletion returns one flag per Identifier.
        /// </summary>
        IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params IModelObject[]? objectModels);
        IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params Identifier?[]? ids);
    }
}
