/*
 * Computes the write tasks that carry a model from a repository's state before the last write to
 * its current state. Prepare adds the current lost-and-found objects to the given identifiers and
 * loads those identifiers from both repositories. It then drops abstract objects and their
 * references from the old side and decides whether lost-and-found content takes part. CreateTasks
 * indexes both sides by key, splits elements into new, removed and changed, and builds Create,
 * Update, Delete and ForceUpdate tasks into one collection. Virtual and abstract members let
 * subclasses correct loaded elements, detect identical pairs, adjust references and shape update
 * tasks. Parallel loops share that collection and one identifier set under a single lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro
{
    /// <summary>
    /// Subclasses must implement Write and DetectIdenticalElements; every other hook defaults to
    /// doing nothing or passing its input through.
    /// </summary>
    public abstract class TransactionCoordinatorBase
    {
        /// <summary>
        /// One logger shared by every instance.
        /// </summary>
        private static readonly ILogger _logger = LogManager.CreateLogger<TransactionCoordinatorBase>();

        /// <summary>
        /// Repository holding the state to be written, taken from the toModel argument.
        /// </summary>
        protected IModelReader SourceRepositoryCurrent;

        /// <summary>
        /// Repository holding the state as of the last write, taken from fromModel; the current
        /// state is compared against it to find what changed.
        /// </summary>
        protected IModelReader SourceRepositoryBeforeLastWrite;
        
        public TransactionCoordinatorBase(IModelReader fromModel, IModelReader toModel)
        {
            this.SourceRepositoryBeforeLastWrite = fromModel;
            this.SourceRepositoryCurrent = toModel;
        }
        
        public IWriteTaskCollection Prepare(ICollection<Identifier> identifiers)
        {
            // The set created here is replaced by the out argument, so this overload does not hand
            // the injected identifiers back to the caller.
            ISet<Identifier> writtenInjected = new HashSet<Identifier>();
            return Prepare(identifiers, out writtenInjected);
        }

        public IWriteTaskCollection Prepare(ICollection<Identifier> identifiers, out ISet<Identifier> writtenInjected)
        {
            // writtenInjected and injected refer to the same set. Every abstract identifier
            // recorded while filtering old elements is therefore visible to the caller, and the
            // ExceptWith further down empties it.
            var injected = new HashSet<Identifier>();
            writtenInjected = injected;
            
            // Snapshot of the lost-and-found subtree in the current repository, reused below to
            // decide whether lost-and-found content changed.
            HashSet<IIntermediateElement> elementsCurrent = new HashSet<IIntermediateElement>(SourceRepositoryCurrent.CachedElements(LostAndFound.Instance.Root));
            
            HashSet<Identifier> lostAndFounds = new HashSet<Identifier>();
            
            _logger.LogDebug("start loading of model elements of the old state (repository)");
            
            // Each current lost-and-found object is added to the caller's identifiers, so the
            // collection passed in must accept Add and is changed in place. An object that existed
            // before the last write and was not tagged Deleted there is remembered in
            // lostAndFounds, so it can be force-updated later.
            foreach (var element in elementsCurrent.OfType<IIntermediateObject>().Select(x => x.Identifier))
            {
                if (!identifiers.Contains(element))
                {
                    identifiers.Add(element);
                }
                
                var oldObject = SourceRepositoryBeforeLastWrite.GetObject(element);
                
                if (oldObject != null)
                {
                    if (oldObject.MetaInfo.GetInfoTag(CommonIdentifiers.InfoTag.State) != CommonIdentifiers.InfoTag.Deleted)
                    {
                        lostAndFounds.Add(element);
                    }
                }
            }

            // Both states are loaded for the same identifier list in parallel and passed through
            // PostConversionCorrection with a flag naming the side. Result order does not matter,
            // because the results go into sets.
            var elementsBeforeLastWrite = new HashSet<IIntermediateElement>(PostConversionCorrection(currentModel: false, identifiers.AsParallel().SelectMany(SourceRepositoryBeforeLastWrite.GetElements)));
            
            var elementsCurrentMix = new HashSet<IIntermediateElement>(PostConversionCorrection(currentModel: true, identifiers.AsParallel().SelectMany(SourceRepositoryCurrent.GetElements)));
            
            _logger.LogDebug("start loading of model elements of the current state (to write)");
            
            // Old objects without MetaInfo, and old objects tagged with the Abstract modality,
            // leave the comparison; the abstract ones are recorded as injected. Only the old side
            // is filtered, so an abstract object still present in the current state can appear
            // later as a new candidate.
            elementsBeforeLastWrite.RemoveWhere(element =>
            {
                if (element is not IIntermediateObject obj) return false;

                if (obj.MetaInfo == null) return true;
                
                if (obj.MetaInfo.GetInfoTag(CommonIdentifiers.InfoTag.Modality) == CommonIdentifiers.InfoTag.Abstract)
                {
                    injected.Add(obj.Identifier);
                    return true;
                }

                return false;
            });
            // References with an injected object at either end are dropped as well, so the old
            // side keeps no reference to an object removed just above.
            elementsBeforeLastWrite.RemoveWhere(element => 
                element is IntermediateReference r &&
                (injected.Contains(r.Target) || injected.Contains(r.Source) || injected.Contains(r.Target)));

            _logger.LogDebug("preparation of the write tasks");
            
            // Old-state counterpart of elementsCurrent, used only to find old lost-and-found
            // objects tagged Deleted.
            var elementsOld = new HashSet<IIntermediateElement>(SourceRepositoryBeforeLastWrite.CachedElements(LostAndFound.Instance.Root));

            // Lost-and-found content counts as changed when the current subtree holds an object
            // not listed in LostAndFound.Instance.Identifiers.
            var unknownLostAndFoundObjects = elementsCurrent.OfType<IIntermediateObject>()
                .Where(x => !LostAndFound.Instance.Identifiers.Contains(x.Identifier));
            
            _logger.LogDebug("checking the lost and found elements");
            
            bool anyChanged = unknownLostAndFoundObjects.Any();

            if (!anyChanged)
            {
                // Failing that, it counts as changed when some current reference points into the
                // lost-and-found subtree from an object outside it.
                var lostAndFoundIdentifiers = new HashSet<Identifier>(elementsCurrent.OfType<IIntermediateObject>().Select(x => x.Identifier));
                foreach (var reference in elementsCurrentMix.OfType<IntermediateReference>())
                {
                    if (lostAndFoundIdentifiers.Contains(reference.Target) && !lostAndFoundIdentifiers.Contains(reference.Source))
                    {
                        anyChanged = true;
                        break;
                    }
                }
            }

            // When changed, old lost-and-found objects tagged Deleted are taken out of the old
            // side, so they cannot be removed or changed candidates. When unchanged,
            // lost-and-found elements are taken out of the current side and the injected set is
            // emptied, since writtenInjected is that same object. lostAndFounds is cleared, so no
            // lost-and-found object is force-updated.
            if (anyChanged)
            {
                elementsBeforeLastWrite.ExceptWith(elementsOld.OfType<IIntermediateObject>()
                    .Where(x => x.MetaInfo.GetInfoTag(CommonIdentifiers.InfoTag.State) == CommonIdentifiers.InfoTag.Deleted));
            }
            else
            {
                elementsCurrentMix.ExceptWith(elementsCurrent);
                writtenInjected.ExceptWith(injected);
                lostAndFounds.Clear();
            }
            
            // Runs after the sets are final and before tasks are built; the default does nothing.
            // CreateTasks receives the same set instances, so anything an override changes in them
            // affects the tasks.
            GenerateOrderingData(elementsBeforeLastWrite, elementsCurrentMix, lostAndFounds);

            _logger.LogDebug("creating list write tasks");
            return CreateTasks(elementsBeforeLastWrite, elementsCurrentMix, lostAndFounds);
        }

        protected virtual void GenerateOrderingData(HashSet<IIntermediateElement> elementsBeforeLastWrite,
            HashSet<IIntermediateElement> elementsCurrent, HashSet<Identifier> lostAndFounds)
        {
            
        }

        public abstract ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options);

        /// <summary>
        /// Specifies if an element must be written regardless if it has new or different content compared to the previous version of an element.
        /// This property is used specially for references, since new content for references
        /// are usually injected by Source/Target and this doesn't mark the reference as changed.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public virtual bool IsAlwaysWritten(IIntermediateObject element)
        {
            return false;
        }
        
        /// <summary>
        /// Builds every task from the final old and current sets. Objects are matched across the
        /// two sides by the key from GetIndexKey, and Equals decides whether a matched pair
        /// changed.
        /// </summary>
        private IWriteTaskCollection CreateTasks(HashSet<IIntermediateElement> elementsBeforeLastWrite, HashSet<IIntermediateElement> elementsCurrent, HashSet<Identifier> lostAndFounds)
        {
            WriteTaskCollection retval = new WriteTaskCollection();

            _logger.LogDebug("indexing model elements");
            
            // Either index build throws DuplicateGuidException when its side holds two elements
            // with the same key.
            var elementsBeforeIndex = GetIndexLookup(elementsBeforeLastWrite);
            
            var elementsCurrentIndex = GetIndexLookup(elementsCurrent);

            // Objects tagged Deleted on either side get no task of their own, and references
            // pointing at them are left out of every task's reference list.
            var deletedIdentifiers = new HashSet<Identifier>();
            foreach (var deletedObject in elementsBeforeLastWrite.Concat(elementsCurrent).OfType<IIntermediateObject>()
                         .Where(x => x.MetaInfo.GetInfoTag(CommonIdentifiers.InfoTag.State) == CommonIdentifiers.InfoTag.Deleted))
            {
                deletedIdentifiers.Add(deletedObject.Identifier);
            }

            _logger.LogDebug("collecting references");

            var currentObjectIdentifiers = new HashSet<Identifier>(elementsCurrent.OfType<IIntermediateObject>().Select(x => x.Identifier));
            // References are grouped by Source, so each lookup lists the references an object
            // holds. An Abstraction reference points from an owned object to its owner, so
            // ownedElementsLookup maps an owner to the objects it owns.
            var oldReferencesLookup = elementsBeforeLastWrite.OfType<IntermediateReference>().ToLookup(x => x.Source, x => x);
            var currentReferencesLookup = elementsCurrent.OfType<IntermediateReference>().ToLookup(x => x.Source, x => x);
            var ownedElementsLookup = elementsCurrent.OfType<IntermediateReference>()
                .Where(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction)
                .ToLookup(x => x.Target, x => x.Source);

            // A key only in the current index is a new candidate, and a key only in the old index
            // is a deleted candidate. A key on both sides is a changed candidate when the elements
            // are not Equal or IsAlwaysWritten returns true. Because of the "as" cast,
            // IsAlwaysWritten gets null for any element that is not an IIntermediateObject.
            var newElementsCandidates = elementsCurrentIndex.Where(x => !elementsBeforeIndex.ContainsKey(x.Key)).ToList();
            var newKeys = new HashSet<string>(newElementsCandidates.Select(x => x.Key));
            var deletedElementsCandidates = elementsBeforeIndex.Where(x => !elementsCurrentIndex.ContainsKey(x.Key)).ToList();
            var deletedKeys = new HashSet<string>(deletedElementsCandidates.Select(x => x.Key));
            var changedElementsCandidates = elementsCurrentIndex.Where(x => elementsBeforeIndex.ContainsKey(x.Key) &&
                (!Equals(elementsBeforeIndex[x.Key], x.Value) || IsAlwaysWritten(x.Value as IIntermediateObject))).ToList();

            // Elements the subclass reports as identical are dropped from both the new and the
            // removed list, so they yield neither a Create nor a Delete task.
            var identicalElements = new HashSet<IIntermediateElement>(DetectIdenticalElements(newElementsCandidates, deletedElementsCandidates));

            var newElements = newElementsCandidates.Select(x => x.Value).Where(x => !identicalElements.Contains(x)).ToList();
            var removedElements = deletedElementsCandidates.Select(x => x.Value).Where(x => !identicalElements.Contains(x)).ToList();
            var changedElements = changedElementsCandidates.Select(x => x.Value).ToList();

            // touchedIdentifiers holds objects that already get their own task; lostAndFounds
            // keeps only the others.
            var touchedIdentifiers = new HashSet<Identifier>(changedElements.Concat(newElements).Concat(removedElements)
                .OfType<IIntermediateObject>().Select(x => x.Identifier));
            lostAndFounds.ExceptWith(touchedIdentifiers);
            
            // An object that is untouched itself but is the source of a new reference still needs
            // an update to carry that reference. Such sources are added to the touched set.
            var referenceUpdatedSources = new HashSet<Identifier>(newElements.OfType<IntermediateReference>()
                .Where(x => !touchedIdentifiers.Contains(x.Source)).Select(x => x.Source));
            touchedIdentifiers.UnionWith(referenceUpdatedSources);
            
            var currentObjectsLookup = elementsCurrent.OfType<IIntermediateObject>().ToLookup(x => x.Identifier);

            // Their current objects join the changing set unless the identifier is itself a new or
            // deleted key; Distinct keeps each object once.
            var referenceUpdatedObjects = referenceUpdatedSources
                .Where(x => !newKeys.Contains((string)x) && !deletedKeys.Contains((string)x))
                .SelectMany(x => currentObjectsLookup[x])
                .Distinct();
            
            _logger.LogDebug("collecting changed model elements");
            
            var changingElements = new HashSet<IIntermediateElement>(changedElements.Concat<IIntermediateElement>(referenceUpdatedObjects));

            HashSet<Identifier> updatedSources = new HashSet<Identifier>();

            // For each changing object tagged Changed or New whose owner may have moved, the loop
            // walks the ownership tree breadth-first. It records the object and everything it
            // owns, directly or transitively, in updatedSources. Add returns false for a visited
            // object, which ends the walk on cycles and shared subtrees; identifiers absent from
            // the current state are not expanded.
            foreach (var changingObject in changingElements.OfType<IIntermediateObject>().Where(x =>
                     {
                         var state = x.MetaInfo.GetInfoTag(CommonIdentifiers.InfoTag.State);
                         return state == CommonIdentifiers.InfoTag.Changed || state == CommonIdentifiers.InfoTag.New;
                     }))
            {
                var oldOwnerReference = oldReferencesLookup[changingObject.Identifier].FirstOrDefault(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction);
                var newOwnerReference = currentReferencesLookup[changingObject.Identifier].FirstOrDefault(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction);
                
                // The walk is skipped only when both states have an owner reference with the same
                // target. A missing owner reference on either side still starts it. Example: A
                // moves from owner P to Q, A owns B, and B owns C, so updatedSources gets A, B and
                // C.
                if (oldOwnerReference != null && newOwnerReference != null && oldOwnerReference.Target == newOwnerReference.Target)
                    continue;

                var pending = new Queue<Identifier>();
                pending.Enqueue(changingObject.Identifier);
                while (pending.Count != 0)
                {
                    var current = pending.Dequeue();
                    if (currentObjectIdentifiers.Contains(current) && updatedSources.Add(current))
                    {
                        foreach (var owned in ownedElementsLookup[current])
                        {
                            pending.Enqueue(owned);
                        }
                    }
                }
            }
            
            // The lost-and-found objects join the walked objects so they too can get a ForceUpdate
            // task below.
            updatedSources.IntersectWith(currentObjectIdentifiers);
            updatedSources.UnionWith(lostAndFounds);

            // Reference changes to send, keyed by source. The changing set adds only elements that
            // are references. References whose target is tagged Deleted are dropped from both
            // lookups.
            var newReferencesLookup = newElements.OfType<IntermediateReference>()
                .Concat(changingElements.OfType<IntermediateReference>())
                .Where(x => !deletedIdentifiers.Contains(x.Target))
                .ToLookup(x => x.Source);
            var removedReferencesLookup = removedElements.OfType<IntermediateReference>()
                .Where(x => !deletedIdentifiers.Contains(x.Target))
                .ToLookup(x => x.Source);

            _logger.LogDebug("creating tasks for new modelobjects");
            
            // A new object gets a Create task rather than a ForceUpdate, so it leaves
            // updatedSources first, under the lock because the bodies run concurrently. Its owner
            // is the target of its current Abstraction reference, or null when that owner is
            // tagged Deleted.
            Parallel.ForEach(newElements.OfType<IIntermediateObject>(), newObject =>
            {
                lock (_syncRoot)
                {
                    updatedSources.Remove(newObject.Identifier);
                }

                if (deletedIdentifiers.Contains(newObject.Identifier)) return;
                
                var owner = currentReferencesLookup[newObject.Identifier].Where(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction).Select(x => x.Target).FirstOrDefault();
                if (deletedIdentifiers.Contains(owner))
                    owner = null;
                var references = newReferencesLookup[newObject.Identifier].ToList();
                lock (_syncRoot)
                {
                    // WriteTaskCollection is shared by all loop bodies, so every add takes the
                    // lock.
                    retval.AddToCollection(new ElementWriteTask(TaskType.Create, newObject.Identifier, newObject.MetaInfo, newObject, references, owner));
                }
            });

            _logger.LogDebug("creating tasks for existing modelobjects");

            // Old objects by identifier; each changing object is paired with its old version
            // through this lookup.
            var oldObjectsLookup = elementsBeforeLastWrite.OfType<IIntermediateObject>().ToLookup(x => x.Identifier, x => x);

            // An object whose only change is losing a reference sits in no list yet. Its current
            // object is added here, so that a task can clear that reference.
            foreach (var removedReferences in removedReferencesLookup)
            {
                if (!touchedIdentifiers.Contains(removedReferences.Key))
                {
                    changingElements.UnionWith(currentObjectsLookup[removedReferences.Key]);
                }
            }

            _logger.LogDebug("collecting changed model elements");
            
            // For an existing object, references starts with its new and changed references.
            // References it held before but holds no longer are appended as entries with an empty
            // Target, which stand for clearing them.
            Parallel.ForEach(changingElements.OfType<IIntermediateObject>(), changingObject =>
            {
                if (deletedIdentifiers.Contains(changingObject.Identifier)) return;

                var owner = currentReferencesLookup[changingObject.Identifier].Where(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction).Select(x => x.Target).FirstOrDefault();
                if (deletedIdentifiers.Contains(owner))
                    owner = null;
                var references = newReferencesLookup[changingObject.Identifier].ToList();

                // After ExceptWith, oldReferences holds only the references gone from the current
                // state, and GetUpdateTasks receives it in that form. removedReferences is a
                // separate copy, so the SingleReference filter leaves oldReferences intact.
                var oldReferences = new HashSet<IntermediateReference>(oldReferencesLookup[changingObject.Identifier]);
                var currentReferences = new HashSet<IntermediateReference>(currentReferencesLookup[changingObject.Identifier]);
                oldReferences.ExceptWith(currentReferences);
                var removedReferences = new HashSet<IntermediateReference>(oldReferences);
                // A removed reference with the SingleReference constraint set is not cleared when a
                // current reference of the same group exists, because the newer one replaces it.
                removedReferences.RemoveWhere(removed =>
                    ((int)removed.Constraints & (int)ReferenceConstraints.SingleReference) != 0 && currentReferences.Any(x => x.GroupName == removed.GroupName));
                // Example: old {(A,B,g), (A,C,h)} and current {(A,B,g)} leave (A,C,h) as removed,
                // so (A, empty, h) is appended.
                references.AddRange(removedReferences.Select(x => new IntermediateReference(x.Source, Identifier.Empty, x.GroupName)));
                // Current references with the RequiredForUpdate constraint set are always sent again,
                // even when they are unchanged. Duplicates are skipped.
                references.AddRange(currentReferences.Where(x => ((int)x.Constraints & (int)ReferenceConstraints.RequiredForUpdate) != 0 && !references.Contains(x)));
                // Hook that may edit the final reference list in place; the default leaves it as
                // it is.
                FixWriteTaskReferences(references, currentReferences);

                // A changing object with no old version in the filtered old set gets no update
                // task.
                var oldObject = oldObjectsLookup[changingObject.Identifier].SingleOrDefault();
                if (oldObject == null)
                    return;

                var oldOwner = oldReferencesLookup[oldObject.Identifier].Where(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction).Select(x => x.Target).FirstOrDefault();
                // Only properties present now and absent or different before reach the task; see
                // GetModifiedProperties.
                var modifiedProperties = GetModifiedProperties(changingObject.PropertyBag, oldObject.PropertyBag);
                
                // Each task from GetUpdateTasks is added separately under the lock.
                foreach (var updateTask in GetUpdateTasks(changingObject, modifiedProperties, references,
                             owner, currentReferences, oldObject, oldReferences, oldOwner))
                {
                    lock (_syncRoot)
                    {
                        retval.AddToCollection(updateTask);
                    }
                }
            });

            _logger.LogDebug("creating tasks for removed modelobjects");
            
            // A removed object tagged as created by conversion returns before touching
            // updatedSources and gets no Delete task. Other removed objects first leave
            // updatedSources. The owner comes from the old references, since the object is gone
            // from the current state.
            Parallel.ForEach(removedElements.OfType<IIntermediateObject>(), removedObject =>
            {
                if (removedObject.MetaInfo.IsCreatedByConversion())
                    return;
                
                lock (_syncRoot)
                {
                    updatedSources.Remove(removedObject.Identifier);
                }

                if (deletedIdentifiers.Contains(removedObject.Identifier)) return;
                
                var owner = oldReferencesLookup[removedObject.Identifier].Where(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction).Select(x => x.Target).FirstOrDefault();
                if (deletedIdentifiers.Contains(owner))
                    owner = null;
                // The Delete task carries the object's removed references, minus those pointing at
                // objects tagged Deleted.
                var references = removedReferencesLookup[removedObject.Identifier].ToList();
                lock (_syncRoot)
                {
                    retval.AddToCollection(new ElementWriteTask(TaskType.Delete, removedObject.Identifier, removedObject.MetaInfo, removedObject, references, owner));
                }
            });

            _logger.LogDebug("creating tasks for lost and found relations");
            
            // Parallel.ForEach returns only after all its bodies finish, so updatedSources is no
            // longer changed here. Each remaining identifier whose current object is tagged
            // Changed or New and has an Abstraction reference gets a ForceUpdate task. That task
            // carries only this reference, with its target as owner.
            Parallel.ForEach(updatedSources, updatedSource =>
            {
                // Linear search over the current set for each identifier.
                var updatedObject = elementsCurrent.OfType<IIntermediateObject>().FirstOrDefault(x => x.Identifier == updatedSource);
                
                if (updatedObject == null) return;

                var state = updatedObject.MetaInfo.GetInfoTag(CommonIdentifiers.InfoTag.State);
                if (state != CommonIdentifiers.InfoTag.Changed && state != CommonIdentifiers.InfoTag.New)
                    return;

                var ownerReference = currentReferencesLookup[updatedSource].FirstOrDefault(x => x.GroupName == CommonIdentifiers.ReferenceRole.Abstraction);
                if (ownerReference == null)
                    return;
                
                lock (_syncRoot)
                {
                    retval.AddToCollection(new ElementWriteTask(TaskType.ForceUpdate, updatedSource, updatedObject.MetaInfo, updatedObject,
                        new [] { ownerReference }, ownerReference.Target));
                }
            });
            
            return retval;
        }

        /// <summary>
        /// Except returns the distinct current properties with no equal old property, so a property
        /// found only in the old state never appears. Example: current {a=1, b=2} and old {a=1,
        /// b=3, c=4} give {b=2}.
        /// </summary>
        protected virtual IEnumerable<IntermediateProperty> GetModifiedProperties(IEnumerable<IntermediateProperty> updatedObjectProperties, IEnumerable<IntermediateProperty> oldObjectProperties)
        {
            return updatedObjectProperties.Except(oldObjectProperties);
        }

        protected virtual IEnumerable<IWriteTask> GetUpdateTasks(IIntermediateObject updatedObject,
            IEnumerable<IntermediateProperty> modifiedProperties,
            List<IntermediateReference> references, Identifier ownerOfUpdatedObject,
            HashSet<IntermediateReference> currentReferences, IIntermediateObject oldObject,
            HashSet<IntermediateReference> oldReferences, Identifier ownerOfOldObject)
        {
            // The old object, both reference sets and the old owner are not used here; they are
            // passed only for overrides.
            yield return new PropertyWriteTask(TaskType.Update, updatedObject.Identifier, updatedObject.MetaInfo, modifiedProperties,
                references, ownerOfUpdatedObject);
        }
        
        /// <summary>
        /// Detects elements that appear both as new and as deleted but are identical. Such elements are skipped during the conversion
        /// (and hence, no write task is generated for them).
        /// </summary>
        /// <param name="newElementsCandidates"></param>
        /// <param name="deletedElementsCandidates"></param>
        /// <returns></returns>
        protected abstract IEnumerable<IIntermediateObject> DetectIdenticalElements(List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates, List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates);
        
        /// <summary>
        /// Called with the complete reference list of each existing changing object, before its
        /// update tasks are built.
        /// </summary>
        protected virtual void FixWriteTaskReferences(List<IntermediateReference> writeTaskReferences, HashSet<IntermediateReference> currentStateReferences)
        {
            
        }

        /// <summary>
        /// Called once for the old side, with currentModel false, and once for the current side,
        /// each time with the parallel query over all identifiers.
        /// </summary>
        protected virtual IEnumerable<IIntermediateElement> PostConversionCorrection(bool currentModel, IEnumerable<IIntermediateElement> convertedElements)
        {
            return convertedElements;
        }

        /// <summary>
        /// Guards retval and updatedSources across the Parallel.ForEach bodies in CreateTasks.
        /// </summary>
        private object _syncRoot = new object();

        /// <summary>
        /// Elements with a null key are left out. On a duplicate key the first element stays and
        /// the conflict is logged. Scanning goes on so that every duplicate is logged before
        /// DuplicateGuidException is thrown.
        /// </summary>
        private Dictionary<string, IIntermediateElement> GetIndexLookup(IEnumerable<IIntermediateElement> items)
        {
            var retval = new Dictionary<string, IIntermediateElement>();
            
            bool hasDuplicate = false;
            foreach (var item in items)
            {
                string index = GetIndexKey(item);
                if (index != null)
                {
                    if (retval.ContainsKey(index))
                    {
                        _logger.LogError(
                            $"Duplicate Guid {index} found for elements {retval[index]} and {item}. Use 'GUID' to identify the conflicting objects");
                        hasDuplicate = true;
                        continue;
                    }
                
                    retval.Add(index, item);
                }
            }
            
            if (hasDuplicate)
                throw new DuplicateGuidException("Duplicate identifiers found, check log for further information");

            return retval;
        }
        
        /// <summary>
        /// A reference's key joins its source Id, target Id and group name, each preceded by its
        /// length, so different splits cannot share a key. Source "a", target "bc", group "g" gives
        /// "1a2bc1g", while source "ab", target "c" gives "2ab1c1g". An object's key is its
        /// Identifier.Id, and any other element has a null key.
        /// </summary>
        private string GetIndexKey(IIntermediateElement item)
        {
            if (item is IntermediateReference r)
            {
                return new[]
                    {
                        r.Source.Id.Length.ToString(), r.Source.Id, r.Target.Id.Length.ToString(), r.Target.Id,
                        r.GroupName.Length.ToString(), r.GroupName
                    }
                    .Aggregate((x, y) => x + y);
            }
            
            if (item is IIntermediateObject i)
            {
                return i.Identifier.Id;
            }

            return null;
        }

        /// <summary>
        /// Yields a single Unchanged ElementWriteTask carrying the whole object, its references and
        /// its owner.
        /// </summary>
        public IEnumerable<IWriteTask> GetUnchangedTask(IIntermediateObject updatedObject, List<IntermediateReference> references, Identifier ownerOfUpdatedObject)
        {
            yield return new ElementWriteTask(TaskType.Unchanged, updatedObject.Identifier, updatedObject.MetaInfo, updatedObject, references, ownerOfUpdatedObject);
        }
    }
}
