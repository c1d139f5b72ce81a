/*
 * Gives a read-only, query-only view of one revision held in an intermediate repository. The
 * constructor walks the object graph once, starting from the given revision, which may be a commit
 * entry or a model entry. That walk fills an identifier-to-object-id map and an index of incoming
 * references filtered by constraint flags. Later lookups resolve identifiers through the map and
 * re-read entries from the repository, while incoming-reference queries go only to the prebuilt
 * index. The identifier of the top model entry's object is left out of outgoing-reference and
 * owner results, and the editing, copying and saving members throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.ModelViews
{
    public class ReadOnlySelectiveView : IModelView, IModelReader
    {
        private static readonly ILogger _logger = LogManager.CreateLogger<ReadOnlySelectiveView>();
        private readonly IIntermediateRepository _repository;
        /// <summary>
        /// Holds the revision id exactly as passed in, unwrapped or not; the shown code only reads
        /// it after construction.
        /// </summary>
        private ObjectId _actualRevision;
        private long _version;
        /// <summary>
        /// Null when the revision resolves to neither a model entry nor a commit wrapping one;
        /// comparisons against it then match only null targets.
        /// </summary>
        private readonly Identifier _mainIdentifier;
        private ICollection<IModelView> _profiles;

        public virtual ObjectId CurrentRevision
        {
            get { return _actualRevision; }
        }

        public long Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private Identifier MainIdentifier { get { return _mainIdentifier; } }

        /// <summary>
        /// Filled only while the constructor walks the graph, so it reflects the filter given at
        /// construction and nothing added later.
        /// </summary>
        private ExactReferenceLookupIndex _inLookup = new ExactReferenceLookupIndex();
        /// <summary>
        /// Keyed by object identifier and holding the object id of the model entry that carries it;
        /// assignment by indexer means a later entry with the same identifier replaces an earlier
        /// one.
        /// </summary>
        private Dictionary<Identifier, ObjectId> _idLookup = new Dictionary<Identifier, ObjectId>();

        public ReadOnlySelectiveView(IIntermediateRepository repository, ObjectId currentRevision, ReferenceConstraints inFilter)
        {
            _repository = repository;
            _actualRevision = currentRevision;
            _logger.LogDebug("creating readonly slice view");
            // Walks the whole reachable graph through the repository before the view is usable, so
            // construction cost grows with the revision's size.
            BuildReferenceCache(_actualRevision, inFilter);
            _logger.LogDebug("build inref cache");
            _mainIdentifier = CalculateMainIdentifier(_actualRevision);
            Profiles = new List<IModelView>();
            _logger.LogDebug("view created");
        }

        /// <summary>
        /// Unwraps at most one commit level: a commit pointing to another commit, or to anything
        /// but a model entry, yields null.
        /// </summary>
        private Identifier CalculateMainIdentifier(ObjectId objId)
        {
            var iObject = _repository.GetObject(objId);

            ModelEntry iModelEntry = iObject as ModelEntry;
            CommitEntry iCommitEntry = iObject as CommitEntry;

            if (iModelEntry != null)
                return iModelEntry.Object.Identifier;

            if (iCommitEntry != null)
            {
                ModelEntry innerModelEntry = _repository.GetObject(iCommitEntry.Object) as ModelEntry;
                if (innerModelEntry != null)
                    return innerModelEntry.Object.Identifier;
            }
            return null;
        }

        /// <summary>
        /// Breadth-first walk: commit entries contribute only the id they wrap, while model entries
        /// register their identifier, add their references to the index and queue their child ids.
        /// </summary>
        private void BuildReferenceCache(ObjectId weltaTroation, ReferenceConstraints filter)
        {
            var queue = new Queue<ObjectId>();
            queue.Enqueue(weltaTroation);
            while (queue.Count != 0)
            {
                var objId = queue.Dequeue();
                var iObject = _repository.GetObject(objId);
                var commitObject = iObject as CommitEntry;
                var modelEntry = iObject as ModelEntry;

                if (commitObject != null)
                {
                    queue.Enqueue(commitObject.Object);
                }
                if (modelEntry != null)
                {

                    // An entry with no object is still indexed and its children still walked; it
                    // just cannot be found by identifier.
                    if (modelEntry.Object != null)
                    {
                        var identifier = modelEntry.Object.Identifier;
                        _idLookup[identifier] = objId;
                    }
                    GetReferences(_inLookup, modelEntry, filter);
                    foreach (var r in modelEntry.Objects)
                    {
                        queue.Enqueue(r);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the owner reference unconditionally, then adds other references only if they share
        /// at least one flag with the filter. For example, with filter A|B a reference flagged B
        /// passes, one flagged only C is skipped, and a filter of None keeps only owner references.
        /// </summary>
        private static void GetReferences(
            ExactReferenceLookupIndex paginatedIndex
            , ModelEntry modelEntry
            , ReferenceConstraints filter)
        {
            if (modelEntry == null)
            {
                return;
            }

            paginatedIndex.AddReference(modelEntry.OwnerReference);

            var references = modelEntry.References;
            for (int i = 0; i < references.Length; i++)
            {
                var r = references[i];
                if ((r.Constraints & filter) != ReferenceConstraints.None)
                    paginatedIndex.AddReference(r);
            }
        }

        /// <summary>
        /// Null identifiers are replaced before the lookup because Dictionary.TryGetValue throws on
        /// a null key.
        /// </summary>
        public virtual IIntermediateObject GetObject(Identifier identifier)
        {
            ObjectId objectId;
            if (!_idLookup.TryGetValue(identifier ?? "", out objectId)) return null;
            var entry = _repository.GetObject(objectId) as ModelEntry;
            return entry == null ? null : entry.Object;
        }

        /// <summary>
        /// Returns the object first, then its owner reference unless it points at the main
        /// identifier, then every stored reference, including ones that target the main identifier.
        /// </summary>
        public virtual IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            ObjectId objectId;
            if (!_idLookup.TryGetValue(identifier ?? "", out objectId)) return Enumerable.Empty<IIntermediateElement>();

            var modelEntry = _repository.GetObject(objectId) as ModelEntry;
            if (modelEntry == null) return Enumerable.Empty<IIntermediateElement>();

            var results = new List<IIntermediateElement> { modelEntry.Object };
            if (modelEntry.OwnerReference != null && modelEntry.OwnerReference.Target != MainIdentifier)
                results.Add(modelEntry.OwnerReference);
            results.AddRange(modelEntry.References);
            return results;
        }

        /// <summary>
        /// An iterator, so the lookup and repository read run only when the result is enumerated.
        /// It reads the entry directly, so references excluded by the constructor's filter still
        /// appear here.
        /// </summary>
        public virtual IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            ObjectId objectId;
            if (!_idLookup.TryGetValue(identifier ?? "", out objectId)) yield break;

            var modelEntry = _repository.GetObject(objectId) as ModelEntry;
            if (modelEntry == null) yield break;

            if (modelEntry.OwnerReference != null && modelEntry.OwnerReference.Target != MainIdentifier)
                yield return modelEntry.OwnerReference;

            foreach (var r in modelEntry.References)
            {
                // References to the main identifier are dropped here, unlike in GetElements.
                if (r.Target == MainIdentifier) continue;
                yield return r;
            }
        }

        /// <summary>
        /// Returns the id of the model entry that a commit revision wraps, or the revision id
        /// itself when it is not a commit.
        /// </summary>
        private ObjectId GetActualRevision()
        {
            var commitEntry = _repository.GetObject(_actualRevision) as CommitEntry;
            return commitEntry != null ? commitEntry.Object : _actualRevision;
        }

        public virtual IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            foreach (var r in GetOutReferences(identifier))
            {
                // Group names are compared with string inequality, which is ordinal and
                // case-sensitive.
                if (r.GroupName != groupName) continue;
                yield return r;
            }
        }

        /// <summary>
        /// Served from the index built at construction, so only owner references and references
        /// that passed the constraint filter can be returned.
        /// </summary>
        public virtual IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            if (identifier == null)
                return Enumerable.Empty<IntermediateReference>();

            return _inLookup.FindAllBySource(identifier);
        }

        /// <summary>
        /// Being an iterator, the null check runs only on enumeration, not on the call.
        /// </summary>
        public virtual IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            if (identifier == null)
                yield break;

            foreach (var r in GetInReferences(identifier))
            {
                if (r.GroupName != groupName) continue;
                yield return r;
            }
        }

        /// <summary>
        /// The options are ignored; the result matches the parameterless overload.
        /// </summary>
        public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return GetRootIdentifiers();
        }

        public virtual IEnumerable<Identifier> GetRootIdentifiers()
        {
            return GetRootObjects().Select(e => e.Identifier);
        }

        public virtual IEnumerable<IIntermediateObject> GetRootObjects()
        {
            return Objects();
        }

        /// <summary>
        /// Yields only the direct children of the top model entry, not every object reached by the
        /// constructor. The top entry is read now, while child lookups run lazily, and children
        /// that are not model entries are dropped by OfType.
        /// </summary>
        private IEnumerable<IIntermediateObject> Objects()
        {
            IObject iObject = _repository.GetObject(_actualRevision);
            var commitEntry = iObject as CommitEntry;
            ModelEntry iModelEntry = commitEntry != null ? _repository.GetObject(commitEntry.Object) as ModelEntry : iObject as ModelEntry;
            if (iModelEntry != null)
            {
                return iModelEntry.Objects.Select(_repository.GetObject).OfType<ModelEntry>().Select(e => e.Object);
            }
            return new IntermediateObject[0];
        }

        public virtual void AdviseObjectChange(Identifier identifier)
        {
            _repository.AdviseObjectChange(identifier);
        }

        public ModelErrors GetModelErrors()
        {
            return _repository.GetModelErrors(_actualRevision);
        }

        /// <summary>
        /// Depends on owner references having been indexed at construction; the owned items are the
        /// sources of incoming references in the ownership group.
        /// </summary>
        public virtual IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            return GetInReferences(ownerId, Consts.IN_OUT_REF_NAME).Select(e => e.Source);
        }

        /// <summary>
        /// Returns null when the owner is the root model itself. Example: revision C is a commit
        /// wrapping model entry M whose object has identifier X; a child's owner target X maps to
        /// M, which equals GetActualRevision(), so the result is null.
        /// </summary>
        public virtual Identifier GetOwner(Identifier child)
        {
            ObjectId id;
            if (!_idLookup.TryGetValue(child ?? "", out id)) return null;
            var modelEntry = _repository.GetObject(id) as ModelEntry;
            if (modelEntry == null) return null;
            var reference = modelEntry.OwnerReference;
            if (reference == null) return null;
            var owner = reference.Target;
            ObjectId ownerObjectId;
            
            // Both comparisons are needed because the revision may be the model entry itself or a
            // commit wrapping it.
            if (_idLookup.TryGetValue(owner ?? "", out ownerObjectId) && (ownerObjectId == _actualRevision || ownerObjectId == GetActualRevision()))
                return null;
            return owner;
        }

        public ICollection<IModelView> Profiles
        {
            get { return _profiles; }
            set { _profiles = value; }
        }

        /// <summary>
        /// Only a commit revision carries metadata; a bare model entry revision yields null.
        /// </summary>
        public virtual ModelMetadata Metadata
        {
            get
            {
                var commitEntry = _repository.GetObject(_actualRevision) as CommitEntry;
                if (commitEntry != null)
                    return commitEntry.Metadata;
                return null;
            }
        }

        public void SwitchToRevision(ObjectId modelRevision)
        {
            throw new NotImplementedException();
        }

        public virtual void AddObject(IIntermediateObject intermediateObject)
        {
            throw new NotImplementedException();
        }

        public virtual void AddReference(Identifier source, string groupName, Identifier target) { throw new NotImplementedException(); }


        /// <summary>
        /// Take stops the lazy recursion after the given count, so large graphs are not fully
        /// walked.
        /// </summary>
        private string[] GetContent(ObjectId objectId, int count = 100)
        {
            return GetContentPipe(objectId).Take(count).ToArray();
        }

        /// <summary>
        /// Depth-first text dump that recurses through commits and model children. Indent grows by
        /// two spaces per level, and padding shrinks from twenty spaces toward zero. For example,
        /// level 2 gives four spaces of indent and sixteen of padding.
        /// </summary>
        private IEnumerable<string> GetContentPipe(ObjectId objectId, int level = 0)
        {
            IObject tmpObject = _repository.GetObject(objectId);

            ModelEntry modelEntry = tmpObject as ModelEntry;
            CommitEntry commitEntry = tmpObject as CommitEntry;

            string indent = string.Join("", Enumerable.Repeat("  ", level));
            string padding = string.Join("", Enumerable.Repeat("  ", Math.Max(0, 10 - level)));
            string name = modelEntry != null ? modelEntry.Object.Identifier.ToInvariantString() : tmpObject.ObjectId.ToInvariantString();
            // The format arguments are reordered: each line starts with the object id, then the
            // indent, then the name inside the parentheses and the padding.
            yield return string.Format("{3}{0}     (oid: {1}){2}", indent, name, padding, tmpObject.ObjectId);

            if (commitEntry != null)
            {
                foreach (string result in GetContentPipe(commitEntry.Object, level + 1))
                    yield return result;
            }
            else if (modelEntry != null)
            {
                foreach (ObjectId id in modelEntry.Objects)
                {
                    foreach (string result in GetContentPipe(id, level + 1))
                        yield return result;
                }
            }
        }

        public virtual HashSet<Identifier> DeleteObject(Identifier identifier)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteReference(Identifier source, string groupName, Identifier target) { throw new NotImplementedException(); }

        public virtual void DeleteReferences(Identifier source, string groupName) { throw new NotImplementedException(); }

        public virtual void SetOwner(Identifier child, Identifier owner)
        {
            throw new NotImplementedException();
        }

        public virtual IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
        {
            throw new NotImplementedException();
        }

        public virtual void Save(IWriteAdapter writeAdapter, SaveOptions options)
        {
            throw new NotImplementedException();
        }

        public virtual void Save()
        {
            throw new NotImplementedException();
        }

        public virtual void Save(SaveOptions saveOptions)
        {
            throw new NotImplementedException();
        }

        public virtual void Save(IWriteAdapter writeAdapter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Renders at most the first 100 lines of the dump, starting from the revision as passed
        /// in.
        /// </summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, GetContent(_actualRevision));
        }

        public virtual IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unknown or null identifiers yield ObjectId.Empty instead of throwing.
        /// </summary>
        public virtual ObjectId GetOid(Identifier identifier)
        {
            ObjectId oid;
            return _idLookup.TryGetValue(identifier ?? "", out oid) ? oid : ObjectId.Empty;
        }

        public virtual HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotImplementedException();
        }

        public virtual HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotImplementedException();
        }

        public virtual HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotImplementedException();
        }

        public virtual void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reports -1 instead of counting elements.
        /// </summary>
        public long ApproximateElementCount => -1;
    }
}
