using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using AlraNex.DiffAndMerge.Implementation.Utils;

using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Manager;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.Controllers
{
    /// <summary>
    /// The property merge controller.
    /// </summary>
    public class PropertyMergeController
    {
        /// <summary>
        /// The _context.
        /// </summary>
        private readonly Context _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMergeController"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public PropertyMergeController(Context context)
        {
            this._context = context;
        }

        /// <summary>
        /// Method to set a property to a value chosen by the user.
        /// </summary>
        /// <param name="guid">
        /// The guid.
        /// </param>
        /// <param name="propertyMergeEntryVm">
        /// The property merge entry view model.
        /// </param>
        public void SetPropertyMergeCandidate(string guid, PropertyMergeEntryVm propertyMergeEntryVm)
        {
            var preMergeContext = this._context.GetActivePreMergeContext();
            if (preMergeContext.MergeGraph.VertexDictionary.TryGetValue(guid, out var mergeEntry))
            {
                if (mergeEntry.PropertyMergeEntries.TryGetValue(propertyMergeEntryVm.Id, out var propertyMergeEntry))
                {
                    // An override string that does not parse leaves the stored UserOverride
                    // unchanged, but the custom values below and the re-merge still apply.
                    if (System.Enum.TryParse(propertyMergeEntryVm.UserOverride, out MergeState state))
                    {
                        propertyMergeEntry.UserOverride = state;
                    }

                    // Custom values are copied only when the entry's override ends up as
                    // Conflicting, which is the state used for a value the user typed; any other
                    // override keeps the stored custom values.
                    if (propertyMergeEntry.UserOverride == MergeState.UserSupplied)
                    {
                        propertyMergeEntry.CustomValue = propertyMergeEntryVm.CustomValue;
                        propertyMergeEntry.CustomNotesValue = propertyMergeEntryVm.CustomNotesValue;
                    }
                }

                // The owning entry is re-merged even when the property id is not found, so its
                // merged state is rebuilt after every call.
                var mm = new MergeManager(LogManager.LoggerFactory, preMergeContext, new StackDependencyResolver());
                mm.MergeModifiedEntries(new[] { mergeEntry }, null);
            }
        }

        /// <summary>
        /// Get properties from merge entry.
        /// </summary>
        /// <param name="guid"> Element guid. </param>
        /// <param name="propertyTypes">The propertyTypes to serve.</param>
        /// <returns> Serialized string of properties. </returns>
        public IEnumerable<PropertyMergeEntryVm> GetProperties(string guid, PropertyType[] propertyTypes)
        {
            // Each property is read from all four branches, so the view shows base, both sides and
            // the current merged candidate next to each other.
            var branches = new Branch[] { Branch.Base, Branch.A, Branch.B, Branch.Merged };
            var context = this._context.GetActivePreMergeContext();
            if (context != null && context.MergeGraph.VertexDictionary.TryGetValue(guid, out var mergeEntry))
            {
                var properties =
                    mergeEntry.PropertyMergeEntries.Values.Select(
                        mp =>
                        {
                            var branchStrings = branches.ToTinyKeyValueList(
                                b => b, 
                                branch =>
                                {
                                    // The element is looked up by guid in each branch's model
                                    // view; when it or the property is missing in a branch, that
                                    // branch's value is null.
                                    var modelData = context.ModelDataCollection[branch].WeltaTroFacade.ModelView;
                                    var intermediateObject = modelData.GetObject((Identifier)guid);
                                    // The facade keeps the value properties it reads by name in the empty namespace.
                                    return intermediateObject?.GetProperty(mp.Id.PropertyName, mp.Id.PropertyNamespace).Value
                                        ?? intermediateObject?.GetProperty(mp.Id.PropertyName, string.Empty).Value;
                                });

                            var propertyVm = new PropertyMergeEntryVm
                            {
                                Id = mp.Id,
                                Values =
                                { 
                                    BranchA = branchStrings[Branch.A],
                                    BranchB = branchStrings[Branch.B],
                                    Merged = branchStrings[Branch.Merged],
                                    Base = branchStrings[Branch.Base]
                                },
                                ParentElementInfo = new ParentElementInfo
                                {
                                    MergeState = mergeEntry.MergeInfo.ToString(),
                                    UserOverride = mergeEntry.UserOverride.ToString()
                                },
                                MergeState = mp.MergeInfo.ToString(),
                                UserOverride = mp.UserOverride.ToString(),
                                CustomValue = mp.CustomValue,
                                CustomNotesValue = mp.CustomNotesValue
                            };

                            // Only properties marked for HTML preview get the extra converted
                            // values; for others HtmlPreviewValues is left as the view model sets
                            // it.
                            if (PropertiesUtil.IsPropertyWithHtmlPreview(mp.Id.CanonicalId))
                            {
                                propertyVm.HtmlPreviewValues = new PropertyMergeEntryVm.BranchValues
                                {
                                    BranchA = PropertiesUtil.EaText2Html(branchStrings[Branch.A]),
                                    BranchB = PropertiesUtil.EaText2Html(branchStrings[Branch.B]),
                                    Merged = PropertiesUtil.EaText2Html(branchStrings[Branch.Merged]),
                                    Base = PropertiesUtil.EaText2Html(branchStrings[Branch.Base])
                                };
                            }

                            return propertyVm;
                        })
                    .Where(p=>propertyTypes.Contains(p.Id.Type)).ToList();
                return properties;
            }

            // An unknown guid or no active pre-merge context gives an empty sequence, not null.
            return Enumerable.Empty<PropertyMergeEntryVm>();
        }


        /// <summary>
        /// Method to convert a EA text into a html string.
        /// </summary>
        /// <param name="eaTextConversion">
        /// The EA text conversion.
        /// </param>
        /// <returns>
        /// The HTML.
        /// </returns>
        public string ConvertEaTextToHtml(EaTextConversion eaTextConversion)
        {
            return PropertiesUtil.EaText2Html(eaTextConversion.EaText);
        }


        /// <summary>
        /// Method to take all properties of a branch.
        /// </summary>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <returns>
        /// The <see cref="TakePropertiesResponse"/>.
        /// </returns>
        public TakePropertiesResponse TakePropertiesFromBranch(TakePropertiesCommand command)
        {
            // Unlike GetProperties this assumes an active pre-merge context and does not check for
            // null.
            IPreMergeContext context = _context.GetActivePreMergeContext();
            var hashSet = new HashSet<MergeEntry>();
            if (context.MergeGraph.VertexDictionary.TryGetValue(command.ParentElementGuid, out MergeEntry mergeEntry))
            {
                hashSet.Add(mergeEntry);
                // user properties
                foreach (string s in command.Properties)
                {
                    // Matches by canonical id and type; when the same id also exists as a tagged
                    // value, only the user property is changed here. Unknown ids are skipped.
                    IPropertyMergeEntry propertyMergeEntry = mergeEntry.PropertyMergeEntries
                        .Where(keyvalue => keyvalue.Key.CanonicalId == s && keyvalue.Key.Type == PropertyType.Property)
                        .Select(keyvalue => keyvalue.Value)
                        .FirstOrDefault();
                    
                    if (propertyMergeEntry != null)
                    {
                        // Taking a branch clears any typed value so that it cannot override the
                        // chosen branch value.
                        propertyMergeEntry.UserOverride = BranchExtension.CorrespondingUsage(command.Branch);
                        propertyMergeEntry.CustomValue = null;
                        propertyMergeEntry.CustomNotesValue = null;
                    }
                }

                // tagged values
                foreach (string s in command.TaggedValues)
                {
                    // Same as the loop above, limited to tagged values.
                    IPropertyMergeEntry propertyMergeEntry = mergeEntry.PropertyMergeEntries
                        .Where(keyvalue => keyvalue.Key.CanonicalId == s && keyvalue.Key.Type == PropertyType.TaggedValue)
                        .Select(keyvalue => keyvalue.Value)
                        .FirstOrDefault();

                    if (propertyMergeEntry != null)
                    {
                        propertyMergeEntry.UserOverride = BranchExtension.CorrespondingUsage(command.Branch);
                        propertyMergeEntry.CustomValue = null;
                        propertyMergeEntry.CustomNotesValue = null;
                    }
                }
            }

            var mm = new MergeManager(LogManager.LoggerFactory, context, new StackDependencyResolver());
            // An unknown parent guid leaves the set empty, so nothing is re-merged.
            mm.MergeModifiedEntries(hashSet, null);

            // The result holds the parent guid whenever it was found, even if none of the named
            // properties matched.
            IEnumerable<string> result = hashSet.Select(me => me.Guid);
            if (result.Any())
            {
                //now we mark the merge context for upload. We do that only if we did a change.
                _context.SetHasUserChanges();
            }

            return new TakePropertiesResponse { AffectedMergeEntries = result };
        }

        /// <summary>
        /// Class EaTextConversion.
        /// </summary>
        public class EaTextConversion
        {
            /// <summary>
            /// Gets or sets the ea text.
            /// </summary>
            /// <value>
            /// The ea text.
            /// </value>
            public string EaText { get; set; }
        }

        /// <summary>
        /// Class TakePropertiesResponse.
        /// </summary>
        public class TakePropertiesResponse
        {
            /// <summary>
            /// Gets or sets the affected attributes.
            /// </summary>
            /// <value>
            /// The affected attributes.
            /// </value>
            [DataMember(Name = "affectedEntries")]
            public IEnumerable<string> AffectedMergeEntries { get; set; }
        }
    }
}
