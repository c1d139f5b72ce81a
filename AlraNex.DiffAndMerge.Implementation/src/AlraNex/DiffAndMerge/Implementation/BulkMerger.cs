using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.DiffAndMerge.DataContracts.Filtering;
using AlraNex.DiffAndMerge.DataContracts.ListComparer;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.DiffAndMerge.DataContracts.Options;
using AlraNex.DiffAndMerge.DataContracts.Reporting;
using AlraNex.DiffAndMerge.DataContracts.Settings;
#endif
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;

namespace AlraNex.DiffAndMerge.Implementation;

/// <summary>
/// Handles the merge of several objects which have been merged into a different model. Thereby adding intermediate objects 
/// which would have been added if the merge had happened subsequently.
/// </summary>
public static class BulkMerger
{
    /// <summary>
    /// Checks top level elements for intermediate objects, and process the bulk merge for the given list of mergeEntries.
    /// <remarks>Note that this changes the model data object as well as the intermediate model!</remarks>
    /// </summary>
    /// <returns>A dictionary with mapping from UoIDs of not merged objects to their respective branch. ('RightId' or 'LeftId')</returns>
    public static Dictionary<Identifier, Branch> BulkMerge(ILogger logger, ModelDataCollection modelData, IDictionary<string, MergeEntry> vertexDictionary, List<MergeEntry> entries)
    {
        logger.LogInformation("Bulk merging {0} objects...", entries.Count);

        HashSet<Identifier> notMergedElements = new HashSet<Identifier>(entries.Where(e => e.DiffState[e.MergedBranch].IsOneOf(DiffState.Removed | DiffState.Nonexistence)).Select(e => Identifier.Create(e.Guid)));

        HashSet<IntermediateReference>
            referencesToRemove = new HashSet<IntermediateReference>();

        HashSet<IntermediateReference>
            referencesToAdd = new HashSet<IntermediateReference>();

        HashSet<Identifier>
            mergedObjects = new HashSet<Identifier>();

        MelteBex.WeltaTro.Facade.IWeltaTroFacade outputLayer = modelData[Branch.Output].WeltaTroFacade;

        foreach (MergeEntry mergeEntry in entries.Where(e => !notMergedElements.Contains(e.Guid)))
        {
            string mergeSourceBranchObjectId = mergeEntry.Elements[mergeEntry.MergedBranch].Identifier.Id;
            Queue<IIntermediateElement> mergeQueue =
                new(modelData[mergeEntry.MergedBranch].WeltaTroFacade.ModelView.GetElements(mergeSourceBranchObjectId));
            // A root element has no parent object, so an Owner reference with a null target is
            // queued. The reference pass below turns it into an Owner link without a target.
            if (mergeEntry.Elements[mergeEntry.MergedBranch].ParentObject == null)// Add UML package as owner
            {
                mergeQueue.Enqueue(new IntermediateReference(mergeSourceBranchObjectId, null,
                    "Owner"));
            }

            while (mergeQueue.Count != 0)
            {
                // Reorder the queue on every pass so objects come before references (false sorts
                // before true, and OrderBy keeps the original order within each group). All
                // objects are added before any reference is collected.
                mergeQueue = new Queue<IIntermediateElement>(mergeQueue.OrderBy(o => o is IntermediateReference));
                IIntermediateElement next = mergeQueue.Dequeue();
                IIntermediateObject
                    mergeElement = next as IIntermediateObject; // An intermediate object means a model object
                IntermediateReference
                    mergeConnection = next as IntermediateReference; // An intermediate reference means, a connection between model objects

                if (mergeElement != null)
                {
                    // An object reachable from several entries is merged and re-referenced only
                    // once.
                    if (mergedObjects.Contains(mergeElement.Identifier))
                    {
                        continue;
                    }

                    mergedObjects.Add(mergeElement.Identifier);

                    // Every outgoing reference that the output object already has is marked for
                    // deletion, except Owner references. References that this merge queues again
                    // are taken off that list before anything is deleted.
                    foreach (IntermediateReference reference in outputLayer.ModelView.GetOutReferences(mergeElement.Identifier))
                    {
                        if (reference.GroupName != "Owner") //We want to remove all references
                        {
                            referencesToRemove.Add(reference);
                        } //except for the owner references: they are required for proper EA Naming of Packages/Classifiers 
                    }

                    // The indexer throws if the object has no entry in vertexDictionary. The
                    // returned object must replace mergeElement, because property and tag updates
                    // return the changed object.
                    mergeElement = ApplyPropertyMergeEntries(modelData, vertexDictionary[mergeElement.Identifier.Id], mergeElement);

                    outputLayer.ModelView.AddObject(mergeElement);
                }

                if (mergeConnection != null)
                {
                    referencesToAdd.Add(mergeConnection);
                }
            }
        }

        // References are applied only after every object is in the output layer, so a target that
        // was merged in this batch can be found. A reference that touches a rejected element is
        // skipped.
        foreach (IntermediateReference referenceToAdd in referencesToAdd)
        {
            if (!notMergedElements.Contains(referenceToAdd.Target) && !notMergedElements.Contains(referenceToAdd.Source))
            {
                // If the target is missing from the output layer, only an Owner reference is kept,
                // with a null target. Any other dangling reference is dropped.
                if (referenceToAdd.Target == null || outputLayer.ModelView.GetObject(referenceToAdd.Target) == null)
                {
                    if (referenceToAdd.GroupName == "Owner")
                    {
                        outputLayer.ModelView.AddReference(referenceToAdd.Source, referenceToAdd.GroupName, null);
                    }
                }
                else
                {
                    outputLayer.ModelView.AddReference(referenceToAdd.Source, referenceToAdd.GroupName,
                        referenceToAdd.Target);
                }
            }
        }

        // Remove the re-added references from the delete set, so a reference that is both old and
        // re-queued survives.
        referencesToRemove.ExceptWith(referencesToAdd);
        logger.LogInformation("Deleting {0} references...", referencesToRemove.Count);
        foreach (IntermediateReference unusedReference in referencesToRemove)
        {
            outputLayer.ModelView.DeleteReference(unusedReference.Source, unusedReference.GroupName, unusedReference.Target);
        }

        Dictionary<Identifier, Branch> cascadingDeletes = new();
        logger.LogInformation("Deleting {0} elements...", notMergedElements.Count);
        // Deleting comes last, so references that point at rejected elements are already gone. An
        // element that an earlier cascade already removed fails the GetObject check and is
        // skipped.
        foreach (Identifier element in notMergedElements)
        {
            if (outputLayer.ModelView.GetObject(element) != null && vertexDictionary.TryGetValue(element.Id, out MergeEntry mergeEntry))
            {
                foreach (Identifier deleted in outputLayer.ModelView.DeleteObject(element))
                {
                    // Each deleted identifier, including cascaded ones, is mapped to the branch of
                    // the entry whose removal caused it.
                    cascadingDeletes.Add(deleted, mergeEntry.MergedBranch);
                }
            }
        }

        return cascadingDeletes;
    }

