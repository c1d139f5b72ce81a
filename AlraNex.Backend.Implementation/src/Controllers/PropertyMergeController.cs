/*
 * Serves property-level merge operations on the active pre-merge context's merge graph: reading
 * every branch's value for an element's properties, applying a user override or custom value to
 * one property, and taking chosen attributes and tagged values from one branch. Elements are found
 * by guid in the merge graph's vertex dictionary. Each write path changes the element's property
 * merge entries in place, then builds a new MergeManager with a StackDependencyResolver and merges
 * that element again so its merged values reflect the change. Reads go to each branch's model view
 * separately, looking up the same guid.
 */
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System.Runtime.Serialization;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class PropertyMergeController
    {
        private readonly Context _context;
        public PropertyMergeController(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// Does nothing if the guid is not in the graph. An override string that does not parse as
        /// a MergeState leaves the existing override unchanged. Custom values are then copied only
        /// if the resulting override is Conflicting, Modified or Erroneous; under any other state
        /// the previous custom values stay.
        /// </summary>
        public void SetPropertyMergeCandidate(string guid, PropertyMergeEntryVm propertyMergeEntryVm)
        {
            IPreMergeContext context = _context.GetActivePreMergeContext();
            if (context.MergeGraph.VertexDictionary.TryGetValue(guid, out MergeEntry element))
            {
                if (element.PropertyMergeEntries.TryGetValue(propertyMergeEntryVm.Id, out var pme))
                {
                    if (Enum.TryParse(propertyMergeEntryVm.UserOverride, out MergeState result))
                        pme.UserOverride = result;

                    if (pme.UserOverride == MergeState.Conflicting || pme.UserOverride == MergeState.Modified ||
                        pme.UserOverride == MergeState.Erroneous)
                    {
                        pme.CustomValue = propertyMergeEntryVm.CustomValue;
                        pme.CustomNotesValue = propertyMergeEntryVm.CustomNotesValue;
                    }
                }

                // The element is merged again even when no property entry matched the view model's
                // id.
                StackDependencyResolver dependencyResolver = new StackDependencyResolver();
                MergeManager mergeManager = new MergeManager(LogManager.LoggerFactory, context, dependencyResolver);
                mergeManager.MergeModifiedEntries(new[] { element });
            }
        }

        /// <summary>
        /// Returns an empty sequence when there is no active context or the guid is unknown.
        /// Otherwise it returns one view model per property entry whose Id.Type is in
        /// propertyTypes. ToList runs the projection at once, so every branch lookup happens inside
        /// this call.
        /// </summary>
        public IEnumerable<PropertyMergeEntryVm> GetProperties(string guid, PropertyType[] propertyTypes)
        {
            IPreMergeContext context = _context.GetActivePreMergeContext();
            IEnumerable<PropertyMergeEntryVm> all = Enumerable.Empty<PropertyMergeEntryVm>();
            Branch[] branches = { Branch.Base, Branch.BranchA, Branch.BranchB, Branch.Merged };

            if (context?.MergeGraph.VertexDictionary.TryGetValue(guid, out var element) == true)
                all = element.PropertyMergeEntries.Values.Select(entry =>
                {
                    // Reads the property once per branch into a branch-keyed list, so each branch
                    // is queried once and the preview conversion below reuses the same values.
                    var branchValues = branches.ToTinyKeyValueList(b => b, b => GetPropertyValue(b, entry));
                    var pmvm = new PropertyMergeEntryVm
                    {
                        Id = entry.Id,
                        Values =
                        {
                            BranchA = branchValues[Branch.BranchA],
                            BranchB = branchValues[Branch.BranchB],
                            Merged = branchValues[Branch.Merged],
                            Base = branchValues[Branch.Base],
                        },
                        ParentElementInfo = new ParentElementInfo
                        {
                            MergeState = element.MergeInfo.ToString(),
                            UserOverride = element.UserOverride.ToString(),
                        },
                        MergeState = entry.MergeInfo.ToString(),
                        UserOverride = entry.UserOverride.ToString(),
                        CustomValue = entry.CustomValue,
                        CustomNotesValue = entry.CustomNotesValue
                    };

                    // Only properties that PropertiesUtil flags get HTML previews, each branch
                    // value converted separately; for other properties HtmlPreviewValues is not
                    // set here.
                    if (PropertiesUtil.IsPropertyWithHtmlPreview(entry.Id.CanonicalId))
                    {
                        pmvm.HtmlPreviewValues = new PropertyMergeEntryVm.BranchValues
                        {
                            BranchA = PropertiesUtil.EaText2Html(branchValues[Branch.BranchA]),
                            BranchB = PropertiesUtil.EaText2Html(branchValues[Branch.BranchB]),
                            Merged = PropertiesUtil.EaText2Html(branchValues[Branch.Merged]),
                            Base = PropertiesUtil.EaText2Html(branchValues[Branch.Base])
                        };
                    }

                    return pmvm;
                }).Where(vm => propertyTypes.Contains(vm.Id.Type)).ToList();

            return all;

            // Looks up the element by the outer guid in branch b's model, then the property by
            // name and namespace. Returns null when the element is absent in that branch (for
            // example, added only in BranchA) or lacks the property.
            string GetPropertyValue(Branch b, IPropertyMergeEntry iPropertyMergeEntry)
            {
                var result = (context as IDiffContext).ModelDataCollection[b]
                    .WeltaTroFacade.ModelView.GetObject((Identifier)guid);
                if (result != null)
                {
                    var valueVersion = result.GetProperty(iPropertyMergeEntry.Id.PropertyName, iPropertyMergeEntry.Id.PropertyNamespace);
                    if (valueVersion != null)
                        return valueVersion.Value;
                }

                return null;
            }
        }

        public string ConvertEaTextToHtml(EaTextConversion eaTextConversion)
        {
            return PropertiesUtil.EaText2Html(eaTextConversion.EaText);
        }

        /// <summary>
        /// The command is recorded in the session's UI configuration first, whenever a session
        /// exists, even if the guid is not found. For each requested attribute and tagged value,
        /// the first entry with that canonical id and type gets the branch's corresponding usage as
        /// its override. Its custom values are cleared so the branch value is used. Names with no
        /// matching entry are skipped.
        /// </summary>
        public TakePropertiesResponse TakePropertiesFromBranch(TakePropertiesCommand command)
        {
            var preMergeContext = _context.GetActivePreMergeContext();
            _context.GetActiveSessionContext()?.UIConfiguration.TakeCommands.Add(new TakeCommand(command));
            var entriesToMerge = new HashSet<MergeEntry>();
            if (preMergeContext.MergeGraph.VertexDictionary.TryGetValue(command.ParentElementGuid, out var mergeEntry))
            {
                entriesToMerge.Add(mergeEntry);
                foreach (var targetProperty in command.Properties)
                {
                    var mergeEntryAttribute = mergeEntry.PropertyMergeEntries
                        .Where(pair => pair.Key.CanonicalId == targetProperty && pair.Key.Type == PropertyType.Attribute)
                        .Select(pair => pair.Value).FirstOrDefault();
                    if (mergeEntryAttribute != null)
                    {
                        mergeEntryAttribute.UserOverride = command.Branch.CorrespondingUsage();
                        mergeEntryAttribute.CustomValue = null;
                        mergeEntryAttribute.CustomNotesValue = null;
                    }
                }

                foreach (var targetProperty in command.TaggedValues)
                {
                    var mergeEntryAttribute = mergeEntry.PropertyMergeEntries
                        .Where(pair => pair.Key.CanonicalId == targetProperty && pair.Key.Type == PropertyType.TaggedValue)
                        .Select(pair => pair.Value).FirstOrDefault();
                    if (mergeEntryAttribute != null)
                    {
                        mergeEntryAttribute.UserOverride = command.Branch.CorrespondingUsage();
                        mergeEntryAttribute.CustomValue = null;
                        mergeEntryAttribute.CustomNotesValue = null;
                    }
                }
            }

            // The merge runs even when entriesToMerge is empty. In that case no guid is reported
            // and SetHasUserChanges is not called. With a known guid, the set holds just that one
            // element, so the response lists exactly that guid.
            var dependencyResolver = new StackDependencyResolver();
            var mergeManager = new MergeManager(LogManager.LoggerFactory, preMergeContext, dependencyResolver);
            mergeManager.MergeModifiedEntries(entriesToMerge);
            var guidsAffected = entriesToMerge.Select(entry => entry.Guid);
            if (guidsAffected.Any())
                _context.SetHasUserChanges();
            return new TakePropertiesResponse { AffectedMergeEntries = guidsAffected };
        }

        /// <summary>
        /// Request body carrying the text that ConvertEaTextToHtml turns into HTML.
        /// </summary>
        public class EaTextConversion
        {
            public string EaText { get; set; }
        }

        public class TakePropertiesResponse
        {
            /// <summary>
            /// Guids of the elements that were merged again; the DataMember attribute names the
            /// field "affectedEntries".
            /// </summary>
            [DataMember(Name = "affectedEntries")] public IEnumerable<string> AffectedMergeEntries { get; set; }
        }
    }
}
