/*
 * Presents an intermediate object stored in a model-view repository as a facade model object,
 * caching it and fetching it again whenever the repository's version counter has moved on.
 * Property and tag changes each build a new intermediate object and assign it through the
 * IntermediateObject setter. The setter writes the object back to the repository and, when the
 * owning factory is a MyUmlFactory with auto-update enabled, stamps a modified-date tag on the
 * object or else on its repository owner. Reference helpers read outgoing or incoming links by
 * group name, resolve their identifiers through the owning factory and log type mismatches.
 * Equality and hashing rest on the Guid.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Exceptions;
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Factory;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using NLog;

    internal abstract class FacadeElementBase : IModelObject
    {
        internal static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Repository version at which the cache was last read; compared on every getter access to
        /// decide whether to fetch again.
        /// </summary>
        private long _lastVersion;
        private IIntermediateObject _intermediateObject;
        
        protected IIntermediateObject IntermediateObject
        { 
            get 
            {
                // A null cache is never refreshed, because its identifier is needed for the
                // lookup.
                if (_lastVersion != Repository.Version && _intermediateObject != null)
                {
                    _intermediateObject = Repository.GetObject(_intermediateObject.Identifier);
                    _lastVersion = Repository.Version;
                }
                return _intermediateObject;
            }
            set 
            {
                // Reading through the getter refreshes the cache first, so the new value is
                // compared with the repository's current object; a null or equal value is ignored
                // and nothing is written.
                var currentValue = IntermediateObject;
                if ((value != null) && (!value.Equals(currentValue)))
                {
                    _intermediateObject = value;

                    //set lastModifiedDate of owner unit
                    if (OwningFactory is MyUmlFactory)
                    {
                        if (((MyUmlFactory)OwningFactory).AutoUpdateModifiedDateEnabled)
                        {
                            // The new object is stamped if it carries a non-empty ModifiedDate
                            // tag; otherwise null comes back and the owner is tried instead.
                            var newIntermediateObject = SetModifiedDateIfAny(value);
                            if (newIntermediateObject != null) 
                            { 
                                _intermediateObject = newIntermediateObject;
                            }
                            else
                            {
                                // In this branch the owner is stamped and stored on its own, while
                                // the new value itself is stored unchanged below.
                                var owner = Repository.GetOwner(value.Identifier);
                                var commonalitiesOwner = owner == null ? null : Repository.GetObject(owner);
                                var ownerObject = SetModifiedDateIfAny(commonalitiesOwner);
                                if (ownerObject != null)
                                {
                                    Repository.AddObject(ownerObject);
                                }
                            }
                        }
                    }
                    
                    // Written after stamping, so the repository receives the stamped copy when
                    // there is one.
                    Repository.AddObject(_intermediateObject);
                }
            }
        }

        /// <summary>
        /// Returns a copy whose ModifiedDate tag holds the current UTC time as year-to-second
        /// digits followed by a literal Z, or null when the object is null or has no such tag or
        /// only the empty tag.
        /// </summary>
        private static IIntermediateObject SetModifiedDateIfAny(IIntermediateObject intermediateObject)
        {
            var requestedTag = intermediateObject == null ? null : intermediateObject.GetTag(TagName.ModifiedDate);
            if (requestedTag != null && !requestedTag.Equals(IntermediateTag.Empty))
            {
                var updatedTag = requestedTag.WithValue(DateTime.UtcNow.ToString("yyyyMMddHHmmssZ"));
                // The old tag is deleted before the updated one is added, so the object keeps a
                // single ModifiedDate tag.
                return intermediateObject.DeleteTag(updatedTag.Id).AddTag(updatedTag);
            }
            return null;
        }

        /// <summary>
        /// Internal access goes through the same refresh and write-back logic as the protected
        /// property.
        /// </summary>
        internal IIntermediateObject InternalIntermediateObject { get => IntermediateObject; set => IntermediateObject = value; }

        public string Guid => IntermediateObject.Identifier.Id;

        internal IModelView Repository { get; private set; }
        public IFactory OwningFactory { get; private set; }

        /// <summary>
        /// Repository and OwningFactory are assigned before the object because the setter uses
        /// both; the final assignment therefore stores the object in the repository, and may stamp
        /// it, during construction.
        /// </summary>
        protected FacadeElementBase(IIntermediateObject intermediateObject, Facades.IWeltaTroFactory factory)
        {
            if (intermediateObject == null)
            {
                throw new ArgumentNullException(nameof(intermediateObject));
            }
            
            if (factory != null)
            {
                Repository = factory.ModelView;
                _lastVersion = Repository.Version;
            }
            OwningFactory = factory;
            IntermediateObject = intermediateObject;
        }
        
        /// <summary>
        /// The tagged copy is assigned through the setter, which persists it; the same holds for
        /// both SetPropertyValue overloads.
        /// </summary>
        internal void SetInfoTag(string key, string value)
        {
            IntermediateObject = IntermediateObject.WithMetaTag(key, value);
        }

        internal void SetPropertyValue(string groupName, string propertyName, string value)
        {
            IntermediateObject = IntermediateObject.AddOrUpdateProperty(groupName, propertyName, value);
        }

        internal void SetPropertyValue(string groupName, string propertyName, IEnumerable<string> values)
        {
            IntermediateObject = IntermediateObject.AddOrUpdateProperty(groupName, propertyName, values);
        }
        
        /// <summary>
        /// A null element removes every reference in the group, not just one.
        /// </summary>
        internal void DeleteReference(string groupName, IMyNamedElement element)
        {
            if (element == null)
            {
                Repository.DeleteReferences(IntermediateObject.Identifier, groupName);
            }
            else
            {
                Repository.DeleteReference(IntermediateObject.Identifier, groupName, Identifier.Create(element.Guid));
            }
        }

        /// <summary>
        /// As in DeleteReference, passing null clears the whole group instead of adding anything.
        /// </summary>
        internal void AddReference(string groupName, IMyNamedElement element)
        {
            if (element == null)
            {
                Repository.DeleteReferences(IntermediateObject.Identifier, groupName);
            }
            else
            {
                Repository.AddReference(IntermediateObject.Identifier, groupName, Identifier.Create(element.Guid));
            }
        }

        public IMyLiteralString CreateValueSpecification(string value, string key)
        {
            IMyLiteralString readableTextFragment;

            // The id is derived from this element's Guid and the key, so the same key yields the
            // same identifier for this owner.
            string guid = GuidGenerator.GetGuid(Guid, key);

            readableTextFragment = OwningFactory.CreateNewModelObject<IMyLiteralString>(Guid, guid);
            readableTextFragment.Value = value;

            return readableTextFragment;
        }
        
        /// <summary>
        /// An existing literal string is updated in place; any other specification is deleted and
        /// replaced with a new literal string built from the key.
        /// </summary>
        internal IMyLiteralString AssignStringToValueSpecification(IMyValueSpecification valueSpecification, string value, string key)
        {
            if (valueSpecification is IMyLiteralString text)
            {
                 text.Value = value;
            }
            else
            {
                valueSpecification?.OwningFactory.DeleteModelObjects(valueSpecification.Guid);
                valueSpecification = CreateValueSpecification(value, key);
            }

            return valueSpecification as IMyLiteralString;
        }

        /// <summary>
        /// Scans all targets in the group, skipping empty ids, and returns the first that resolves
        /// to TReference, or null. Mismatched types are logged unless this object is a MyState or
        /// the target is a MyOperation or MyBehavior.
        /// </summary>
        protected TReference GetNullableSingleReference<TReference>(string groupName) where TReference : class, IModelObject
        {
            var identifiers = Repository.GetOutReferences(IntermediateObject.Identifier, groupName).Select(r => r.Target);
            foreach (var identifier in identifiers)
            {
                if (identifier != null && !string.IsNullOrEmpty(identifier.Id))
                {
                    var modelObject = OwningFactory.GetModelObjectByGuid(identifier.Id);
                    if (modelObject != null && !(modelObject is TReference) &&
                        this.GetType() != typeof(global::MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines.MyState) &&
                        !(modelObject is global::MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes.MyOperation) &&
                        !(modelObject is global::MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors.MyBehavior))
                    {
                        Logger.Warn("Element '{0}', metatag {1}, referenced via {2} was expected to be of type {3}, but is of type {4}", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), typeof(TReference), groupName, modelObject.GetType());
                    }

                    var reference = modelObject as TReference;
                    if (reference != null)
                    {
                        return reference;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first reference in the group is examined, unlike GetNullableSingleReference,
        /// which keeps scanning; a missing id logs at debug level, an unresolved or mistyped target
        /// logs a warning.
        /// </summary>
        protected TReference GetSingleReference<TReference>(string groupName) where TReference : class, IModelObject
        {
            var id = GetNullableSingleReferenceGuid(groupName);
            if (string.IsNullOrEmpty(id))
            {
                Logger.Debug("Element '{0}', metatag {1}, referenced via {2} not found in repository", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), groupName);
                return null;
            }

            var result = OwningFactory.GetModelObjectByGuid(id);
            if (result == null)
            {
                Logger.Warn("Element '{0}', metatag {1}, referenced via {2} points to an element that was not found in repository", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), groupName);
                return null;
            }
            if (!(result is TReference))
            {
                Logger.Warn("Element '{0}', metatag {1}, referenced via {2} was expected to be of type {3}, but is of type {4}", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), typeof(TReference), groupName, result.GetType());
            }

            return result as TReference;
        }

        /// <summary>
        /// Returns an empty string rather than null when the group has no outgoing reference.
        /// </summary>
        protected string GetNullableSingleReferenceGuid(string groupName)
        {
            var identifier = Repository.GetOutReferences(IntermediateObject.Identifier, groupName).Select(r => r.Target).FirstOrDefault();
            if (identifier == null)
            {
                return string.Empty;
            }

            return identifier.Id;
        }

        /// <summary>
        /// Being an iterator, nothing runs until enumeration, so the exception for a null sequence
        /// is raised only then. Empty ids and ids the factory cannot resolve are skipped silently;
        /// objects of the wrong type are logged and dropped.
        /// </summary>
        private IEnumerable<TReference> GetReferences<TReference>(string groupName, IEnumerable<string> referencedGuids)
            where TReference : class, IModelObject
        {
            if (referencedGuids == null)
            {
                throw new ReferencedObjectNotFoundException(groupName, IntermediateObject.Identifier, IntermediateObject.MetaInfo);
            }

            foreach (var referencedGuid in referencedGuids)
            {
                if (string.IsNullOrEmpty(referencedGuid))
                {
                    continue;
                }

                var modelObject = OwningFactory.GetModelObjectByGuid(referencedGuid);
                var reference = modelObject as TReference;
                if (reference != null)
                {
                    yield return reference;
                    continue;
                }

                if (modelObject != null)
                {
                    Logger.Warn("Element '{0}', metatag {1}, referenced via {2} was expected to be of type {3}, but is of type {4}", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), typeof(TReference), groupName, modelObject.GetType());
                }
            }
        }

        protected IEnumerable<TReference> GetOutReferences<TReference>(string groupName) where TReference : class, IModelObject
        {
            var getReferencesParam1 = groupName;
            // Outgoing references are resolved through their target ids.
            var getReferencesParam2 = Repository.GetOutReferences(IntermediateObject.Identifier, groupName).Select(t => t.Target.Id);
            return GetReferences<TReference>(getReferencesParam1, getReferencesParam2);
        }

        protected IEnumerable<TReference> GetInReferences<TReference>(string groupName) where TReference : class, IModelObject
        {
            var getReferencesParam1 = groupName;
            // Incoming references are resolved through their source ids, so the results are the
            // objects pointing at this one.
            var getReferencesParam2 = Repository.GetInReferences(IntermediateObject.Identifier, groupName).Select(t => t.Source.Id);
            return GetReferences<TReference>(getReferencesParam1, getReferencesParam2);
        }

        internal bool GetPropertyValueBool(string groupName, string propertyName, string defaultValue)
        {
            // If the stored value does not parse, the default is parsed instead; if that fails too
            // the result is false, so "yes" with default "true" gives true and with default
            // "maybe" gives false.
            var propertyValue = IntermediateObject.GetPropertyValue(groupName, propertyName, defaultValue);
            bool result;
            if (!bool.TryParse(propertyValue, out result))
            {
                bool.TryParse(defaultValue, out result);
            }
            return result;
        }

        public override string ToString()
        {
            string result = string.Format("{0} [{1}]", GetType().FullName, Guid);
            return result;
        }

        public override bool Equals(object other)
        {
            var modelObject = other as IModelObject;
            // Any IModelObject with the same Guid counts as equal, whatever its concrete type.
            return modelObject != null && modelObject.Guid == Guid;
        }

        public override int GetHashCode()
        {
            // Built from the Guid alone, so elements that Equals treats as equal share a hash
            // code.
            return typeof(IModelObject).GetHashCode() ^ Guid.GetHashCode();
        }
    }
}
