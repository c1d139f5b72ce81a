using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using AlraNex.DiffAndMerge.Implementation.Utils;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.Model.Tools.Logger;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.WeltaTro.Facade;

namespace AlraNex.Backend.Implementation.ViewModels;

/// <summary>
/// View model for one merge entry shown in one branch tree; serialized for the UI, so only
/// DataMember members reach the client and getters run on every serialization.
/// </summary>
[DataContract]
public sealed class TreeItemVm
{
    [DataMember(Name = "children")]
    public List<TreeItemVm> Children;

    [DataMember(Name = "expand")]
    public bool Expand;

    /// <summary>
    /// The tree this item is displayed in; fixed at construction. EffectiveBranch may differ from
    /// it for the merge result tree.
    /// </summary>
    private readonly Branch treeBranch;

    [IgnoreDataMember]
    private Branch OtherBranch
    {
        // A maps to B and B to A; any other effective branch (O) maps to MergeResult.
        // EffectiveBranch never returns MergeResult, so in the merge tree the result is the branch
        // not chosen by the global merge decision.
        get
        {
            if (EffectiveBranch == Branch.A)
            {
                return Branch.B;
            }
            else if (EffectiveBranch == Branch.B)
            {
                return Branch.A;
            }

            return Branch.Merged;
        }
    }

    [IgnoreDataMember]
    private IWeltaTroFacade Factory => modelData[treeBranch].WeltaTroFacade;

    [IgnoreDataMember]
    private Branch EffectiveBranch
    {
        // The merge result tree shows data of the branch the global merge decision picks: B only
        // when it is UseB, otherwise A, so every other merge state falls back to A.
        get
        {
            if (treeBranch == Branch.Merged)
            {
                if (MergeEntryExtensions.GetGlobalMergeInfo(MergeEntryVm.MergeEntry) == MergeState.UseB)
                {
                    return Branch.B;
                }

                return Branch.A;
            }

            return treeBranch;
        }
    }

    private ulong activity;

    private readonly ModelDataCollection modelData;

    private string ElementGuid
    {
        get
        {
            return elementGuid;
        }

        set
        {
            elementGuid = value;
        }
    }

    private string elementGuid;

    /// <summary>
    /// Order matters only for enumeration in ExtraClasses; all four trees are compared there.
    /// </summary>
    private static readonly Branch[] allBranches = [ Branch.Base, Branch.A, Branch.B, Branch.Merged ];

    /// <summary>
    /// Path produced for an element missing from a branch; used to drop branches where the element
    /// does not exist before counting distinct positions.
    /// </summary>
    private static readonly string emptyGuidPath = PathHelper.GetGuidPath(null, null);

    /// <summary>
    /// Names of derived, owner-relative or collection-of-children members that are left out of the
    /// property diff list; matched by name on every interface, so a property with the same name on
    /// any interface is skipped too.
    /// </summary>
    private static readonly HashSet<string> ignoredPropertyNames = [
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
        "OwnedTaggedValues"
    ];

    private readonly ILogger itemLogger = LogManager.CreateLogger<TreeItemVm>();

    private FilterQueryManager filterQueryManager;

    [IgnoreDataMember]
    private IMyNamedElement DisplayedElement
    {
        // The merge tree prefers the element actually present in the merge result model; if
        // absent, it falls back like the other trees.
        get
        {
            if (treeBranch == Branch.Merged)
            {
                if (modelData[treeBranch].WeltaTroFacade.GetModelObject(MergeEntryVm.MergeEntry.Guid) is IMyNamedElement namedElement)
                {
                    return namedElement;
                }
            }

            // we're looking for the first non-null element in A, B or O
            var element = MergeEntryVm.MergeEntry.Elements[EffectiveBranch] ?? MergeEntryVm.MergeEntry.Elements[OtherBranch] ?? MergeEntryVm.MergeEntry.Elements[Branch.Base] ?? MergeEntryVm.MergeEntry.Elements[Branch.A] ?? MergeEntryVm.MergeEntry.Elements[Branch.B];

            return element as IMyNamedElement;
        }
    }

    [DataMember]
    public string Stereotype
    {
        get
        {
            // Empty string rather than null so StereotypeDisplayValue can test it with
            // IsNullOrWhiteSpace.
            if (DisplayedElement == null ||
                DisplayedElement.Stereotype == null)
            {
                return "";
            }

            return DisplayedElement.Stereotype.Name;
        }
    }

    [DataMember]
    public bool HasMultipleStereotypes
    {
        get
        {
            return DisplayedElement != null &&
                   DisplayedElement.Stereotypes != null &&
                   DisplayedElement.Stereotypes.Count() > 1;
        }
    }

    [DataMember]
    public string UmlType
    {
        get
        {
            // Diagrams report their diagram kind, e.g. DiagramType "Class" gives "ClassDiagram",
            // instead of the generic UML type.
            if (DisplayedElement is IMyDiagram myDiagram)
            {
                return myDiagram.DiagramType + "Diagram";
            }

            return (DisplayedElement?.UmlType ?? AllUmlTypes.Unknown).ToString();
        }
    }

