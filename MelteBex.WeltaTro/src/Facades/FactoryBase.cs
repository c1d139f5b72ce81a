/*
 * Abstract base for IFactory implementations that keeps an INamespaceStrategy. It leaves every
 * model-object operation to subclasses: GUID lookup, access to the repository original, root
 * enumeration, creation, import, deletion and saving. It holds no other state.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.WeltaTro.Facades
{
    public abstract class FactoryBase : IFactory
    {
        private INamespaceStrategy _namespaceStrategy;

        /// <summary>
        /// The setter is public, so the strategy can be replaced after construction. Subclasses
        /// must read the current value instead of caching it, and neither the setter nor the
        /// constructor checks for null.
        /// </summary>
        public INamespaceStrategy NamespaceStrategy
        {
            get => _namespaceStrategy;
            set => _namespaceStrategy = value;
        }

        /// <summary>
        /// Goes through the property setter, so the same unchecked assignment applies at
        /// construction as later.
        /// </summary>
        protected FactoryBase(INamespaceStrategy namespaceStrategy)
        {
            NamespaceStrategy = namespaceStrategy;
        }

        public abstract IModelObject GetModelObjectByGuid(string guid);

        public abstract object GetOriginalFromRepository(IModelObject modelObject);

        public abstract IEnumerable<IModelObject> GetRootModelObjects();

        /// <summary>
        /// The owner comes first as a GUID string, and proposedGuid is optional with a default of
        /// null.
        /// </summary>
        public abstract T CreateNewModelObject<T>(string ownerGuid, string proposedGuid = null) where T : IModelObject;
        public abstract Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements);

        /// <summary>
        /// Has overloads for object instances and for GUID strings. Each returns one string-to-bool
        /// pair per entry, and how the pairs are filled is left to the subclass.
        /// </summary>
        public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params IModelObject[] objectModels);

        public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params string[] guids);

        public abstract IEnumerable<IModelObject> SaveModelObjects(params IModelObject[] objectModels);

        public abstract IEnumerable<IModelObject> SaveModelObjects(params string[] guid);
    }
}
