/*
 * Presents a list of sub-model views as one model view that is read from and partly edited as a
 * single unit. Read calls either chain the results of every sub-view in list order or take the
 * first sub-view that has an answer. Edit calls go to every sub-view or only to those that hold
 * the identifier, while adding, copying, saving and switching revision throw
 * NotSupportedException. The current revision is a fresh commit built over the root objects of all
 * sub-views and written to the shared intermediate repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.ModelViews
{
    /// <summary>
    /// This class unifies multiple model views to one accessible repository view.
    /// </summary>
    public class MultiModelView : IModelView
    {
        private const string SnapshotIdentifier = "multi-model-snapshot";

        /// <summary>
        /// Sub-views in the order they are queried; that order decides which view wins when lookups
        /// take the first match.
        /// </summary>
        private readonly ICollection<IModelView> _subViews;
        /// <summary>
        /// Receives the snapshot entries that CurrentRevision creates.
        /// </summary>
        private readonly IIntermediateRepository _repository;
        private ICollection<IModelView> _profiles;

        public MultiModelView(IIntermediateRepository repository, ICollection<IModelView> subViews)
        {
            _subViews = subViews;
            _repository = repository;
        }

        /// <summary>
        /// Builds a new snapshot on every read: a model entry listing the object id of each root of
        /// each sub-view, with no references, and a commit entry with empty metadata pointing to
        /// it. Both are added to the repository, model entry first, and the commit is returned. For
        /// example, with roots r1 and r2 in view A and r3 in view B, the model entry holds the oids
        /// of r1, r2 and r3 in that order.
        /// </summary>
        private CommitEntry OneSnapshot
        {
            get
            {
                IIntermediateObject snapshotObject = new IntermediateObject(new MetaInfo(), (Identifier)SnapshotIdentifier);
                var modelEntry = new ModelEntry(snapshotObject,
                    _subViews.SelectMany(subView => subView.GetRootIdentifiers().Select(id => subView.GetOid(id))).ToArray(),
                    new IntermediateReference[0]);
                var commitEntry = new CommitEntry(modelEntry.ObjectId, ModelMetadata.Empty);
                _repository.AddObject(modelEntry);
                _repository.AddObject(commitEntry);
                return commitEntry;
            }
        }

#region -- IModelReader -- 

        public IIntermediateObject GetObject(Identifier identifier)
        {
            // Select is lazy, so sub-views after the first one that returns a non-null object are
            // never asked; if none has it, the result is null.
            return _subViews.Select(subView => subView.GetObject(identifier)).FirstOrDefault(found => found != null);
        }

        public IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            // The result is deferred: sub-views are queried only when it is enumerated, and
            // duplicates across views are kept.
            return _subViews.SelectMany(subView => subView.GetElements(identifier));
        }

        public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            return _subViews.SelectMany(subView => subView.GetOutReferences(identifier));
        }
        public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            return _subViews.SelectMany(subView => subView.GetOutReferences(identifier, groupName));
        }

        public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            return _subViews.SelectMany(subView => subView.GetInReferences(identifier));
        }

        public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return _subViews.SelectMany(subView => subView.GetInReferences(identifier, groupName));
        }

        /// <summary>
        /// The options argument is not passed on; the result is the same as the parameterless
        /// overload.
        /// </summary>
        public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return GetRootIdentifiers();
        }

        public IEnumerable<Identifier> GetRootIdentifiers()
        {
            return _subViews.SelectMany(subView => subView.GetRootIdentifiers());
        }
        public IEnumerable<IIntermediateObject> GetRootObjects()
        {
            // Each root is resolved again through GetObject, so a root id present in several views
            // yields the first view's object each time.
            return GetRootIdentifiers().Select(GetObject);
        }

        public void AdviseObjectChange(Identifier identifier)
        {
            // Only views that return an object for the identifier are notified.
            foreach (var modelView in _subViews.Where(subView => subView.GetObject(identifier) != null))
            {
                modelView.AdviseObjectChange(identifier);
            }
        }

        public ModelErrors GetModelErrors()
        {
            // Starts empty and folds each view's errors in through CombineWith, keeping the
            // returned value each time; with no sub-views the empty collection is returned.
            var modelErrors = new ModelErrors();
            foreach (var modelView in _subViews)
            {
                ModelErrors errors = modelView.GetModelErrors();
                modelErrors = modelErrors.CombineWith(errors);
            }

            return modelErrors;
        }

        public IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            return _subViews.SelectMany(subView => subView.GetOwned(ownerId));
        }

        public Identifier GetOwner(Identifier child)
        {
            // First non-null owner in sub-view order, or null if no view knows the child.
            var owner = _subViews.Select(subView => subView.GetOwner(child)).FirstOrDefault(found => (found != null));
            return owner;
        }

        public ICollection<IModelView> Profiles
        {
            get { return _profiles; }
            set { _profiles = value; }
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when there are no sub-views.
        /// </summary>
        public ModelMetadata Metadata => _subViews.First().Metadata;

#endregion -- IModelReader -- 

#region -- IIntermediateChangingModel --

        public ObjectId CurrentRevision
        {
            get
            {
                // Each read adds two new entries to the repository, so two reads give two separate
                // commits.
                CommitEntry oneSnapshot = OneSnapshot;
                return oneSnapshot.ObjectId;
            }
        }

        /// <summary>
        /// Plain stored value, not derived from the sub-views.
        /// </summary>
        public long Version { get; set; }

        public void SwitchToRevision(ObjectId modelRevision)
        {
            throw new NotSupportedException();
        }

        public void AddObject(IIntermediateObject intermediateObject)
        {
            throw new NotSupportedException();
        }

        public void AddReference(Identifier source, string groupName, Identifier target)
        {
            throw new NotSupportedException();
        }

        public HashSet<Identifier> DeleteObject(Identifier identifier)
        {
            // Building the HashSet enumerates at once, so every sub-view deletes now rather than
            // when a caller iterates; identifiers deleted in more than one view appear once.
            return new HashSet<Identifier>(_subViews.SelectMany(subView => subView.DeleteObject(identifier)));
        }

        public void DeleteReference(Identifier source, string groupName, Identifier target)
        {
            // Sent to every sub-view, whether or not it holds the source.
            foreach (var modelView in _subViews)
            {
                modelView.DeleteReference(source, groupName, target);
            }
        }

        public void DeleteReferences(Identifier source, string groupName)
        {
            foreach (var modelView in _subViews)
            {
                modelView.DeleteReferences(source, groupName);
            }
        }

        public void SetOwner(Identifier child, Identifier owner)
        {
            foreach (var modelView in _subViews)
            {
                // Only views that map the child to a non-empty object id take the new owner.
                if (modelView.GetOid(child) != ObjectId.Empty)
                {
                    modelView.SetOwner(child, owner);
                }
            }
        }

        public IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
        {
            throw new NotSupportedException();
        }

        public IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
        {
            throw new NotSupportedException();
        }

        public void Save(IWriteAdapter writeAdapter, SaveOptions saveOptions)
        {
            throw new NotSupportedException();
        }

        public void Save(IWriteAdapter writeAdapter)
        {
            throw new NotSupportedException();
        }

        public void Save(SaveOptions saveOptions)
        {
            throw new NotSupportedException();
        }

        public void Save()
        {
            throw new NotSupportedException();
        }

        public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> except, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotSupportedException();
        }

        public HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> except, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotSupportedException();
        }

        public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotSupportedException();
        }

        public void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotSupportedException();
        }

        public ObjectId GetOid(Identifier identifier)
        {
            // First id that differs from ObjectId.Empty in sub-view order; if there is none, the
            // default value of ObjectId is returned.
            return _subViews.Select(subView => subView.GetOid(identifier))
                .FirstOrDefault(oid => (oid != ObjectId.Empty));
        }

        #endregion -- IIntermediateChangingModel -- 


        /// <summary>
        /// Always -1, since no count is computed across the sub-views.
        /// </summary>
        public long ApproximateElementCount => -1;
    }
}
