/*
 * Declares the abstract facade contract for looking up, creating, importing, deleting and saving
 * model objects, which subclasses must implement. The base class itself holds only the namespace
 * strategy given to its constructor. That strategy stays readable and replaceable through a public
 * property, so callers can swap it after construction.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;

namespace MelteBex.WeltaTro.Facade
{
    public abstract class AbstractFacade : IFacade
    {
        /// <summary>
        /// Declared non-nullable and assigned by the constructor through NamespaceStrategy; the
        /// setter accepts whatever value it is given without checking for null.
        /// </summary>
        private INamespaceStrategy _namespaceStrategy = null!;

        public abstract IModelObject? GetModelObject(Identifier? id);

        public abstract T? GetModelObject<T>(Identifier? id) where T : IModelObject;

        public abstract object GetOriginalFromRepository(IModelObject modelObject);

        public abstract IEnumerable<IModelObject?> GetRootModelObjects();

        public abstract T CreateNewModelObject<T>(Identifier ownerId, Identifier? proposedIds = null) where T : IModelObject;

        public abstract Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements);

        public abstract IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params IModelObject[] objectModels);

        public abstract IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params Identifier[] ids);

        public abstract IEnumerable<IModelObject> SaveModelObjects(params IModelObject[] objectModels);

        public abstract IEnumerable<IModelObject> SaveModelObjects(params string[] guid);

        public INamespaceStrategy NamespaceStrategy { get { return _namespaceStrategy; } set { _namespaceStrategy = value; } }

        /// <summary>
        /// Protected, so an instance exists only through a concrete subclass, and the strategy is
        /// set before any subclass constructor body runs.
        /// </summary>
        protected AbstractFacade(INamespaceStrategy namespaceStrategy)
        {
            NamespaceStrategy = namespaceStrategy;
        }
    }
}