    [DataMember(Name = "lazy")]
    public bool Lazy
    {
        get
        {
            return lazy;
        }

        private set
        {
            lazy = value;
        }
    }

    private bool lazy;

    [IgnoreDataMember]
    internal IMyNamedElement ModelElement
    {
        get
        {
            // Looked up in this tree's own model only, so it is null when the element does not
            // exist in treeBranch; IsAtOwnPosition and Title rely on that.
            return Factory.GetModelObject(MergeEntryVm.MergeEntry.Guid) as IMyNamedElement;
        }
    }

    [DataMember(Name = "key")]
    public string Key
    {
        get
        {
            return MergeEntryVm.MergeEntry.Guid;
        }
    }

    [JsonConverter(typeof(StringEnumConverter))]
    [DataMember]
    public DiffState DiffState
    {
        get
        {
            return MergeEntryVm.MergeEntry.DiffState[EffectiveBranch];
        }
    }

    public Branch EffectiveMergeDecision
    {
        get
        {
            // UseBase means the user set no override, so the computed merged branch applies.
            if (MergeEntryVm.MergeEntry.UserOverride != MergeState.UseBase)
            {
                return MergeEntryVm.MergeEntry.UserOverride.CorrespondingBranch();
            }

            return MergeEntryVm.MergeEntry.MergedBranch;
        }
    }

    [IgnoreDataMember]
    private IDictionary<PropertyIdentifier, IPropertyMergeEntry> PropertyMergeEntries
    {
        get
        {
            return MergeEntryVm.MergeEntry.PropertyMergeEntries;
        }
    }

    [DataMember]
    public bool IsModified
    {
        get
        {
            return MergeEntryVm.MergeEntry.IsBranchModified(EffectiveBranch);
        }
    }

    [DataMember]
    public bool IsIconHorizontallyFlipped
    {
        get
        {
            return IconUtils.IsHorizontallyFlipped(GetIconName());
        }
    }

    [DataMember]
    public string TreeType
    {
        get
        {
            switch (treeBranch)
            {
                case Branch.A:
                {
                    return "A";
                }

                case Branch.B:
                {
                    return "B";
                }

                case Branch.Merged:
                {
                    return "M";
                }

                default:
                {
                    return string.Empty;
                }
            }
        }
    }

    private bool IsMergeButtonVisibleFor(Branch branch)
    {
        // A copy shown outside its own position in this tree never offers a merge button.
        if (!IsAtOwnPosition)
        {
            return false;
        }

        return MergeHelper.IsMergeButtonVisible(MergeEntryVm.MergeEntry, branch);
    }

    [DataMember]
    public bool IsMergeButtonVisible
    {
        get
        {
            return IsMergeButtonVisibleFor(treeBranch);
        }
    }

    [DataMember(Name = "EAType")]
    [JsonConverter(typeof(StringEnumConverter))]
    public AllEaTypes EaType
    {
        get
        {
            return EaTypeHelper.GetEaType(DisplayedElement);
        }
    }

    [IgnoreDataMember]
    private AllUmlTypes ElementUmlType
    {
        get
        {
            if (DisplayedElement == null)
            {
                return AllUmlTypes.Unknown;
            }

            return DisplayedElement.UmlType;
        }
    }

    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public MergeState UserRequestedMergeInfo
    {
        get
        {
            return MergeEntryVm.MergeEntry.UserOverride;
        }
    }

    [DataMember(Name = "icon")]
    public string Icon
    {
        get
        {
            var stereotype = DisplayedElement?.Stereotype;
            if (stereotype != null && IconUtils.HasIconForName(stereotype.Name))
            {
                return IconUtils.GetIconPath(stereotype.Name);
            }

            return IconUtils.GetIconPath(GetIconName());
        }
    }

    [DataMember]
    public bool IsDiagram
    {
        get
        {
            return EaType == AllEaTypes.Diagram;
        }
    }

    [DataMember]
    public bool Conflicted
    {
        get
        {
            return MergeEntryVm.MergeEntry.Conflicts.Any(conflict => conflict.Level >= Level.Normal);
        }
    }

    [DataMember(Name = "rawtooltip")]
    public string Tooltip
    {
        get
        {
            // Any non-Matching state is shown with the Matching bit cleared, so a combined flag
            // shows only its remaining flags.
            var diffState = MergeEntryVm.MergeEntry.DiffState[EffectiveBranch];
            if (diffState != DiffState.Unmodified)
            {
                return (diffState & ~DiffState.Unmodified).ToString();
            }

            if (!MergeEntryVm.MergeEntry.IsBranchModified(EffectiveBranch))
            {
                return "Unmodified";
            }

            return "Modified";
        }
    }

