/*
 * Wraps a MergeEntry as a tree node for the merge view. The constructor records per-branch guid
 * paths, and Parent and Children are wired afterwards from outside. Children stay in a SortedSet
 * ordered by CompareTo: diagrams first, then packages, then the rest by name and guid.
 * UseBranchAsMergeEntry toggles the user's choice of branch A or B on the entry. It then carries
 * that choice through the tree, down to children of a created or deleted element or up to the
 * nearest such ancestor, yielding each entry whose global merge info changed. Equality and hashing
 * go by the entry's Guid.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace AlraNex.Backend.DataContracts.Models.ViewModels;

public partial class MergeEntryVm : IComparable<MergeEntryVm>
{
    /// <summary>
    /// Set once in the constructor; Equals, GetHashCode and CompareTo all read its Guid.
    /// </summary>
    private readonly MergeEntry mergeEntry;
    public MergeEntry MergeEntry => mergeEntry;

    public MergeEntryVm(MergeEntry mergeEntry, ModelDataCollection modelData)
    {
        this.mergeEntry = mergeEntry;
        // Children sorts by CompareTo, so two entries comparing as 0 would collapse into one;
        // CompareTo appends the Guid to keep distinct entries apart.
        Children = new SortedSet<MergeEntryVm>();
        Parent = new TinyKeyValueList<MergeEntryVm>(3);
        MapTreeStructure(modelData);
    }

    /// <summary>
    /// Fills Paths: per branch the root-first guid path of the entry's element there. Parent and
    /// Children are wired by the caller, which holds all view models.
    /// </summary>
    private void MapTreeStructure(ModelDataCollection modelData)
    {
        Paths = new TinyKeyValueList<string>(3);
        // Only branches that have model data (not the A-B comparison slot).
        foreach (var element in MergeEntry.Elements.Where(e => modelData[e.Key] != null))
        {
            Paths[element.Key] = PathHelper.GetGuidPath(element.Value, modelData[element.Key]);
        }
    }

    /// <summary>
    /// Holds entries only for branches whose model data is present; the setter is used only by
    /// MapTreeStructure.
    /// </summary>
    public TinyKeyValueList<string> Paths
    {
        get => paths;
        private set => paths = value;
    }
    private TinyKeyValueList<string> paths;

    /// <summary>
    /// Per-branch parent view model; a null parent for a branch is where the upward search in the
    /// private UseBranchAsMergeEntry stops.
    /// </summary>
    public TinyKeyValueList<MergeEntryVm> Parent
    {
        get => parent;
        set => parent = value;
    }
    private TinyKeyValueList<MergeEntryVm> parent;

    public SortedSet<MergeEntryVm> Children
    {
        get => children;
        private set => children = value;
    }
    private SortedSet<MergeEntryVm> children;

    /// <summary>
    /// Runs lazily as an iterator, so the override is not changed until the result is enumerated.
    /// Any branch other than A is treated as B here, but the cascade accepts only A and B.
    /// </summary>
    public IEnumerable<MergeEntry> UseBranchAsMergeEntry(Branch branch)
    {
        var mergeState = branch == Branch.A ? MergeState.UseA : MergeState.UseB;
        var globalMergeInfoBefore = MergeEntry.GetGlobalMergeInfo();
        // Toggles the override: if the computed MergeInfo already equals the requested state, the
        // override is cleared to Unknown, otherwise it is set. For example, asking for A when
        // MergeInfo is UseA clears it.
        MergeEntry.UserOverride = MergeEntry.MergeInfo != mergeState ? mergeState : MergeState.Unknown;
        if (globalMergeInfoBefore != MergeEntry.GetGlobalMergeInfo())
        {
            yield return MergeEntry;
        }

        foreach (var me in UseBranchAsMergeEntry(branch, mergeState))
        {
            yield return me;
        }
    }
    /// <summary>
    /// Maps A to A and B to B and throws for any other branch, so Base or Merged is rejected once
    /// the cascade is enumerated.
    /// </summary>
    private static Branch CorrespondingBranch(Branch branch)
    {
        switch (branch)
        {
            case Branch.A:
                return Branch.A;
            case Branch.B:
                return Branch.B;
            default:
                throw new ArgumentException(
                    "Only Branch.A and Branch.B are supported by this method.", nameof(branch));
        }
    }

    private IEnumerable<MergeEntry> UseBranchAsMergeEntry(Branch branch, MergeState mergeState)
    {
        var correspondingBranch = CorrespondingBranch(branch);
        // A created or deleted element passes the choice down to every child not yet in that
        // global state, and nothing goes upward.
        if (MergeEntry.DiffState[branch].IsOneOf(DiffState.Deleted | DiffState.Created))
        {
            foreach (var child in Children.Where(childOrGrandChild => childOrGrandChild.MergeEntry.GetGlobalMergeInfo() != mergeState))
            foreach (var me in child.UseBranchAsMergeEntry(branch))
            {
                yield return me;
            }
            yield break;
        }

        // Otherwise climb the ancestors, skipping those already in the requested state or not
        // created or deleted on that branch; each step follows the parent on the branch that the
        // parent's own global merge info points to.
        var parent = Parent[branch];
        while (parent != null
               && (parent.MergeEntry.GetGlobalMergeInfo() == mergeState
                   || !parent.MergeEntry.DiffState[correspondingBranch].IsOneOf(DiffState.Deleted | DiffState.Created)))
        {
            parent = parent.Parent[parent.MergeEntry.GetGlobalMergeInfo().CorrespondingBranch()];
        }

        if (parent != null)
        {
            foreach (var me in parent.UseBranchAsMergeEntry(branch))
            {
                yield return me;
            }
        }
    }
    public int CompareTo(MergeEntryVm other)
    {
        // otherElement belongs to this entry and thisElement to other, each the first non-null of
        // A, B, then Base, so a negative result puts this entry first.
        var otherElement = MergeEntry.Elements[Branch.A] ?? MergeEntry.Elements[Branch.B] ?? MergeEntry.Elements[Branch.Base];
        var thisElement = other.MergeEntry.Elements[Branch.A] ?? other.MergeEntry.Elements[Branch.B] ?? other.MergeEntry.Elements[Branch.Base];
        // Diagrams sort before everything, then packages before non-diagrams; for example, this
        // entry a diagram and other a class gives -1.
        if (otherElement is IMyDiagram && thisElement is not IMyDiagram)
        {
            return -1;
        }
        if (otherElement is not IMyDiagram && thisElement is IMyDiagram)
        {
            return 1;
        }
        if (otherElement is IMyPackage && thisElement is not IMyPackage && thisElement is not IMyDiagram)
        {
            return -1;
        }
        if (otherElement is not IMyPackage && otherElement is not IMyDiagram && thisElement is IMyPackage)
        {
            return 1;
        }
        // Ties are broken by safe name plus Guid compared ordinally, e.g. "Order"+guid1 against
        // "Order"+guid2; an entry with no element sorts by its Guid alone.
        var otherIdentifierForSorting = MergeEntry.Guid;
        var thisIdentifierForSorting = other.MergeEntry.Guid;
        
        if (otherElement != null)
        {
            otherIdentifierForSorting = otherElement.GetSafeName() + otherIdentifierForSorting;
        }

        if (thisElement != null)
        {
            thisIdentifierForSorting = thisElement.GetSafeName() + thisIdentifierForSorting;
        }

        return string.CompareOrdinal(otherIdentifierForSorting, thisIdentifierForSorting);
    }

    protected bool Equals(MergeEntryVm other)
    {
        return Equals(MergeEntry.Guid, other.MergeEntry.Guid);
    }

    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((MergeEntryVm) obj);
    }

    /// <summary>
    /// Matches Equals by hashing the Guid, with 0 when there is no entry.
    /// </summary>
    public override int GetHashCode()
    {
        return MergeEntry != null! ? MergeEntry.Guid.GetHashCode() : 0;
    }
}
