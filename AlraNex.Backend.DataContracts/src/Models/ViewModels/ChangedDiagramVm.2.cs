using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels;

/// <summary>
/// Wraps a <see cref="ChangedElementsVm"/> and makes it a diagram view model.
/// </summary>
[DataContract]
public class ChangedDiagramVm : IChangeVm
{
    /// <summary>
    /// Every pass-through member reads this instance on each access, so values always reflect the
    /// wrapped view model's current state rather than a copy taken at construction.
    /// </summary>
    private readonly ChangedElementsVm _cevm;

    /// <summary>
    /// The wrapped view model is not checked for null; any forwarded member throws if it is null.
    /// </summary>
    public ChangedDiagramVm(ChangedElementsVm cevm)
    {
        _cevm = cevm;
    }

    /// <summary>
    /// Guid of the actual diagram (not the guid of a possibly corresponding diff guid in the diff tree).
    /// </summary>
    public string RepresentedElement => _cevm.RepresentedElement;

    /// <summary>
    /// Determines if the represented element is a diagram.
    /// </summary>
    public bool IsDiagram => true;

    /// <summary>
    /// The guid of the diff object this view model is wrapping.
    /// </summary>
    public string Guid => _cevm.Guid;

    public MergeEntry MergeEntry => _cevm.MergeEntry;

    public bool Reviewed
    {
        get => _cevm.Reviewed;
        // Writing through to the wrapped view model keeps the review flag shared, so marking this
        // diagram reviewed also marks the wrapped element and the reverse.
        set => _cevm.Reviewed = value;
    }

    /// <summary>
    /// Filter visibility is kept here and not forwarded, so this wrapper and the wrapped view model
    /// can differ in whether they match the current query.
    /// </summary>
    private bool _matchesQuery;

    /// <summary>
    /// Determines if this element should be visible at the moment, given the current filter settings.
    /// </summary>
    public bool MatchesQuery
    {
        get => _matchesQuery;
        set => _matchesQuery = value;
    }

    public bool OnlyGraphicalChanges => _cevm.OnlyGraphicalChanges;

    public string ChangedTaggedValuesBranchA => _cevm.ChangedTaggedValuesBranchA;

    public string ChangedParametersBranchA => _cevm.ChangedParametersBranchA;

    public string ChangedParametersBranchB => _cevm.ChangedParametersBranchB;

    public string ChangedPropertiesBranchA => _cevm.ChangedPropertiesBranchA;

    public string ChangedTaggedValuesBranchB => _cevm.ChangedTaggedValuesBranchB;

    public string ChangedPropertiesBranchB => _cevm.ChangedPropertiesBranchB;

    public DiffState BranchADiffState => _cevm.BranchADiffState;

    /// <summary>
    /// The CSS class used for displaying the diff states of the branches.
    /// </summary>
    [DataMember(Name = "branchAClasses")]
    public string BranchAClasses => HighlightHelper.GetDiffStateClass(BranchADiffState);

    public string BranchAGuid => _cevm.BranchAGuid;

    /// <inheritdoc cref="BranchADiffState"/>
    public DiffState BranchBDiffState => _cevm.BranchBDiffState;

    /// <inheritdoc cref="BranchAClasses"/>
    [DataMember(Name = "branchBClasses")]
    public string BranchBClasses => HighlightHelper.GetDiffStateClass(BranchBDiffState);

    public string BranchBGuid => _cevm.BranchBGuid;

    /// <summary>
    /// The caption displayed in treeview.
    /// </summary>
    public string DiffName => _cevm.DiffName;

    /// <summary>
    /// Unlike most members, this list is owned by this instance and not forwarded; it stays null
    /// until something assigns it.
    /// </summary>
    public List<string> ConflictedElements { get; set; }

    public bool Conflicted => _cevm.Conflicted;

    public bool IsModified => _cevm.IsModified;

    public bool ElementConflicted => _cevm.ElementConflicted;

    public bool SubElementsConflicted => _cevm.SubElementsConflicted;

    public string IconClass => _cevm.IconClass;

    public string IconPath => _cevm.IconPath;

    /// <summary>
    /// The independent type of the corresponding diff object. Can be dependent on branchAUmlType or branchBUmlType.
    /// </summary>
    public string UmlType => _cevm.UmlType;

    /// <summary>
    /// Helper properties for templates.
    /// </summary>
    public List<string> Elements { get; set; }

    /// <summary>
    /// These owned-element lists belong to this instance alone and start as null, so templates
    /// reading them need to allow for a missing list.
    /// </summary>
    public List<string> ModifiedOwnedElements { get; set; }

    public List<string> AddedOwnedElements { get; set; }

    public List<string> RemovedOwnedElements { get; set; }

    /// <inheritdoc cref="UmlType"/>
    public string BranchAUmlType => _cevm.BranchAUmlType;

    public string BranchAEaUmlType => _cevm.BranchAEaUmlType;

    /// <inheritdoc cref="UmlType"/>
    public ReadableElementName BranchAName => _cevm.BranchAName;

    /// <inheritdoc cref="BranchAUmlType"/>
    public string BranchBUmlType => _cevm.BranchBUmlType;

    public string BranchBEaUmlType => _cevm.BranchBEaUmlType;

    /// <inheritdoc cref="BranchAName"/>
    public ReadableElementName BranchBName => _cevm.BranchBName;

    /// <summary>
    /// The same list instance as the wrapped view model is returned, so changes made through either
    /// are visible in both.
    /// </summary>
    public List<string> DiagramsWithElement => _cevm.DiagramsWithElement;

    public List<string> SubElementsModified => _cevm.SubElementsModified;

    public string DiffNameWithoutType => _cevm.DiffNameWithoutType;

    public string DisplayName => _cevm.DisplayName;

    /// <summary>
    /// Each value pairs a marker character with its text.
    /// </summary>
    public IDictionary<string, KeyValuePair<char, string>[]> PropertyStrings => _cevm.PropertyStrings;

    /// <summary>
    /// Determines whether the node contains a diagram object.
    /// </summary>
    public bool IsDiagramObject => IconClass == "DiagramObject" || IconClass == "DiagramLink";

    /// <summary>
    /// A string created in JavaScript to get highlighted differences in texts. If empty, no additional text is displayed.
    /// </summary>
    public string FormattedDiffState { get; set; }

    public bool UnmodifiedInBoth => _cevm.UnmodifiedInBoth;
}