    [DataMember(Name = "extraClasses")]
    public string ExtraClasses
    {
        get
        {
            List<string> list = [ "ltc-" + MergeEntryVm.MergeEntry.Guid ];

            // GetGuidPath is evaluated for all four branches; more than one distinct non-empty
            // path means the element sits under different owners in different branches.
            var relevantBranches = allBranches.Select(GetGuidPath)
                .Where(str => str != TreeItemVm.emptyGuidPath)
                .Distinct();
            if (relevantBranches.Count() > 1)
            {
                list.Add("PositionChanged");
            }

            // Position takes precedence over the diff state; a Matching entry whose branch was
            // still modified is shown as Modified.
            if (!IsAtOwnPosition)
            {
                list.Add(HighlightHelper.GetDiffStateClass(DiffState.Moved));
            }
            else if (DiffState == DiffState.Unmodified && IsModified)
            {
                list.Add(HighlightHelper.GetDiffStateClass(DiffState.Modified));
            }
            else
            {
                list.Add(HighlightHelper.GetDiffStateClass(DiffState));
            }

            // The same conflicts as in Conflicted give the class.
            if (MergeEntryVm.MergeEntry.Conflicts.Any(conflict => conflict.Level >= Level.Normal))
            {
                list.Add("conflicted");
            }

            // User-modified is shown only when the override differs from the global decision and a
            // merge button shows in this tree or the opposite one.
            if (MergeEntryVm.MergeEntry.UserOverride != MergeState.UseBase &&
                MergeEntryVm.MergeEntry.MergeInfo != MergeEntryVm.MergeEntry.GetGlobalMergeInfo())
            {
                if (IsMergeButtonVisibleFor(treeBranch) || IsMergeButtonVisibleFor(treeBranch.Other()))
                {
                    list.Add("user-modified");
                }
            }

            var classes = string.Join(" ", list);

            return classes;
        }
    }

    [DataMember]
    public string TreePath
    {
        get
        {
            // Walks up through Parent to the root, then reverses, so the path is root-first, e.g.
            // "/g1/g2/g3" for root g1 and this item g3. Each access walks the whole chain.
            var list = MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries.OwnershipQueries.Traverse(this, item => item.Parent != null ? new[] { item.Parent } : new TreeItemVm[] { }, uint.MaxValue).Select(item => item.ElementGuid).Reverse();
            var treePath = "/" + string.Join("/", list);

            return treePath;
        }
    }

    [DataMember(Name = "activity")]
    public ulong Activity
    {
        get
        {
            return activity;
        }
    }

    /// <summary>
    /// Compares the element in this tree's model with the base (O) element; ids of entries needing
    /// a merge hand are added to the passed set, which is mutated.
    /// </summary>
    public List<TaggedValueDiffVm> GetTaggedValues(ILogger logger, HashSet<string> idsToShowMergeHandFor, bool ignoreLargeValues = true)
    {
        var element = Factory.GetModelObject(MergeEntryVm.MergeEntry.Guid) as IMyNamedElement;
        return GetTaggedValueDiffs(logger, element, MergeEntryVm.MergeEntry.Elements[Branch.Base] as IMyNamedElement, MergeEntryVm.MergeEntry, idsToShowMergeHandFor, ignoreLargeValues);
    }

    public List<PropertyDiffVm> GetChangedProperties(HashSet<string> idsToShowMergeHandFor, bool withColoredDiff = true, bool ignoreLargeValue = true)
    {
        var element = Factory.GetModelObject(MergeEntryVm.MergeEntry.Guid) as IMyNamedElement;
        return GetPropertyDiffs(element, MergeEntryVm.MergeEntry.Elements[Branch.Base] as IMyNamedElement, MergeEntryVm.MergeEntry, idsToShowMergeHandFor, withColoredDiff, ignoreLargeValue);
    }

