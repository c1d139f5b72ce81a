/*
 * Merges a list of merge entries into a combined base-and-merged model in one pass, then reports
 * which elements were removed from it. BulkMerge walks each entry that is not itself added or
 * removed. It copies the elements listed for that entry into the combined model after
 * BulkMergeElement resolves their properties, and it gathers references along the way. Two
 * reference sets are then reconciled: references from the merged branch are re-added where their
 * target exists, and outgoing base references of touched objects that were not re-added are
 * deleted. Added or removed entries are deleted from the combined model last, and each deleted
 * identifier is mapped to its entry's branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using AlraNex.DiffAndMerge.DataContracts.Utils;

namespace AlraNex.DiffAndMerge.Implementation
{
    public static class BulkMerger
    {
        /// <summary>
        /// Elements merged into Base
        /// </summary>
        public static Dictionary<Identifier, Branch> BulkMerge(ILogger logger, ModelDataCollection modelData, MergeGraph mergeGraph, List<MergeEntry> entries)
        {
            logger.LogInformation("Bulk merging {0} objects...", entries.Count);
            // An entry whose diff state in its own merged branch carries the Added or Removed flag
            // is not walked element by element; it is only handled by the deletion pass at the
            // end. An entry whose flags contain neither bit stays out of this set and is walked
            // below.
            var bulkMergedObjects = new HashSet<Identifier>(
                entries
                    .Where(entry =>
                        (entry.DiffState[entry.MergedBranch] & (Diff.Removed | Diff.Added)) != 0)
                    .Select(entry => Identifier.Create(entry.Guid)));

            // Collects the outgoing non-Owner references that the combined model held for each
            // processed object before that object was replaced; whatever is not re-added later
            // gets deleted.
            var outdatedReferencesConsideringOwner = new HashSet<IntermediateReference>();
            // Collects the references taken from the merged branch's view of each walked entry;
            // they are re-added to the combined model only after all objects are in place.
            var outdatedReferencesInverted = new HashSet<IntermediateReference>();

            // Shared across all entries, so an object reachable from several entries is merged and
            // added only once.
            var processed = new HashSet<Identifier>();

            // We do not want to change the original model, so we use the MergedBranch itself as the base
            var baseModel =
                modelData[Branch.Base | Branch.Merged].Factory;

            // Each remaining entry is expanded into the elements its merged-branch model view
            // lists for it, and those elements are copied into the combined model.
            foreach (var element in entries
                         .Where(entry => !bulkMergedObjects.Contains(entry.Guid)))
            {
                var startGuid = element.Elements[element.MergedBranch].Guid;

                // A list of elements that need to exist in the target-branch if element is merged
                var parentElements = modelData[element.MergedBranch].Factory.ModelView
                    .GetElements(startGuid);

                // Nothing is enqueued inside the loop, so the walk covers exactly these elements
                // plus the optional Owner reference added below.
                var bfsQueue = new Queue<IIntermediateElement>(parentElements);

                // An entry without an owner in its merged branch gets an Owner reference with a
                // null target. The reference pass turns it into a null owner in the combined
                // model.
                if (element.Elements[element.MergedBranch].Owner == null)
                {
                    bfsQueue.Enqueue(new IntermediateReference(startGuid, null, "Owner"));
                }

                // BFS
                while (bfsQueue.Count > 0)
                {
                    /* Put references at the end of the queue
                     * This is necessary because we might process a reference
                     * that relies on an object that is not in the model yet.
                     * The target branch model view contains references to
                     * objects that were deleted in the source branch earlier than that.
                     *
                     * */
                    bfsQueue = new Queue<IIntermediateElement>(bfsQueue.OrderBy(e => e is IntermediateReference));
                    // OrderBy is stable and false sorts before true, so objects keep their
                    // relative order and all come out before any reference; the queue is rebuilt
                    // this way on every iteration.
                    var item = bfsQueue.Dequeue();

                    if (item is IIntermediateObject currentElement)
                    {
                        // Skips objects already merged by this entry or an earlier one.
                        if (processed.Contains(currentElement.Identifier))
                        {
                            continue;
                        }
                        processed.Add(currentElement.Identifier);

                        // Reads the object's current outgoing references from the combined model
                        // before the object is replaced, so stale ones can be found later.
                        var outgoingReferences =
                            baseModel.ModelView.GetOutReferences(
                                currentElement.Identifier);

                        foreach (var outReference in outgoingReferences)
                        {
                            // Owner references are never scheduled for deletion here; ownership
                            // changes only through the reference pass.
                            if (outReference.GroupName != "Owner")
                            {
                                outdatedReferencesConsideringOwner.Add(outReference);
                            }
                        }

                        // The merge-graph vertex for the object supplies the per-property merge
                        // decisions that are applied to the merged-branch copy.
                        currentElement = BulkMergeElement(modelData,
                            mergeGraph.VertexDictionary[currentElement.Identifier.Id], currentElement);

                        baseModel.ModelView.AddObject(currentElement);
                    }
                    else if (item is IntermediateReference nonOwningReference)
                    {
                        // References are only collected here, because their targets may not have
                        // been added yet.
                        outdatedReferencesInverted.Add(nonOwningReference);
                    }
                }
            }

            // Filter out all non-owning links to bulk-merged objects
            foreach (var reference in outdatedReferencesInverted)
            {
                // A reference whose source or target is in the added-or-removed set is skipped
                // here. It still sits in this set, so the ExceptWith below also keeps it from
                // being deleted.
                if (bulkMergedObjects.Contains(reference.Target) || bulkMergedObjects.Contains(reference.Source))
                {
                    continue;
                }

                // A reference is re-added only when its target already exists in the combined
                // model. For example, an Owner reference to a parent that was walked earlier is
                // restored.
                if (reference.Target != null && baseModel.ModelView.GetObject(reference.Target) != null)
                {
                    baseModel.ModelView.AddReference(reference.Source, reference.GroupName, reference.Target);
                }
                else
                {
                    /* We need to add ownership to the parent otherwise the child elements might get moved in the model tree by the model editor */
                    if (reference.GroupName == "Owner")
                    {
                        // A missing or null Owner target becomes an explicit null owner; other
                        // references whose target is missing are simply dropped.
                        baseModel.ModelView.AddReference(reference.Source, reference.GroupName, null);
                    }
                }
            }

            // Removes every reference the merged branch still has, leaving only the outgoing base
            // references that no walked entry reproduces.
            outdatedReferencesConsideringOwner.ExceptWith(outdatedReferencesInverted);

            logger.LogInformation("Deleting {0} references...", outdatedReferencesConsideringOwner.Count);
            foreach (var reference in outdatedReferencesConsideringOwner)
            {
                baseModel.ModelView.DeleteReference(reference.Source, reference.GroupName, reference.Target);
            }

            // Maps each identifier removed by the deletion pass to the branch of the entry that
            // caused it.
            var mergedElements = new Dictionary<Identifier, Branch>();

            logger.LogInformation("Deleting {0} elements...", bulkMergedObjects.Count);
            foreach (var objGuid in bulkMergedObjects)
            {
                // Objects absent from the combined model are skipped, and so are objects without a
                // merge-graph vertex.
                if (baseModel.ModelView.GetObject(objGuid) != null)
                {
                    if (mergeGraph.VertexDictionary.TryGetValue(objGuid.Id, out var entry))
                    {
                        // DeleteObject yields the identifiers it removed. Dictionary.Add throws if
                        // the same identifier is yielded twice across objects.
                        foreach (var mergedPartsId in baseModel.ModelView.DeleteObject(objGuid))
                        {
                            mergedElements.Add(mergedPartsId, entry.MergedBranch);
                        }
                    }
                }
            }

            // The caller receives only deletions; objects merged in place are not listed.
            return mergedElements;
        }

        /// <summary>
        /// Applies each property merge decision of an entry to the object and returns the resulting
        /// instance. Every change is carried forward through the value returned by
        /// AddOrUpdateProperty, AddTag or DeleteTag.
        /// </summary>
        private static IIntermediateObject BulkMergeElement(ModelDataCollection modelData, MergeEntry element,
            IIntermediateObject concreteObject)
        {
            foreach (var propertyEntry in element.PropertyMergeEntries.Values)
            {
                var mergeState = propertyEntry.ResultingMergeState;
                // An unresolved property falls back to the entry's overall decision.
                if (mergeState == MergeState.NotResolved)
                {
                    mergeState = element.GlobalMergeInfo();
                }

                IIntermediateObject baseElement;
                // States not listed below leave the property as it was.
                switch (mergeState)
                {
                    case MergeState.Left:
                    case MergeState.Right:
                    case MergeState.BothAreEqual:

                        // Left, Right and BothAreEqual all copy from the branch the state maps to.
                        // If the object is missing there, literals stay unchanged and the tag is
                        // removed.
                        baseElement = modelData[mergeState.CorrespondingBranch()].Factory.ModelView
                            .GetObject(element.Guid);
                        switch (propertyEntry.Id.Type)
                        {
                            case PropertyIdentifier.PropertyType.Literal:
                                if (baseElement != null)
                                {
                                    var property = baseElement.GetProperty(propertyEntry.Id.PropertyName,
                                        propertyEntry.Id.PropertyNamespace);
                                    // A property missing in that branch comes back as
                                    // IntermediateProperty.Empty and leaves the current value in
                                    // place.
                                    if (property != IntermediateProperty.Empty)
                                    {
                                        concreteObject =
                                            concreteObject.AddOrUpdateProperty(property.Name, property.Namespace,
                                                property.Value);
                                    }
                                }

                                break;
                            case PropertyIdentifier.PropertyType.Tag:
                                // Tags are matched by id; when the chosen branch lacks the tag, it
                                // is deleted from the object so the chosen side wins.
                                var tag = baseElement?.Tags.FirstOrDefault(t => t.Id == propertyEntry.Id.Id);
                                if (tag != null)
                                {
                                    var newTag = baseElement.Tags.FirstOrDefault(t => t.Id == propertyEntry.Id.Id);
                                    if (newTag != null)
                                    {
                                        concreteObject = concreteObject.AddTag(newTag);
                                    }
                                }
                                else
                                {
                                    concreteObject = concreteObject.DeleteTag(propertyEntry.Id.Id);
                                }

                                break;
                        }

                        break;

                    // A custom value overrides both sides.
                    case MergeState.MergedWithCustomValue:
                        switch (propertyEntry.Id.Type)
                        {
                            case PropertyIdentifier.PropertyType.Literal:
                                concreteObject =
                                    concreteObject.AddOrUpdateProperty(propertyEntry.Id.PropertyName,
                                        propertyEntry.Id.PropertyNamespace, propertyEntry.CustomValue);
                                break;
                            case PropertyIdentifier.PropertyType.Tag:
                                // Unlike the branch case, the tag is looked up on the object being
                                // merged, by name and id; if it is not there, no tag is created.
                                var tag = concreteObject.GetTags(propertyEntry.Id.Name)
                                    .FirstOrDefault(t => t.Id == propertyEntry.Id.Id);
                                if (tag != null)
                                {
                                    IIntermediateTag updatedTag;
                                    // Extended tags are rebuilt to carry both the custom value and
                                    // the custom notes, while keeping the name, guid, base class
                                    // and truncation flag.
                                    if (tag is IntermediateTagExt intermediateTag)
                                    {
                                        updatedTag = IntermediateTagExt.Create(
                                            name: intermediateTag.Name,
                                            value: propertyEntry.CustomValue,
                                            guid: intermediateTag.Guid,
                                            baseClass: intermediateTag.BaseClass,
                                            notes: propertyEntry.CustomNotesValue, // Notes only exists on ExtTags
                                            noTruncate: intermediateTag.NoTruncate
                                        );
                                    }
                                    else
                                    {
                                        // Can not/should not write notes on a non-extended tag
                                        updatedTag = tag.WithValue(propertyEntry.CustomValue);
                                    }

                                    concreteObject = concreteObject.AddTag(updatedTag);
                                }

                                break;
                        }

                        break;
                }
            }

            return concreteObject;
        }
    }
}