    private static IIntermediateObject ApplyPropertyMergeEntries(ModelDataCollection modelData, MergeEntry mergeEntry, IIntermediateObject addTarget)
    {
        foreach (IPropertyMergeEntry propertyMergeEntry in mergeEntry.PropertyMergeEntries.Values)
        {
            MergeState resultingMergeState = propertyMergeEntry.ResultingMergeState;

            // Global defers to the entry-wide merge choice.
            if(resultingMergeState == MergeState.Unknown)
                resultingMergeState = mergeEntry.GetGlobalMergeInfo();
            switch (resultingMergeState)
            {
                case MergeState.UseBoth:
                case MergeState.UseA:
                case MergeState.UseB:
                case MergeState.UseBase:
                    {
                        IIntermediateObject chosenObject = modelData[resultingMergeState.CorrespondingBranch()].WeltaTroFacade.ModelView.GetObject(mergeEntry.Guid);
                        switch (propertyMergeEntry.Id.Type)
                        {
                            case PropertyType.Property:
                                // If the chosen branch has no such object or property, the target
                                // keeps its current value.
                                if (chosenObject != null)
                                {
                                    IntermediateProperty chosenProperty =
                                        chosenObject.GetProperty(propertyMergeEntry.Id.PropertyName, propertyMergeEntry.Id.PropertyNamespace);
                                    // The facade keeps the value properties it reads by name in the empty namespace.
                                    if (chosenProperty == IntermediateProperty.Empty)
                                        chosenProperty = chosenObject.GetProperty(propertyMergeEntry.Id.PropertyName, string.Empty);

                                    if (chosenProperty != IntermediateProperty.Empty)
                                        addTarget = addTarget.AddOrUpdateProperty(chosenProperty.Name, chosenProperty.Namespace, chosenProperty.Value);
                                }
                                break;
                            case PropertyType.TaggedValue:
                                // A tag that the chosen branch lacks is deleted from the target.
                                // This also happens when that branch has no object at all.
                                if (chosenObject != null && chosenObject.Tags.FirstOrDefault(t => t.Id == propertyMergeEntry.Id.Id) != null)
                                {
                                    IIntermediateTag
                                        addTag = chosenObject.Tags.FirstOrDefault(t => t.Id == propertyMergeEntry.Id.Id);

                                    if (addTag != null)
                                    {
                                        addTarget = addTarget.AddTag(addTag);
                                    }
                                }
                                else
                                {
                                    addTarget = addTarget.DeleteTag(propertyMergeEntry.Id.Id);
                                }
                                break;
                        }
                        break;
                    }
                case MergeState.UserSupplied:
                case MergeState.UseAB:
                case MergeState.UseBA:
                    {
                        switch (propertyMergeEntry.Id.Type)
                        {
                            case PropertyType.Property:
                                // Written where the target keeps it: the facade reads its value properties in the empty namespace.
                                var customNamespace = addTarget.GetProperty(propertyMergeEntry.Id.PropertyName, propertyMergeEntry.Id.PropertyNamespace) == IntermediateProperty.Empty
                                    && addTarget.GetProperty(propertyMergeEntry.Id.PropertyName, string.Empty) != IntermediateProperty.Empty ? string.Empty : propertyMergeEntry.Id.PropertyNamespace;
                                addTarget = addTarget.AddOrUpdateProperty(
                                    propertyMergeEntry.Id.PropertyName, customNamespace,
                                    propertyMergeEntry.CustomValue);
                                break;
                            case PropertyType.TaggedValue:
                                // A custom value only updates a tag the target already has. No tag
                                // is created.
                                IIntermediateTag existingTag = addTarget.GetTags(propertyMergeEntry.Id.Name).FirstOrDefault(t => t.Id == propertyMergeEntry.Id.Id);

                                if (existingTag != null)
                                {
                                    IIntermediateTag tag;
                                    // An extended tag is rebuilt so it keeps its guid, base class
                                    // and truncation flag while taking the custom value and notes.
                                    if (existingTag is IntermediateTagExt tagExt)
                                    {
                                        tag = IntermediateTagExt.Create(tagExt.Name, propertyMergeEntry.CustomValue,
                                            tagExt.Guid, tagExt.BaseClass, propertyMergeEntry.CustomNotesValue,
                                            tagExt.NoTruncate);
                                    }
                                    else
                                    {
                                        tag = existingTag.WithValue(propertyMergeEntry.CustomValue);
                                    }

                                    addTarget = addTarget.AddTag(tag);
                                }

                                break;

                        }

                        break;
                    }
            }
        }
        return addTarget;
    }
}