    /// <summary>
    /// When the element is absent from this tree the base element is read in its place; with
    /// neither, the result is empty.
    /// </summary>
    private List<PropertyDiffVm> GetPropertyDiffs(IMyNamedElement element, IMyNamedElement baseElement, MergeEntry mergeEntry, HashSet<string> idsToShowMergeHandFor, bool withColoredDiff, bool ignoreLargeValue)
    {
        var list = new List<PropertyDiffVm>();
        var namedElement = element ?? baseElement;
        if (namedElement == null)
        {
            return list;
        }

        var type = namedElement.GetType();

        // Reflection results are cached per concrete type and shared across all instances and
        // threads; only interface properties are used, so public members that belong to no
        // interface are not listed.
        var properties = propertyCache.GetOrAdd(type,
            elementType =>
            {
                var interfaceProperties = new List<PropertyInfo>();
                var hashSet = elementType.GetInterfaces().ToHashSet();
                foreach (var interfaceType in hashSet)
                {
                    var props = interfaceType.GetProperties().Where(prop => !ignoredPropertyNames.Contains(prop.Name));
                    interfaceProperties.AddRange(props);
                }

                return interfaceProperties;
            });
        foreach (var property in properties)
        {
            var propertyIdentifier = new PropertyIdentifier(property.Name, "", "");
            // Known UML properties are keyed by their bag name and namespace so the identifier
            // matches the keys in PropertyMergeEntries; unknown ones keep the CLR name and a null
            // namespace.
            var propertyDefinition = MyUmlDefinition.GetPropertyDefinition(property.DeclaringType.Name, property.Name, false);
            if (propertyDefinition != null)
            {
                propertyIdentifier = propertyIdentifier.WithPropertyName(propertyDefinition.BagName);
                propertyIdentifier = propertyIdentifier.WithPropertyNamespace(propertyDefinition.Namespace);
            }
            else
            {
                propertyIdentifier = propertyIdentifier.WithPropertyName(property.Name);
                propertyIdentifier = propertyIdentifier.WithPropertyNamespace(null);
            }

            var propertyDiffVm = CreatePropertyDiff(propertyIdentifier, property.Name, property, element, baseElement, withColoredDiff, ignoreLargeValue);
            if (propertyDiffVm != null)
            {
                list.Add(propertyDiffVm);
                if (PropertyHasDiff(propertyDiffVm, mergeEntry))
                {
                    idsToShowMergeHandFor.Add(propertyDiffVm.Name);
                }
            }
        }

        // Each ThenBy sorts false before true, and Reverse then puts true first, so the final
        // order is Owner, Guid, then Name, QualifiedName, UmlType and so on up to Visibility in
        // that listed order, then the rest. Owner and Guid use != and so come out ahead of the
        // named ones.
        return list.OrderBy(diff => diff.Name == "Name")
            .ThenBy(diff => diff.Name == "QualifiedName")
            .ThenBy(diff => diff.Name == "UmlType")
            .ThenBy(diff => diff.Name == "Stereotype")
            .ThenBy(diff => diff.Name == "Stereotypes")
            .ThenBy(diff => diff.Name == "Documentation")
            .ThenBy(diff => diff.Name == "Author")
            .ThenBy(diff => diff.Name == "Alias")
            .ThenBy(diff => diff.Name == "Version")
            .ThenBy(diff => diff.Name == "Visibility")
            .ThenBy(diff => diff.Name != "Guid")
            .ThenBy(diff => diff.Name != "Owner")
            .Reverse()
            .ToList();
    }

    private static bool PropertyHasDiff(IPropertyVm propertyVm, MergeEntry mergeEntry)
    {
        // Linear scan with Equals because the identifier may not match the dictionary's key
        // comparer.
        var propertyMergeEntry = mergeEntry.PropertyMergeEntries.Where(entry => entry.Key.Equals(propertyVm.Id))
            .Select(entry => entry.Value)
            .FirstOrDefault();

        if (propertyMergeEntry != null)
        {
            // A conflicting decision counts only if either side has a non-empty value, so
            // unset-on-both properties get no merge hand.
            return mergeEntry.HasConflictingMergeDecisionsWith(propertyMergeEntry) && (!string.IsNullOrEmpty(propertyVm.Value) || !string.IsNullOrEmpty(propertyVm.BaseValue));
        }

        return false;
    }

