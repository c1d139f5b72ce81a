/*
 * Builds view models that compare one merge entry's model element in a chosen branch with its base
 * version, both for reflected properties and for tagged values. Each public call stores the branch
 * in _branch, looks up the element in that branch by the entry's Guid and pairs it with the
 * entry's base element. The private helpers then turn property values into display strings and
 * pick a diff state, either from the entry's per-property merge decisions or by comparing the two
 * sides directly. Names or ids of properties whose merge decisions conflict are added to the
 * caller's set. _branch is overwritten by every public call, so calls for different branches must
 * not overlap on one instance.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.Implementation.Utils;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Services
{
    public class PropertiesVmService
    {
        /// <summary>
        /// Property names skipped when collecting properties. The filter works by name alone, so a
        /// property with one of these names is dropped from every interface that declares it.
        /// </summary>
        public static readonly HashSet<string> ExcludedProperties = new()
        {
            "OwningFactory",
            "NameUniquified",
            "NamespaceString",
            "NameNormalized",
            "GroupedTaggedValues",
            "QualifiedName",
            "OwnedElements",
            "OwnedAttributes",
            "OwnedDiagrams",
            "OwnedBehaviors",
            "OwnedTriggers",
            "OwnedOperations",
            "OwnedTaggedValues",
        };

        /// <summary>
        /// Per concrete runtime type, the properties gathered from all of its interfaces. The
        /// dictionary is static and concurrent, so it is shared by all instances and threads, and
        /// each type is reflected over only once.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, List<PropertyInfo>> _classToPropsCache = new();

        private readonly ILogger _logger;
        private readonly MergeEntry _mergeEntry;
        /// <summary>
        /// Owned by the caller; this service only adds entries to it.
        /// </summary>
        private readonly HashSet<string> _idsToShowMergeHandFor;
        /// <summary>
        /// Set by each public method before any computing, and read later by GetDiffState,
        /// GetPropertyClassName and the RTF preview choice.
        /// </summary>
        private Branch _branch;

        public PropertiesVmService(MergeEntry mergeEntry, HashSet<string> idsToShowMergeHandFor)
        {
            _mergeEntry = mergeEntry;
            _idsToShowMergeHandFor = idsToShowMergeHandFor;
            _logger = LogManager.CreateLogger<PropertiesVmService>();
        }

        /// <summary>
        /// The element is looked up in the requested branch; the base side always comes from the
        /// merge entry. A missing or non-UML element on the branch side counts as having no tagged
        /// values.
        /// </summary>
        public List<TaggedValueDiffVm> GetChangedTaggedValues(ModelDataCollection modelData, Branch branch, bool ignoreLargeValues = true)
        {
            _branch = branch;
            IModelObject itemA = modelData[branch].WeltaTroFacade.GetModelObject(_mergeEntry.Guid);
            return ComputeTaggedValueDiffVmList(itemA, _mergeEntry.Elements[Branch.Base], _mergeEntry, ignoreLargeValues);
        }

        /// <summary>
        /// Works like GetChangedTaggedValues but over reflected properties. The property list comes
        /// from the branch element's type, or from the base element's type when the branch element
        /// is absent.
        /// </summary>
        public List<PropertyDiffVm> GetChangedProperties(ModelDataCollection modelData, Branch branch, bool withColoredDiff = true, bool ignoreLargeValue = true)
        {
            _branch = branch;
            IModelObject itemA = modelData[branch].WeltaTroFacade.GetModelObject(_mergeEntry.Guid);
            return ComputePropertyDiffVmList(itemA, _mergeEntry.Elements[Branch.Base], _mergeEntry, withColoredDiff, ignoreLargeValue);
        }

        private IDictionary<PropertyIdentifier, IPropertyMergeEntry> PropMergeDecisions
        {
            get { return _mergeEntry.PropertyMergeEntries; }
        }

        /// <summary>
        /// PropertyInfo objects come from interfaces, so one PropertyInfo can be read on both
        /// elements. If the other element does not implement that interface, the read throws, and
        /// ReadPropertyValue turns the failure into an empty value.
        /// </summary>
        private List<PropertyDiffVm> ComputePropertyDiffVmList(IModelObject elementA, IModelObject elementB, MergeEntry merge, bool withColoredDiff, bool ignoreLargeValues)
        {
            var propertyDiffs = new List<PropertyDiffVm>();

            var theModelObject = elementA ?? elementB;
            if (theModelObject == null)
            {
                return propertyDiffs;
            }

            var theType = theModelObject.GetType();
            var propertiesList = _classToPropsCache.GetOrAdd(theType, type =>
            {
                var resultList = new List<PropertyInfo>();
                var interfaces = type.GetInterfaces().ToHashSet();

                foreach (var inter in interfaces)
                {
                    var filteredProperties = inter.GetProperties()
                        .Where(p => !ExcludedProperties.Contains(p.Name));

                    resultList.AddRange(filteredProperties);
                }

                return resultList;
            });

            foreach (var propertyInfo in propertiesList)
            {
                // The identifier must match the keys of PropertyMergeEntries. When metadata is
                // found for the declaring interface, it uses the bag name and namespace; otherwise
                // it uses the plain name with a null namespace.
                var id = new PropertyIdentifier(propertyInfo.Name, "", "");
                var valueDefinition = ModelTypeDefinitions.Uml.GetPropertyDefinition(propertyInfo.DeclaringType.Name, propertyInfo.Name, false);
                if (valueDefinition != null)
                {
                    id = id.WithPropertyName(valueDefinition.BagName);
                    id = id.WithPropertyNamespace(valueDefinition.Namespace);
                }
                else
                {
                    id = id.WithPropertyName(propertyInfo.Name);
                    id = id.WithPropertyNamespace(null);
                }
                var pdVm = ComputePropertyDiffVmSingle(id, propertyInfo.Name, propertyInfo, elementA, elementB, withColoredDiff, ignoreLargeValues);
                if (pdVm != null)
                {
                    propertyDiffs.Add(pdVm);
                    // For properties, the display name is recorded, not the identifier.
                    if (HasConflictingMergeDecisionsWith(pdVm, merge))
                    {
                        _idsToShowMergeHandFor.Add(pdVm.Name);
                    }
                }
            }

            // false sorts before true, and the result is then reversed. The final order is Name,
            // QualifiedName, UmlType, Stereotype, Stereotypes, Documentation, Author, Alias,
            // Version, Visibility, then all other properties in reverse discovery order, then
            // Owner, and Guid last.
            var enumerable = propertyDiffs
                .OrderBy(prop => prop.Name == "Name")
                .ThenBy(prop => prop.Name == "QualifiedName")
                .ThenBy(prop => prop.Name == "UmlType")
                .ThenBy(prop => prop.Name == "Stereotype")
                .ThenBy(prop => prop.Name == "Stereotypes")
                .ThenBy(prop => prop.Name == "Documentation")
                .ThenBy(prop => prop.Name == "Author")
                .ThenBy(prop => prop.Name == "Alias")
                .ThenBy(prop => prop.Name == "Version")
                .ThenBy(prop => prop.Name == "Visibility")
                .ThenBy(prop => prop.Name != "Guid")
                .ThenBy(prop => prop.Name != "Owner")
                .Reverse();

            return enumerable.ToList();
        }

        /// <summary>
        /// A missing object reads as empty and not set.
        /// </summary>
        private static Tuple<string, bool> GetReadablePropertyValue(PropertyInfo propertyInfo, IModelObject obj)
        {
            return obj == null ? Tuple.Create("", false) : ReadPropertyValue(propertyInfo, obj);
        }

        /// <summary>
        /// Returns the display text and a flag that is true when there is something to show. Any
        /// exception from the getter yields ("", false).
        /// </summary>
        private static Tuple<string, bool> ReadPropertyValue(PropertyInfo propertyInfo, IModelObject obj)
        {
            if (propertyInfo == null)
            {
                return Tuple.Create("", false);
            }
            try
            {
                var value = propertyInfo.GetValue(obj, null);
                string result;
                bool canShowHyperlink;
                if (value != null)
                {
                    // Case order matters here. A string is also IEnumerable, so the string case
                    // must come first, and IEnumerable<string> must come before the general
                    // IEnumerable case.
                    switch (value)
                    {
                        case string valueAsString:
                            result = valueAsString;
                            canShowHyperlink = !string.IsNullOrEmpty(valueAsString);
                            break;
                        case IEnumerable<string> valueAsIEnumerableString:
                            var stringList = valueAsIEnumerableString.ToList();
                            canShowHyperlink = stringList.Count > 0;
                            result = string.Join("\n", stringList);
                            break;
                        case IEnumerable iEnumerable:
                            // Items that are not named elements are dropped. The rest are sorted
                            // by Name and then Id, so a different order of the same items on the
                            // two sides gives the same text.
                            var myList = iEnumerable.OfType<IMyNamedElement>().ToList();
                            canShowHyperlink = myList.Count > 0;
                            result = string.Join(",\n", myList.OrderBy(x => x.Name).ThenBy(x => x.Identifier.Id).Select(GetReadableElementName));
                            break;
                        case IMyNamedElement myNamedElement:
                            {
                                canShowHyperlink = true;
                                result = MyUmlUtils.GetReadableName(myNamedElement, false, value is not IMyStereotype).Name;
                                break;
                            }
                        case bool valueAsBool:
                            // Gives "true" or "false". The flag equals the value, so false counts
                            // as not set.
                            result = valueAsBool.ToInvariantString().ToLower();
                            canShowHyperlink = valueAsBool;
                            break;
                        default:
                            result = value.ToInvariantString();
                            canShowHyperlink = !string.IsNullOrEmpty(result);
                            break;
                    }
                }
                else
                {
                    result = "";
                    canShowHyperlink = false;
                }
                return Tuple.Create(result, canShowHyperlink);
            }
            catch (Exception)
            {
                return Tuple.Create("", false);
            }
        }

        /// <summary>
        /// A connector end is shown as the element it connects to, when that element is named;
        /// otherwise the end itself is shown.
        /// </summary>
        private static string GetReadableElementName(IMyNamedElement element)
        {
            if (element is IMyConnectorEnd connectorEnd
                && ((IConnectionEnd)connectorEnd).ConnectedElement is IMyNamedElement connectedElement)
            {
                element = connectedElement;
            }
            return MyUmlUtils.GetReadableName(element, false, element is not IMyStereotype).Name;
        }

        /// <summary>
        /// Tag names from both sides are merged and sorted alphabetically. Within each name,
        /// entries are paired by Id, with a as the base entry and b as the current one. For
        /// example, if the base has "Status" = "Draft" and the current element has the same id with
        /// "Final", the result is Modified, with Value "Final", BaseValue "Draft" and IsSet true.
        /// </summary>
        private List<TaggedValueDiffVm> ComputeTaggedValueDiffVmList(IModelObject itemA, IModelObject itemB, MergeEntry mergeEntry, bool ignoreLargeValues)
        {
            List<ITaggedValue> allTv1;

            // With no current UML element, every base tagged value is reported as Removed.
            if (itemA == null)
            {
                allTv1 = new List<ITaggedValue>();
            }
            else if (itemA is IMyUmlElement me)
            {
                allTv1 = me.OwnedTaggedValues.ToList();
            }
            else
            {
                allTv1 = new List<ITaggedValue>();
            }

            var allTv2 = new List<ITaggedValue>();
            if (itemB is IMyUmlElement me2)
            {
                allTv2 = me2.OwnedTaggedValues.ToList();
            }
            var allTags = new HashSet<string>(allTv2.Select(x => x.Name));
            allTags.UnionWith(allTv1.Select(x => x.Name));

            var allTagNames = allTags.OrderBy(tvName => tvName);
            return allTagNames.SelectMany(name =>
            {
                var c1 = allTv1.Where(tv => tv.Name == name).ToList();
                var c2 = allTv2.Where(tv => tv.Name == name).ToList();

                var idList = new List<Tuple<ITaggedValue, ITaggedValue>>();
                // Base ids come first, and Distinct keeps the first occurrence of each id. If a
                // list holds duplicate ids, FirstOrDefault pairs only the first entry.
                var allIds = c2.Select(tv => tv.Id).Concat(c1.Select(tv => tv.Id)).Distinct();
                foreach (var id in allIds)
                {
                    idList.Add(Tuple.Create(c2.FirstOrDefault(item => item.Id == id), c1.FirstOrDefault(item => item.Id == id)));
                }

                var listDiffs = new List<TaggedValueDiffVm>();

                foreach (var (a, b) in idList)
                {
                    var state = DiffState.Unchanged;
                    // The state is Removed when only the base has the entry and Added when only
                    // the current side has it. When both have it, the state is Modified if Value
                    // or Documentation differs.
                    if (a != null && b == null)
                    {
                        state = DiffState.Removed;
                    }
                    else if (a == null && b != null)
                    {
                        state = DiffState.Added;
                    }
                    else if (a == null)
                    {
                        state = DiffState.Changed;
                    }
                    else if (a.Value != b.Value)
                    {
                        state = DiffState.Modified;
                    }
                    else if (a.Documentation != b.Documentation)
                    {
                        state = DiffState.Modified;
                    }

                    // The current side's id is preferred; the base id is used only when the
                    // current entry is absent.
                    var id = b?.Id ?? (a?.Id ?? string.Empty);
                    // IsSet looks only at the current value, so a tag removed from the current
                    // side is never set.
                    var isSet = b != null && !string.IsNullOrEmpty(b.Value);
                    PropertyIdentifier propertyId = PropertyIdentifier.FromTaggedValue(name, id);
                    var pdVm = new TaggedValueDiffVm
                    {
                        Name = name,
                        Id = propertyId,
                        IdString = id,
                        CanonicalId = propertyId.CanonicalId,
                        Value = b != null ? b.Value : "",
                        TvNotes = b != null ? b.Documentation : "",
                        BaseValue = a != null ? a.Value : "",
                        TvBaseNotes = a != null ? a.Documentation : "",
                        DiffState = state,
                        IsSet = isSet,
                    };
                    // Unlike properties, tagged values record their id string rather than their
                    // name.
                    if (HasConflictingMergeDecisionsWith(pdVm, mergeEntry))
                    {
                        _idsToShowMergeHandFor.Add(id);
                    }

                    if (PropertiesUtil.IsPropertyWithHtmlPreview(pdVm.CanonicalId))
                    {
                        pdVm.HtmlPreviewValue = string.IsNullOrEmpty(pdVm.Value) ? string.Empty : PropertiesUtil.EaText2Html(pdVm.Value);
                    }

                    // Values that look base64 encoded are converted from RTF to HTML; any other
                    // value is kept as it is. For Left or Right, the preview is a colored diff of
                    // base against current. For other branches it is the current value, or the
                    // expander text when it exceeds 11000 characters and large values are ignored.
                    if (PropertiesUtil.IsPropertyWithRtfData(pdVm.CanonicalId))
                    {
                        try
                        {
                            var rtfValue = StringUtils.IsBase64Encoded(pdVm.Value) ? PropertiesUtil.GetRtfAsHtml(_logger, pdVm.Value) : pdVm.Value;
                            var rtfBaseValue = StringUtils.IsBase64Encoded(pdVm.BaseValue) ? PropertiesUtil.GetRtfAsHtml(_logger, pdVm.BaseValue) : pdVm.BaseValue;
                            // Both values are replaced only after both conversions succeed. If
                            // GetColoredDiff then throws, the replaced values stay, and the
                            // preview keeps whatever it held before.
                            pdVm.Value = rtfValue;
                            pdVm.BaseValue = rtfBaseValue;
                            pdVm.HtmlPreviewValue = (_branch == Branch.Left || _branch == Branch.Right)
                                ? PropertiesUtil.GetColoredDiff(rtfBaseValue, rtfValue, ignoreLargeValues, false)
                                : (ignoreLargeValues && (rtfValue.Length > 11000)) ? PropertiesUtil.LargeValueExpander : rtfValue;
                        }
                        catch (Exception ex)
                        {
                            _logger.LogWarning(ex, ex.Message);
                        }
                    }

                    listDiffs.Add(pdVm);
                }
                return listDiffs;
            }).ToList();
        }

        /// <summary>
        /// Returns the highlight class for the decision's state in _branch, or "" when the property
        /// has no merge decision.
        /// </summary>
        private string GetPropertyClassName(PropertyIdentifier id)
        {
            if (id is null || !PropMergeDecisions.ContainsKey(id))
            {
                return "";
            }
            return AlraNex.Backend.DataContracts.Utils.HighlightHelper.GetDiffStateClass(PropMergeDecisions[id].DiffState[_branch]);
        }

        /// <summary>
        /// Without a merge decision, the element's own state is used only when DiffHelper counts it
        /// as existential; otherwise the result is None.
        /// </summary>
        private DiffState GetDiffState(PropertyIdentifier id)
        {
            if (id is null || !PropMergeDecisions.ContainsKey(id))
            {
                var elementState = GetElementDiffState();
                return DiffHelper.IsExistentialDiffState(elementState) ? elementState : DiffState.None;
            }
            return PropMergeDecisions[id].DiffState[_branch];
        }

        private PropertyDiffVm ComputePropertyDiffVmSingle(PropertyIdentifier id,
            string propName, PropertyInfo prop,
            IModelObject itemA, IModelObject elementB,
            bool withColoredDiff, bool ignoreLargeValues)
        {
            var currentVal = GetReadablePropertyValue(prop, itemA);

            // With no base element there is nothing to compare, so BaseValue stays unset.
            if (elementB == null)
            {
                return NewPropertyWithSimpleDiffVm(id, propName, currentVal, withColoredDiff, ignoreLargeValues);
            }

            var baseVal = GetReadablePropertyValue(prop, elementB);

            // compute the diff vm
            return NewPropertyWithBaseForDiffVm(id, propName, currentVal, baseVal, withColoredDiff, ignoreLargeValues);
        }

        /// <summary>
        /// The preview is a colored diff against an empty base, so the whole current value shows as
        /// new. Value keeps the raw text, and only the preview is converted to HTML.
        /// </summary>
        private PropertyDiffVm NewPropertyWithSimpleDiffVm(PropertyIdentifier id, string propName, Tuple<string, bool> currentVal, bool withColoredDiff, bool ignoreLargeValues)
        {
            var currentValue = string.IsNullOrEmpty(currentVal.Item1) ? "" : PropertiesUtil.EaText2Html(currentVal.Item1);
            string previewValue;
            if (withColoredDiff)
            {
                previewValue = PropertiesUtil.GetColoredDiff("", currentValue, ignoreLargeValues, false);
            }
            else
            {
                previewValue = ignoreLargeValues && currentValue.Length > 11000 ? PropertiesUtil.LargeValueExpander : currentValue;
            }

            return new PropertyDiffVm
            {
                Name = propName,
                Value = string.IsNullOrEmpty(currentVal.Item1) ? "" : currentVal.Item1,
                HtmlPreviewValue = previewValue,
                DiffState = GetDiffState(id),
                Id = id,
                IsSet = currentVal.Item2,
            };
        }

        private PropertyDiffVm NewPropertyWithBaseForDiffVm(PropertyIdentifier id,
            string propName,
            Tuple<string, bool> currentVal,
            Tuple<string, bool> baseVal,
            bool withColoredDiff,
            bool ignoreLargeValues)
        {
            var state = GetDiffState(id);
            var className = GetPropertyClassName(id);
            // The raw strings are compared before any HTML conversion. For example, with no
            // decision, a base of "A" and a current "B", the state becomes Modified. A decision in
            // any state other than Unchanged is left as it is.
            if ((className == "" || className == AlraNex.Backend.DataContracts.Utils.HighlightHelper.GetDiffStateClass(DiffState.Unchanged))
                && currentVal.Item1 != baseVal.Item1)
            {
                state = DiffState.Modified;
            }

            var baseValue = string.IsNullOrEmpty(baseVal.Item1) ? "" : baseVal.Item1;
            var currentValue = string.IsNullOrEmpty(currentVal.Item1) ? "" : PropertiesUtil.EaText2Html(currentVal.Item1);
            string previewValue;
            if (withColoredDiff)
            {
                // The base is converted to HTML here only, so that both sides of the colored diff
                // are HTML; BaseValue keeps the raw text.
                previewValue = PropertiesUtil.GetColoredDiff(PropertiesUtil.EaText2Html(baseValue), currentValue, ignoreLargeValues, false);
            }
            else
            {
                previewValue = ignoreLargeValues && currentValue.Length > 11000 ? PropertiesUtil.LargeValueExpander : currentValue;
            }

            return new PropertyDiffVm
            {
                Name = propName,
                Value = string.IsNullOrEmpty(currentVal.Item1) ? "" : currentVal.Item1,
                BaseValue = baseValue,
                HtmlPreviewValue = previewValue,
                DiffState = state,
                Id = id,
                IsSet = currentVal.Item2 || baseVal.Item2,
            };
        }

        /// <summary>
        /// The decision is found by calling Equals on each key rather than by a dictionary lookup.
        /// A conflict is reported only when the merge says so and at least one of the two values is
        /// non-empty.
        /// </summary>
        private static bool HasConflictingMergeDecisionsWith(IPropertyVm pdVm, MergeEntry merge)
        {
            var propertyMergeInfo = merge.PropertyMergeEntries
                .Where(item => item.Key.Equals(pdVm.Id))
                .Select(item => item.Value)
                .FirstOrDefault();

            return propertyMergeInfo != null && (merge.HasConflictingMergeDecisionsWith(propertyMergeInfo)
                && (!string.IsNullOrEmpty(pdVm.Value) || !string.IsNullOrEmpty(pdVm.BaseValue)));
        }

        /// <summary>
        /// Mine is mapped to Right when the global merge info is Dependency, and to Left otherwise;
        /// every other branch is returned unchanged.
        /// </summary>
        private Branch ConsiderWorkingBranchAsMine()
        {
            if (_branch == Branch.Mine)
            {
                return _mergeEntry.GetGlobalMergeInfo() == MergeState.Dependency ? Branch.Right : Branch.Left;
            }
            else
            {
                return _branch;
            }
        }

        /// <summary>
        /// Reads the whole element's diff state for the branch chosen by
        /// ConsiderWorkingBranchAsMine.
        /// </summary>
        private DiffState GetElementDiffState()
        {
            var branchForState = ConsiderWorkingBranchAsMine();
            return _mergeEntry.DiffState[branchForState];
        }
    }
}
