/*
 * Wraps one MergeEntry for dependency checks, tracking which branch is selected and how far the
 * entry is resolved. Load derives the starting state and branch from the merge entry.
 * SetMergeBranch writes a changed branch back into the entry's MergeInfo. The state queries read
 * the entry's per-branch DiffState for the selected branch. An entry built from a bare Identifier
 * has no MergeEntry, so those methods return Unknown, empty or false, or do nothing.
 */
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.DiffAndMerge.DataContracts.Model;

/// <summary>
/// ResolutionEntry is needed for fast lookups in dependency checks of the element with the ID <see cref="Identifier"/>
/// </summary>
[System.Diagnostics.DebuggerDisplay("{Identifier,nq}: {SelectedBranch,nq}, DependingOn: {DependingOnDebug(),nq}")]
public class ResolutionEntry
{
    /// <summary>Gets the ID of the element whose dependency is to be stored here.<br />ID of the current element.</summary>
    public Identifier Identifier { get; }

    /// <summary>
    /// Contains the dependencies that this element has.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DependingOnDebug(),nq}")]
    public Dependencies DirectDependencies { get; } = new();

    /// <summary>
    /// Read by GetEntangledDependencies, which filters these across all branches.
    /// </summary>
    public Dependencies IndirectDependencies { get; } = new();


    /// <summary>
    /// Indicated whether the element has already been resolved.
    /// Resolved means that necessary dependencies been taken into account
    /// </summary>
    public bool IsResolved { get; set; }  = false;

    /// <summary>
    /// Holds the resolution state for this element
    /// </summary>
    public Resolution ResolutionState { get; set; } = Resolution.Unresolved;

    public Branch SelectedBranch { get; private set; }

    public MergeEntry MergeEntry { get; }

    public ResolutionEntry(MergeEntry entry)
    {
        this.MergeEntry = entry;
        this.Identifier = entry.Guid;
    }

    /// <summary>
    /// The override check comes last, so a user override yields Overwritten even for an unmodified
    /// entry. An unmodified entry gets no branch selected here.
    /// </summary>
    public ResolutionEntry Load()
    {
        if (this.MergeEntry.ModifiedBranches == Branch.None)
        {
            this.ResolutionState = Resolution.Unnecessary;
        }
        else
        {
            this.SelectBranch();
        }

        if (this.MergeEntry.UserOverride != MergeState.Unknown)
        {
            this.ResolutionState = Resolution.Overwritten;
        }
        return this;
    }

    /// <summary>
    /// Starts as Unnecessary because there is no merge entry to resolve.
    /// </summary>
    public ResolutionEntry(Identifier identifier)
    {
        this.Identifier = identifier;
        this.ResolutionState = Resolution.Unnecessary;
    }

    public void MarkForReevaluation(Branch branch)
    {
        this.SelectedBranch = branch;
        this.ResolutionState = Resolution.Unresolved;
    }

    public void MarkAsOverwritten()
    {
        if (MergeEntry != null)
        {
            // Takes the branch from the entry's merge state so SelectedBranch matches what the
            // user chose.
            this.SelectedBranch = MergeEntry.GetMergeBranch();
        }
        this.ResolutionState = Resolution.Overwritten;
    }

    public void SetMergeBranch(Branch newBranch)
    {
        this.SelectedBranch = newBranch;
        // SelectedBranch is set even when there is no merge entry to update.
        if (MergeEntry == null) return;

        // MergeInfo is only rewritten when the branch actually changes, so choosing the current
        // merge branch leaves the stored state as it was.
        if (newBranch != MergeEntry.GetMergeBranch())
        {
            var mergeState = newBranch.ToMergeState();
            MergeEntry.MergeInfo = mergeState;
        }
    }

    public bool IsInState(DiffState states)
    {
        return this.State().IsOneOfFast(states);
    }

    public DiffState State()
    {
        if (MergeEntry == null)
        {
            return DiffState.Unknown;
        }

        // A branch with no stored diff state reads as the default DiffState.
        return this.MergeEntry.DiffState[this.SelectedBranch];
    }

    public DiffState StateIn(Branch branch)
    {
        if (MergeEntry == null)
        {
            return DiffState.Unknown;
        }

        return this.MergeEntry.DiffState[branch];
    }

    public bool IsConflicted()
    {
        return this.MergeEntry?.Conflicts.Any() == true;
    }

    public void AddConflict(ConflictEntry conflictEntry)
    {
        if (MergeEntry == null) return;

        MergeEntry.Conflicts.Add(conflictEntry);
    }

    private void SelectBranch()
    {
        if (MergeEntry == null) return;

        var mergeBranch = this.MergeEntry.GetMergeBranch();
        this.SelectedBranch = mergeBranch;
        // Switches to the other branch when its diff state has the greater enum value than the
        // merge branch's state.
        if (this.StateIn(mergeBranch.Other()) > this.State())
        {
            this.SelectedBranch = mergeBranch.Other();
        }
    }

    public string GetConflictDescription()
    {
        if (MergeEntry == null)
        {
            return string.Empty;
        }
        var mergeElement = MergeEntry.Elements.FirstOrDefault(e => e.Value != null);
        return
            $"Element '{mergeElement.Value.GetSafeName()}' ID: '{this.Identifier}' is conflicted.";
    }

    public IEnumerable<Dependency> GetEntangledDependencies()
    {
        // Only entangled-existence dependencies that already carry a resolution are returned.
        return this.IndirectDependencies.AllBranches().Where(d => d.Constraints.HasFlag(ReferenceConstraints.EntangledExistence) && d.Resolution != null);
    }
}