    private List<TaggedValueDiffVm> GetTaggedValueDiffs(ILogger logger, IMyNamedElement element, IMyNamedElement baseElement, MergeEntry mergeEntry, HashSet<string> idsToShowMergeHandFor, bool ignoreLargeValues)
    {
        List<ITaggedValue> taggedValues;
        if (element != null)
        {
            taggedValues = element.OwnedTaggedValues.ToList();
        }
        else
        {
            taggedValues = [];
        }

        var baseTaggedValues = new List<ITaggedValue>();
        if (baseElement != null)
        {
            baseTaggedValues = baseElement.OwnedTaggedValues.ToList();
        }

        // Union of names from both sides, sorted, so every tagged value name present in either
        // version is listed once.
        var taggedValueNames = new HashSet<string>(baseTaggedValues.Select(tv => tv.Name));
        taggedValueNames.UnionWith(taggedValues.Select(tv => tv.Name));

        var taggedValueDiffs = taggedValueNames.OrderBy(name => name)
            .SelectMany(name =>
            {
                var namedTaggedValues = taggedValues.Where(tv => tv.Name == name).ToList();
                var namedBaseTaggedValues = baseTaggedValues.Where(tv => tv.Name == name).ToList();
                var taggedValuePairs = new List<Tuple<ITaggedValue, ITaggedValue>>();
                // Several tagged values may share a name; they are paired by Id, base first, so
                // each Id gives one row with base (Item1) and current (Item2), either of which may
                // be null.
                var taggedValueIds = namedBaseTaggedValues.Select(tv => tv.Id).Concat(namedTaggedValues.Select(tv => tv.Id)).Distinct();
                foreach (var pairedId in taggedValueIds)
                {
                    taggedValuePairs.Add(Tuple.Create(namedBaseTaggedValues.FirstOrDefault(tv => tv.Id == pairedId), namedTaggedValues.FirstOrDefault(tv => tv.Id == pairedId)));
                }

                List<TaggedValueDiffVm> nameDiffs = [];
                foreach (var taggedValuePair in taggedValuePairs)
                {
                    var diffState = DiffState.Unmodified;
                    // Present only in base is reported as AddedB and present only in current as
                    // AddedA. Both null cannot happen here since each Id came from one side; that
                    // branch yields Position.
                    if (taggedValuePair.Item1 != null && taggedValuePair.Item2 == null)
                    {
                        diffState = DiffState.Removed;
                    }
                    else if (taggedValuePair.Item1 == null && taggedValuePair.Item2 != null)
                    {
                        diffState = DiffState.New;
                    }
                    else if (taggedValuePair.Item1 == null)
                    {
                        diffState = DiffState.Moved;
                    }
                    else if (taggedValuePair.Item1.Value != taggedValuePair.Item2.Value)
                    {
                        diffState = DiffState.Modified;
                    }
                    else if (taggedValuePair.Item1.Documentation != taggedValuePair.Item2.Documentation)
                    {
                        diffState = DiffState.Modified;
                    }

                    // Current side's Id wins; the base Id is used when the value is gone from the
                    // current element.
                    var taggedValueId = (taggedValuePair.Item2 != null ? taggedValuePair.Item2.Id : (taggedValuePair.Item1 != null ? taggedValuePair.Item1.Id : string.Empty));
                    var isSet = taggedValuePair.Item2 != null && !string.IsNullOrEmpty(taggedValuePair.Item2.Value);
                    var propertyIdentifier = PropertyIdentifier.FromTaggedValue(name, taggedValueId);
                    var taggedValueDiffVm = new TaggedValueDiffVm
                    {
                        Name = name,
                        Id = propertyIdentifier,
                        IdString = taggedValueId,
                        CanonicalId = propertyIdentifier.CanonicalId,
                        Value = taggedValuePair.Item2 != null ? taggedValuePair.Item2.Value : "",
                        TvNotes = taggedValuePair.Item2 != null ? taggedValuePair.Item2.Documentation : "",
                        BaseValue = taggedValuePair.Item1 != null ? taggedValuePair.Item1.Value : "",
                        TvBaseNotes = taggedValuePair.Item1 != null ? taggedValuePair.Item1.Documentation : "",
                        Color = HighlightHelper.GetDiffStateClass(diffState),
                        DiffState = diffState.ToString(),
                        IsSet = isSet
                    };

                    if (PropertyHasDiff(taggedValueDiffVm, mergeEntry))
                    {
                        idsToShowMergeHandFor.Add(taggedValueId);
                    }

                    if (PropertiesUtil.IsPropertyWithHtmlPreview(taggedValueDiffVm.CanonicalId))
                    {
                        taggedValueDiffVm.HtmlPreviewValue = string.IsNullOrEmpty(taggedValueDiffVm.Value) ? string.Empty : PropertiesUtil.EaText2Html(taggedValueDiffVm.Value);
                    }

                    if (PropertiesUtil.IsPropertyWithRtfData(taggedValueDiffVm.CanonicalId))
                    {
                        try
                        {
                            // Only base64 content is converted from RTF to HTML; other text passes
                            // through unchanged. A failing conversion is logged and leaves the
                            // values as they were, keeping the row.
                            var value = StringUtils.IsBase64Encoded(taggedValueDiffVm.Value) ? PropertiesUtil.GetRtfAsHtml(logger, taggedValueDiffVm.Value) : taggedValueDiffVm.Value;
                            var baseValue = StringUtils.IsBase64Encoded(taggedValueDiffVm.BaseValue) ? PropertiesUtil.GetRtfAsHtml(logger, taggedValueDiffVm.BaseValue) : taggedValueDiffVm.BaseValue;
                            taggedValueDiffVm.Value = value;
                            taggedValueDiffVm.BaseValue = baseValue;
                            // A and B trees show a colored diff against base; other trees show the
                            // plain value, replaced by an expander when over 11000 characters and
                            // large values are ignored.
                            taggedValueDiffVm.HtmlPreviewValue = (treeBranch == Branch.A || treeBranch == Branch.B) ? PropertiesUtil.GetColoredDiff(baseValue, value, ignoreLargeValues, false) : ignoreLargeValues && value.Length > 11000 ? PropertiesUtil.LargeValueExpander : value;
                        }
                        catch (Exception e)
                        {
                            itemLogger.LogWarning(e, e.Message);
                        }
                    }

                    nameDiffs.Add(taggedValueDiffVm);
                }

                return nameDiffs;
            })
            .ToList();

        return taggedValueDiffs;
    }

    private static Tuple<string, bool> GetPropertyValue(PropertyInfo property, IMyNamedElement element)
    {
        Tuple<string, bool> result;
        if (element != null)
        {
            result = ReadPropertyValue(property, element);
        }
        else
        {
            result = Tuple.Create("", false);
        }

        return result;
    }

