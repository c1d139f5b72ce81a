/*
 * Creates, looks up, imports and deletes model objects held in the factory's model view, wrapping
 * each intermediate object through CreateFacadeObject. Creation runs in a fixed order: meta info
 * from the interface type, a new or given guid, default properties, adding the object to the view,
 * wrapping it as a facade object, and finally assigning ownership. Lookup by guid checks the model
 * view first and then each entry of Technologies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using NLog;

namespace MelteBex.WeltaTro.Facade.MyUml.Internal
{
    internal sealed class MyUmlFactory : WeltaTroFactoryBase
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set only by the constructor; nothing in this class reads it.
        /// </summary>
        internal bool AutoUpdateModifiedDateEnabled { get; private set; }

        public MyUmlFactory(INamespaceStrategy namespaceStrategy, IModelView view, bool enableAutoUpdateModifiedDate)
            : base(namespaceStrategy, view)
        {
            AutoUpdateModifiedDateEnabled = enableAutoUpdateModifiedDate;
        }

        /// <summary>
        /// Returns the first object found, searching the model view first and then each technology
        /// in turn. Returns null when none has the guid.
        /// </summary>
        public override IModelObject GetModelObjectByGuid(string guid)
        {
            var modelObject = ModelView.GetObject(Identifier.Create(guid));
            if (modelObject != null)
            {
                return CreateFacadeObject(modelObject);
            }
            foreach (var item in Technologies)
            {
                modelObject = item.GetObject(Identifier.Create(guid));
                if (modelObject != null)
                {
                    return CreateFacadeObject(modelObject);
                }
            }
            return null;
        }

        public override IEnumerable<IModelObject> GetRootModelObjects()
        {
            // ToList creates all facade objects once, at call time, rather than on each
            // enumeration.
            return (from a in ModelView.GetRootObjects()
                    select CreateFacadeObject(a)).ToList();
        }

        public override IModelObject CreateNewModelObject(Type myUmlType, string guid = null, string ownerId = null)
        {
            if (myUmlType == null)
            {
                throw new ArgumentNullException(global::ire.war(24185));
            }
            if (!myUmlType.IsInterface)
            {
                throw new ArgumentException(string.Format(global::ire.war(23960), myUmlType.FullName));
            }
            MetaInfo metaInfo = FacadeFactory.GetMetaInfoFromType(myUmlType);
            string newGuid = guid;
            if (newGuid == null)
            {
                newGuid = Guid.NewGuid().ToString(global::ire.war(24018));
            }
            IIntermediateObject intermediateObject = ModelView.CreateNewObject(metaInfo, (Identifier)newGuid);
            // Defaults are applied before AddObject, so the view stores the completed object.
            intermediateObject = FacadeFactory.ProvideDefaultProperties(intermediateObject, myUmlType);
            ModelView.AddObject(intermediateObject);
            IModelObject modelObject = CreateFacadeObject(intermediateObject);
            // If wrapping yields null, the object stays in the view with no ownership set, and
            // null is returned.
            if (modelObject == null)
            {
                _logger.Warn(global::ire.war(23713), intermediateObject.Identifier, newGuid, myUmlType.FullName);
            }
            else
            {
                _logger.Trace(global::ire.war(23569), newGuid, modelObject.Guid, myUmlType.FullName);
                // An IMyModel gets a reference with a null target instead of an owner. A given
                // ownerId is used only if the view finds that object; otherwise a warning is
                // logged and no owner is set. With no ownerId, the owner is set to null.
                if (myUmlType == typeof(IMyModel))
                {
                    ModelView.AddReference((Identifier)newGuid, global::ire.war(23428), (Identifier)null);
                }
                else if (!string.IsNullOrEmpty(ownerId))
                {
                    if (ModelView.GetObject((Identifier)ownerId) != null)
                    {
                        ModelView.SetOwner((Identifier)newGuid, (Identifier)ownerId);
                    }
                    else
                    {
                        _logger.Warn(global::ire.war(23449), ownerId);
                    }
                }
                else
                {
                    ModelView.SetOwner((Identifier)newGuid, (Identifier)null);
                }
            }
            return modelObject;
        }

        /// <summary>
        /// Parameter order differs from the non-generic overload: ownerId comes first here. The
        /// final cast throws if the created object does not implement T, and passes a null result
        /// through.
        /// </summary>
        public override T CreateNewModelObject<T>(string ownerId, string guid = null)
        {
            var typeFromHandle = typeof(T);
            if (!typeFromHandle.IsInterface)
            {
                throw new ArgumentException(string.Format(global::ire.war(23020), typeFromHandle.FullName));
            }
            return (T)(object)CreateNewModelObject(typeFromHandle, guid, ownerId);
        }

        public override Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                IModelObject modelObject = elements[i];
                // Only MyNamedElement instances are added, by putting their intermediate object
                // directly into this view. Other elements are logged as errors. The returned
                // dictionary is always a new, empty one.
                if (modelObject is MyNamedElement myNamedElement)
                {
                    ModelView.AddObject(myNamedElement.InternalIntermediateObject);
                }
                else
                {
                    _logger.Error(global::ire.war(22806), modelObject);
                }
            }
            return new Dictionary<IModelObject, IModelObject>();
        }

        public override IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params IModelObject[] elementsToDelete)
        {
            // Deletes by each element's Guid through the string overload.
            return DeleteModelObjects(elementsToDelete.Select((IModelObject r) => r.Guid).ToArray());
        }

        public override IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params string[] guids)
        {
            // Holds one entry per guid in input order, with duplicates repeated. An entry turns
            // true once DeleteObject returns. If DeleteObject throws, the exception propagates and
            // no array is returned.
            KeyValuePair<string, bool>[] array = new KeyValuePair<string, bool>[guids.Length];
            for (int i = 0; i < guids.Length; i++)
            {
                array[i] = new KeyValuePair<string, bool>(guids[i], false);
                ModelView.DeleteObject((Identifier)guids[i]);
                array[i] = new KeyValuePair<string, bool>(guids[i], true);
                _logger.Info(global::ire.war(22872), guids[i]);
            }
            return array;
        }

        public override ModelErrors GetModelIntegrityViolations()
        {
            return ModelView.GetModelErrors();
        }
    }
}
