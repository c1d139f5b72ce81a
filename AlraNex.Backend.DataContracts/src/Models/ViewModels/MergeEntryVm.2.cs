using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace only in code kept out of the build
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif

namespace AlraNex.Backend.DataContracts.Models.ViewModels;

public partial class MergeEntryVm : IComparable<MergeEntryVm>
{
    private readonly MergeEntry mergeEntry;
    public MergeEntry MergeEntry => mergeEntry;

    public MergeEntryVm(MergeEntry mergeEntry, ModelDataCollection modelData)
    {
        this.mergeEntry = mergeEntry;
        Children = new SortedSet<MergeEntryVm>();
        Parent = new TinyKeyValueList<MergeEntryVm>(capacity: 3);
        Init(modelData);
    }

    private Branch GetSelfBranch (Branch branch)
    {
        if (branch == Branch.B) return Branch.B;
        if (branch == Branch.A) return Branch.A;
        throw new ArgumentException("Only Branch.A and Branch.B are supported by this method.", nameof(branch));
    }


    public TinyKeyValueList<string> Paths { get; private set; }
    public TinyKeyValueList<MergeEntryVm> Parent { get; set; }
    public SortedSet<MergeEntryVm> Children { get; private set; }


    /// <summary>
    /// This is an iterator, so the override is set and related entries are updated only while the
    /// result is enumerated. It yields each entry whose global merge info changed.
    /// </summary>
    public IEnumerable<MergeEntry> UseBranchAsMergeEntry (Branch branch)
    {
        MergeState mergeState;
        if (branch == Branch.B) 
            mergeState = MergeState.TakeB;
        else
            mergeState = MergeState.TakeA;

        var gmi = MergeEntry.GlobalMergeInfo();
        // Sets the override to the target state. If the entry's merge info already equals that
        // state, the override is reset to Unresolved instead.
        MergeEntry.UserOverride =  MergeEntry.MergeInfo != mergeState ? mergeState : MergeState.Unresolved;
        if (gmi != MergeEntry.GlobalMergeInfo())
        {
            yield return MergeEntry;
        }

        foreach (var vme in UseBranchAsMergeEntry(branch, mergeState))
            yield return vme;
    }

    private IEnumerable<MergeEntry> UseBranchAsMergeEntry(Branch branch, MergeState mergeState)
    {
        var branchMergeEntry = GetSelfBranch(branch);
        // An added or deleted entry passes the choice down to children not yet in the target
        // state. Any other entry passes it up to the nearest added or deleted ancestor not in that
        // state.
        if (MergeEntry.DiffState[branch] == DiffState.Added ||
            MergeEntry.DiffState[branch] == DiffState.Deleted)
        {
            foreach (var child in Children.Where(x => x.MergeEntry.GlobalMergeInfo() != mergeState))
            {
                foreach (var cme in child.UseBranchAsMergeEntry(branch))
                    yield return cme;
            }
        }
        else
        {
            MergeEntryVm current = Parent[branch];
            while (current != null)
            {
                if (current.MergeEntry.GlobalMergeInfo() != mergeState &&
                    (current.MergeEntry.DiffState[branchMergeEntry] == DiffState.Added ||
                     current.MergeEntry.DiffState[branchMergeEntry] == DiffState.Deleted))
                {
                    foreach (var vme in current.UseBranchAsMergeEntry(branch))
                        yield return vme;
                    // Only the first matching ancestor is updated here, and its own call carries
                    // the choice further.
                    yield break;
                }
                // Climbs through the parent on the branch this ancestor currently resolves to.
                current = current.Parent[current.MergeEntry.GlobalMergeInfo().CorrespondingBranch()];
            }
        }
    }

    /// <summary>
    /// Diagrams sort first, then packages, then everything else. Within a group, entries sort by
    /// name plus Guid, compared ordinally.
    /// </summary>
    public int CompareTo(MergeEntryVm other)
    {
        var namedLeft = MergeEntry.Elements[Branch.B] ?? MergeEntry.Elements[Branch.C] ?? MergeEntry.Elements[Branch.O];
        var namedRight = other.MergeEntry.Elements[Branch.B] ?? other.MergeEntry.Elements[Branch.C] ?? other.MergeEntry.Elements[Branch.O];

        if (namedLeft is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram &&
            !(namedRight is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram))
            return -1;
        if (!(namedLeft is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram) &&
            namedRight is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram)
            return 1;
        if (namedLeft is MelteBex.DataModels.MyUml.Uml2.Classes.IMyPackage &&
            !(namedRight is MelteBex.DataModels.MyUml.Uml2.Classes.IMyPackage) &&
            !(namedRight is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram))
            return -1;
        if (!(namedLeft is MelteBex.DataModels.MyUml.Uml2.Classes.IMyPackage) &&
            !(namedLeft is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram) &&
             namedRight is MelteBex.DataModels.MyUml.Uml2.Classes.IMyPackage)
            return 1;

        // Appending the Guid keeps equally named entries distinct, since a SortedSet drops items
        // that compare as 0.
        var leftText = MergeEntry.Guid;
        var rightText = other.MergeEntry.Guid;
        
        // With no element, only the Guid is compared.
        if (namedLeft != null)
            leftText = namedLeft.Name + leftText;

        if (namedRight != null)
            rightText = namedRight.Name + rightText;

        return string.CompareOrdinal(leftText, rightText);
    }


    protected bool Equals(MergeEntryVm other)
    {
        // Equality and the hash code both rest on the Guid alone.
        return Equals(MergeEntry.Guid, other.MergeEntry.Guid);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != this.GetType()) return false;
        return Equals((MergeEntryVm) obj);
    }

    public override int GetHashCode()
    {
        if (mergeEntry == null) return 0;
        return mergeEntry.Guid.GetHashCode();
    }
}