    private static Tuple<string, bool> ReadPropertyValue(PropertyInfo property, IMyNamedElement element)
    {
        if (property == null)
        {
            return Tuple.Create("", false);
        }

        string readableValue;
        bool isSet;
        // Any getter exception yields an empty, unset value, so one failing property does not stop
        // the list.
        try
        {
            var value = property.GetValue(element, null);
            if (value == null)
            {
                readableValue = "";
                isSet = false;
            }
            else if (value is string text)
            {
                readableValue = text;
                isSet = !string.IsNullOrEmpty(text);
            }
            else if (value is IEnumerable<string> strings)
            {
                // The bool tells whether the value is set: a non-empty string, a non-empty
                // collection, any element, or a true bool.
                var list = strings.ToList();
                isSet = list.Count > 0;
                readableValue = string.Join("\n", list);
            }
            else if (value is IEnumerable enumerable)
            {
                // Only named elements in a collection are listed, sorted by name then guid so the
                // text is stable between branches.
                var namedElements = enumerable.OfType<IMyNamedElement>().ToList();
                isSet = namedElements.Count > 0;
                readableValue = string.Join(",\n", from na in namedElements
                        orderby na.Name, na.Guid
                        select GetReadableElementName(na));
            }
            else if (value is IMyNamedElement namedElement)
            {
                isSet = true;
                readableValue = MyUmlUtils.GetReadableName(namedElement, false,
                        !(value is IMyStereotype)).Name;
            }
            else if (value is bool boolValue)
            {
                // Lower-cased so booleans read "true"/"false".
                readableValue = boolValue.ToInvariantString().ToLower();
                isSet = boolValue;
            }
            else
            {
                readableValue = value.ToInvariantString();
                isSet = !string.IsNullOrEmpty(readableValue);
            }
        }
        catch (Exception)
        {
            readableValue = "";
            isSet = false;
        }

        return Tuple.Create(readableValue, isSet);
    }

    private static string GetReadableElementName(IMyNamedElement element)
    {
        // Connector ends are shown by the element they connect to.
        if (element is IMyConnectorEnd connectorEnd && connectorEnd.ConnectedElement is IMyNamedElement connectedElement)
        {
            element = connectedElement;
        }

        // Stereotypes are rendered with a false third argument, all other elements with true.
        return MyUmlUtils.GetReadableName(element, false, !(element is IMyStereotype)).Name;
    }

    private static readonly ConcurrentDictionary<Type, List<PropertyInfo>> propertyCache = new();

    [IgnoreDataMember]
    public TreeItemVm Parent { get; set; }

    [IgnoreDataMember]
    public MergeEntryVm MergeEntryVm => mergeEntryVm;

    private readonly MergeEntryVm mergeEntryVm;

    /// <summary>
    /// Activity and Lazy are computed right away, so TreePath, and through it the whole Parent
    /// chain, must already be valid; Parent is set before they run.
    /// </summary>
    public TreeItemVm(FilterQueryManager filterQueryManager, ModelDataCollection modelData, MergeEntryVm mergeEntryVm, TreeItemVm parent, Branch branch, TreeFilterDataEntry treeWhitelist)
    {
        this.filterQueryManager = filterQueryManager;
        treeBranch = branch;
        ElementGuid = mergeEntryVm.MergeEntry.Guid;
        this.mergeEntryVm = mergeEntryVm;
        Parent = parent;
        this.modelData = modelData;
        activity = GetActivity(treeWhitelist);
        // Lazy means at least one child should be shown under this node, so the UI can load
        // children on expand.
        Lazy = GetChildPaths(treeWhitelist).Any();
    }

    private ulong GetActivity(TreeFilterDataEntry treeWhitelist)
    {
        // Elements without activity data report zero.
        if (treeWhitelist.ActivityData.TryGetValue(ElementGuid, out var tinyKeyValueList))
        {
            return tinyKeyValueList[treeBranch];
        }

        return 0uL;
    }

    private IEnumerable<string> GetChildPaths(TreeFilterDataEntry treeWhitelist)
    {
        if (treeBranch == Branch.A || treeBranch == Branch.B || treeBranch == Branch.Merged || treeBranch == Branch.Base)
        {
            var path = TreePath;
            foreach (var childEntryVm in MergeEntryVm.Children)
            {
                if (filterQueryManager.IsExcludedFromTrees(childEntryVm.MergeEntry, treeWhitelist))
                {
                    continue;
                }

                // A child is listed only if its path in some branch, or in the merge result for a
                // non-root item, equals this item's path plus its guid; a child matching in
                // several branches is yielded once per match, so use Any or Distinct.
                var childPath = path + "/" + childEntryVm.MergeEntry.Guid;
                foreach (var item in childEntryVm.Paths.Values)
                {
                    if (item == childPath)
                    {
                        yield return childPath;
                    }
                }

                // Root items never consult the merge result path.
                if (Parent == null || GetMergeResultPath(childEntryVm.MergeEntry.Guid) != childPath)
                {
                    continue;
                }

                yield return childPath;
            }
        }
    }

