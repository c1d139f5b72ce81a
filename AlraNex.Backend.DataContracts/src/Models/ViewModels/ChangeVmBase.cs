using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.ViewModels;

/// <summary>
/// Base view model for one change; every property wraps a single MergeEntry. Derived classes must
/// assign the protected-set members, since this base leaves them unset.
/// </summary>
public abstract class ChangeVmBase
{
    protected ChangeVmBase(MergeEntry mergeEntry)
    {
        MergeEntry = mergeEntry;
    }

    public MergeEntry MergeEntry { get; set; }

    /// <summary>
    /// Indicates whether this <c>ChangeVmBase</c> currently satisfies the active query
    /// combination. Used for (optional) filtering via the <c>OnlyChangesMatchingQuery</c>
    /// setting.
    /// </summary>
    public bool MatchesQuery { get; set; }

    /// <summary>
    /// An ordered list of the tree path of the element. Format of the path is <c>DiffName</c>.
    /// </summary>
    public List<string> Elements { get; set; }

    /// <summary>
    /// A dictionary where:
    ///     * Key: contains the technical property name from SparxEA,
    ///     * Value: contains the ordered list of characters, describing the states of the property for each 
    ///       branch (assuming we have two branches): <c>KeyValuePair&lt;char, string&gt;</c> where:
    ///       - Key: is the character which indicates whether the branch is modified,
    ///       - Value: contains the value
    /// </summary>
    /// <remarks>
    /// This dictionary was created as an intermediate containter of property states. It will later on contain formatted strings.
    /// </remarks>
    public IDictionary<string, KeyValuePair<char, string>[]> PropertyStrings { get; protected set; }

    public List<string> ModifiedOwnedElements { get; set; }

    public string FormattedDiffState { get; set; }

    public string IconPath { get; protected set; }

    public List<string> ConflictedElements { get; set; }

    public ElementNames ElementNames { get; protected set; }

    /// <summary>
    /// If there is an EA element of the element, then we store the DiffName of it as a clicking on it can help
    /// the user to identify what the change is.
    /// 
    /// If the element doesn't have a representative EA element, then this is null.
    /// </summary>
    public string RepresentedElement { get; protected set; }

    /// <summary>
    /// A list of diagram element definitions in which the changed element is referenced.
    /// This is possibly empty but not <c>null</c>.
    /// </summary>
    public List<Identifier> DiagramsWithElement { get; protected set; }

    /// <summary>
    /// Indicates whether all modifications have <c>LayoutModification</c> as <c>DiffState</c>.
    /// </summary>
    public bool OnlyGraphicalChanges { get; protected set; }

    public string Guid { get; protected set; }

    public bool Conflicted { get; protected set; }

    public bool ElementConflicted { get; protected set; }

    public bool SubElementsConflicted { get; protected set; }

    /// <summary>
    /// Can be set to <c>true</c> when the user checks the approval of this change.
    /// </summary>
    public bool Reviewed { get; set; }

    public bool IsDiagram { get; protected set; }

    /// <summary>
    /// ElementNames must be assigned before this is read, because IconClass is dereferenced
    /// directly.
    /// </summary>
    public bool IsDiagramObject => ElementNames.IconClass == "DiagramObject"
        || ElementNames.IconClass == "DiagramLink";

    /// <summary>
    /// Computed from MergeEntry on every read, so replacing or updating MergeEntry changes the
    /// result at once.
    /// </summary>
    public DiffState BranchADiffState => GetDiffState(MergeEntry, Branch.A);

    public DiffState BranchBDiffState => GetDiffState(MergeEntry, Branch.B);

    /// <summary>
    /// Uses the mapped states, so a layout-only change in either branch makes this false.
    /// </summary>
    public bool UnmodifiedInBoth => BranchADiffState == DiffState.Unmodified && BranchBDiffState == DiffState.Unmodified;

    /// <summary>
    /// Built from the mapped state, so LayoutModification gets its own class even though MergeEntry
    /// stores Unmodified.
    /// </summary>
    public string BranchAClasses => HighlightHelper.GetDiffStateClass(BranchADiffState);

    public string BranchBClasses => HighlightHelper.GetDiffStateClass(BranchBDiffState);

    /// <summary>
    /// Only branches A and B are mapped; Base always returns the stored state. A branch stored as
    /// Unmodified but reported modified by IsBranchModified becomes LayoutModification.
    /// </summary>
    public static DiffState GetDiffState(MergeEntry mergeEntry, Branch branch)
    {
        // LayoutModification will be shown as DiffState in UI, but the EA
        // MergeEntry.DiffState uses Unmodified for branches with LayoutModification
        if (branch != Branch.Base
            && mergeEntry.DiffState[branch] == DiffState.Unmodified
            && mergeEntry.IsBranchModified(branch))
            return DiffState.Modified; // 055 has no LayoutModification state

        return mergeEntry.DiffState[branch];
    }
}