    private string GetGuidPath(Branch branch)
    {
        return PathHelper.GetGuidPath(modelData[branch].WeltaTroFacade.GetModelObject(ElementGuid) as IMyNamedElement, modelData[branch]);
    }

    private string GetMergeResultPath()
    {
        return GetMergeResultPath(ElementGuid);
    }

    private string GetMergeResultPath(string guid)
    {
        return PathHelper.GetGuidPath(modelData[Branch.Merged].WeltaTroFacade.GetModelObject(guid) as IMyNamedElement, modelData[Branch.Merged]);
    }

    [DataMember(Name = "title")]
    public string Title
    {
        get
        {
            // for pins and ports we want their type, instead of name shown. e.g. activity flow target pin type could be 'line'
            var type = DisplayedElement is IMyPin or IMyConnector or IMyActivityParameterNode or IMyProperty or IMyInstanceSpecification;

            var text = ChangedElementsVm.GetElementName(DisplayedElement, false, type).DisplayName;

            if (string.IsNullOrWhiteSpace(text))
            {
                text = MyUmlUtils.Unnamed;
            }

            if (ModelElement != null &&
                !IsAtOwnPosition)
            {
                if (treeBranch == Branch.Merged)
                {
                    text += " [n/a]";
                }
                else if (IsAtPositionIn(OtherBranch))
                {
                    text = text + " [moved here in " + OtherBranch + "]";
                }
                else if (IsAtPositionIn(Branch.Base))
                {
                    text = text + " [position in " + Branch.Base + "]";
                }
            }

            return text;
        }
    }

    [IgnoreDataMember]
    private bool IsAtOwnPosition
    {
        get
        {
            // An element missing from this tree's model counts as in place, so it is not flagged
            // as moved.
            if (ModelElement == null)
            {
                return true;
            }

            // A root item is in place if the element has no owner or is one of the filter roots of
            // this branch.
            if (Parent == null)
            {
                return ModelElement.Owner == null ||
                       modelData[treeBranch].ViewFilter?.ElementIds?.Contains((Identifier)ModelElement.Guid) == true;
            }

            return IsAtPositionIn(treeBranch);
        }
    }

    private bool IsAtPositionIn(Branch branch)
    {
        // Roots have no path to compare and are always in position.
        if (Parent == null)
        {
            return true;
        }

        if (branch == Branch.Merged)
        {
            var mergeResultPath = GetMergeResultPath();

            return mergeResultPath == TreePath;
        }

        // Both sides are root-first guid paths; for A, B and O the precomputed branch path of the
        // merge entry is used, for the merge result it is recomputed from the model.
        return MergeEntryVm.Paths[branch] == TreePath;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is not TreeItemVm)
        {
            return false;
        }

        // An item shown outside its own position equals nothing but itself, so moved copies are
        // never merged with the item at the real position. Equal items still share a hash code
        // since GetHashCode ignores position.
        if (!IsAtOwnPosition)
        {
            return false;
        }

        return IsEqualTo(obj as TreeItemVm);
    }

    private bool IsEqualTo(TreeItemVm other)
    {
        var parentsMatch = true;

        if (MergeEntryVm != null && other.MergeEntryVm != null)
        {
            // Parents in A and B must match unless the element is deleted in either branch, where
            // a parent no longer applies.
            if (MergeEntryVm.MergeEntry.DiffState[Branch.A] != DiffState.Deleted && MergeEntryVm.MergeEntry.DiffState[Branch.B] != DiffState.Deleted)
            {
                parentsMatch = Equals(MergeEntryVm.Parent[Branch.A], other.MergeEntryVm.Parent[Branch.A])
                       && Equals(MergeEntryVm.Parent[Branch.B], other.MergeEntryVm.Parent[Branch.B]);
            }
        }

        return parentsMatch && Equals(MergeEntryVm, other.MergeEntryVm);
    }

    public override int GetHashCode()
    {
        if (MergeEntryVm == null)
        {
            return 0;
        }

        return MergeEntryVm.GetHashCode();
    }

    public string StereotypeDisplayValue
    {
        get
        {
            // "..." marks more than one stereotype, e.g. "«block...»"; with no stereotype the
            // result is empty.
            var stereoTypeName = Stereotype + (HasMultipleStereotypes ? "..." : "");
            if (!string.IsNullOrWhiteSpace(stereoTypeName))
            {
                return "«" + stereoTypeName + "»";
            }

            return "";
        }
    }

    public string DisplayName
    {
        get
        {
            var stereotype = StereotypeDisplayValue;

            return stereotype + UmlType;
        }
    }

    private string GetPropertyBrush(PropertyIdentifier id)
    {
        if (id == null || !PropertyMergeEntries.ContainsKey(id))
        {
            return "";
        }

        return HighlightHelper.GetDiffStateClass(PropertyMergeEntries[id].DiffState[treeBranch]);
    }

    private DiffState GetPropertyDiffState(PropertyIdentifier id)
    {
        if (id == null || !PropertyMergeEntries.ContainsKey(id))
        {
            // Without a property merge entry, properties are Unchanged unless the whole element is
            // added or deleted, in which case they take the element's state.
            if (!DiffHelper.IsExistentialDiffState(DiffState))
            {
                return DiffState.Unchanged;
            }

            return DiffState;
        }

        return PropertyMergeEntries[id].DiffState[treeBranch];
    }

    /// <summary>
    /// Overload used when no base element exists: the colored diff is against an empty string, so
    /// all content shows as new.
    /// </summary>
    private PropertyDiffVm CreatePropertyDiff(PropertyIdentifier id, string name, Tuple<string, bool> value, bool withColoredDiff, bool ignoreLargeValue)
    {
        var html = !string.IsNullOrEmpty(value.Item1) ? PropertiesUtil.EaText2Html(value.Item1) : "";
        string htmlPreviewValue = withColoredDiff
            ? PropertiesUtil.GetColoredDiff("", html, ignoreLargeValue, false)
            : ignoreLargeValue && (html.Length > 11000) ? PropertiesUtil.LargeValueExpander : html;

        var diffState = GetPropertyDiffState(id);
        var propertyDiffVm = new PropertyDiffVm
        {
            Name = name,
            Value = string.IsNullOrEmpty(value.Item1) ? "" : value.Item1,
            HtmlPreviewValue = htmlPreviewValue,
            Brush = GetPropertyBrush(id),
            DiffState = diffState.ToInvariantString(),
            ToolTip = diffState.ToInvariantString(),
            Id = id,
            IsSet = value.Item2
        };

        return propertyDiffVm;
    }

    private PropertyDiffVm CreatePropertyDiff(PropertyIdentifier id, string name, Tuple<string, bool> value, Tuple<string, bool> baseTuple, bool withColoredDiff, bool ignoreLargeValue)
    {
        var diffState = GetPropertyDiffState(id);
        var brush = GetPropertyBrush(id);
        // A value differing from base without a recorded property diff is still marked Modified.
        if (brush == "" || brush == HighlightHelper.GetDiffStateClass(DiffState.Unmodified))
        {
            if (value.Item1 != baseTuple.Item1)
            {
                diffState = DiffState.Modified;
                brush = HighlightHelper.GetDiffStateClass(DiffState.Modified);
            }
        }

        string baseValue = !string.IsNullOrEmpty(baseTuple.Item1) ? baseTuple.Item1 : "";

        var html = !string.IsNullOrEmpty(value.Item1) ? PropertiesUtil.EaText2Html(value.Item1) : "";
        string htmlPreviewValue = withColoredDiff
            ? PropertiesUtil.GetColoredDiff(PropertiesUtil.EaText2Html(baseValue), html, ignoreLargeValue, false)
            : ignoreLargeValue && (html.Length > 11000) ? PropertiesUtil.LargeValueExpander : html;

        PropertyDiffVm propertyDiffVm = new PropertyDiffVm
        {
            Name = name,
            Value = string.IsNullOrEmpty(value.Item1) ? "" : value.Item1,
            BaseValue = baseValue,
            HtmlPreviewValue = htmlPreviewValue,
            Brush = brush,
            DiffState = diffState.ToInvariantString(),
            ToolTip = diffState.ToInvariantString(),
            Id = id,
            IsSet = value.Item2 || baseTuple.Item2
        };

        return propertyDiffVm;
    }

    private PropertyDiffVm CreatePropertyDiff(PropertyIdentifier id, string name, PropertyInfo property, IMyNamedElement element, IMyNamedElement baseElement, bool withColoredDiff, bool ignoreLargeValue)
    {
        var value = GetPropertyValue(property, element);
        if (baseElement == null)
        {
            return CreatePropertyDiff(id, name, value, withColoredDiff, ignoreLargeValue);
        }

        var baseTuple = GetPropertyValue(property, baseElement);
        return CreatePropertyDiff(id, name, value, baseTuple, withColoredDiff, ignoreLargeValue);
    }

    private string GetIconName()
    {
        // Objects with a known UML type use that type for the icon; diagrams use their diagram
        // kind; everything else uses the EA type name.
        if (EaType == AllEaTypes.Object && ElementUmlType != AllUmlTypes.Unknown)
        {
            if (ElementUmlType == AllUmlTypes.ea_Diagram && DisplayedElement is IMyDiagram myDiagram)
            {
                return $"{myDiagram.DiagramType}Diagram";
            }

            return ElementUmlType.ToString();
        }

        if (EaType == AllEaTypes.Diagram)
        {
            if (DisplayedElement is IMyDiagram diagram)
            {
                return $"{diagram.DiagramType}Diagram";
            }
        }

        return EaType.ToString();
    }
}
