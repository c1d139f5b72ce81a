/*
 * Decides, for one merge entry or one of its properties, whether branch A's or branch B's change
 * is taken, based on each branch's DiffState. Merge walks an ordered cascade of checks in which
 * the first match returns: first clashing whole-element changes (remove against move, modify or
 * sub-element change; new or moved in both) that record a ConflictEntry, then cases where only one
 * side acted. MergeProperty applies a simpler equality-based test per property and reports clashes
 * on the owning entry.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Merge {
#region Class: GenericMergeRule
    /// <summary />
    public class GenericMergeRule : IMergeRule {
                /// <inheritdoc />
        public MergeState Merge(IPreMergeContext context, MergeEntry entry, ICollection<InformationEntry> information) {
            // Stays Unknown when no rule below matches, and is then returned as Unknown.
            MergeState result = MergeState.Unknown;

            // In the comments below, A is Branch.A and B is Branch.B.
            DiffState stateA = entry.DiffState[Branch.A];
            // States are flag sets, so the checks below test single flags with HasState rather
            // than comparing whole values.
            DiffState stateB = entry.DiffState[Branch.B];

            // DeletedA and DeletedB => idle
            if (stateA.HasState(DiffState.Removed) &&
                stateB.HasState(DiffState.Removed)) {
                // Removed on both sides needs no decision, so A is taken without setting MergeInfo
                // or adding a conflict.
                return MergeState.UseA;
            }
            // DeletedA and MovedB => conflict
            if (stateA.HasState(DiffState.Removed) &&
                stateB.HasState(DiffState.Moved)) {
                // MergeInfo records the conflict while the return value still names a side to
                // take.
                entry.MergeInfo = MergeState.Conflicted;
                string message = string.Format("Element removed in {0}, moved in {1}.", Branch.A, Branch.B);
                entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                // In every remove-against-change conflict in this method, the returned side is the
                // one that removed the element.
                return MergeState.UseA;
            }
            // MovedA and DeletedB => conflict
            if (stateA.HasState(DiffState.Moved) &&
                stateB.HasState(DiffState.Removed)) {
                entry.MergeInfo = MergeState.Conflicted;
                string message = string.Format("Element moved in {0}, removed in {1}.", Branch.A, Branch.B);
                entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                return MergeState.UseB;
            }
            // NewA and NewB => conflict
            if (stateA.HasState(DiffState.New) &&
                stateB.HasState(DiffState.New)) {
                // Added in both: if the Both state is exactly Unmodified the two additions are
                // treated as equal and A is used without a conflict; any other Both state is a
                // conflict.
                if (entry.DiffState[Branch.Both] == DiffState.Unmodified) {
                    entry.MergeInfo = MergeState.UseA;
                    // ok as merging willl do nothing.
                } else {
                    entry.MergeInfo = MergeState.Conflicted;
                    string message = "Element new in both.";
                    entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both New", message, this));
                }
                return MergeState.UseA;
            }
            // DeletedA and ModifiedB => conflict
            if (stateA.HasState(DiffState.Removed) && entry.ModifiedBranches.HasFlagFast(Branch.B)) {
                // Because the remove/move checks above return first, an element removed in A and
                // both moved and modified in B is reported there as a move conflict, not here.
                entry.MergeInfo = MergeState.Conflicted;
                string message = string.Format("Element removed in {0}, modified in {1}.", Branch.A, Branch.B);
                entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                return MergeState.UseA;
            }
            // ModifiedA and DeletedB => conflict
            if (entry.ModifiedBranches.HasFlagFast(Branch.A) && stateB.HasState(DiffState.Removed)) {
                entry.MergeInfo = MergeState.Conflicted;
                string message = string.Format("Element modified in {0}, removed in {1}.", Branch.A, Branch.B);
                entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                return MergeState.UseB;
            }
            // MovedA and Moved B
            if (stateA.HasState(DiffState.Moved) && stateB.HasState(DiffState.Moved)) {
                // Moved in both only conflicts when the Both state still carries Moved; otherwise
                // the moves are treated as the same and A is used.
                if (!entry.DiffState[Branch.Both].HasState(DiffState.Moved)) {
                    entry.MergeInfo = MergeState.UseA;
                    // ok as merging willl do nothing.
                } else {
                    entry.MergeInfo = MergeState.Conflicted;
                    string message = "Element moved in both.";
                    entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                }
                return MergeState.UseA;
            }
            // Sub element modified A and Deleted B
            if (stateA.HasState(DiffState.SubElementModified) && stateB.HasState(DiffState.Removed)) {
                entry.MergeInfo = MergeState.Conflicted;
                string message = string.Format("Sub-Element modified in {0}, Removed in {1}", Branch.A, Branch.B);
                entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                return MergeState.UseB;
            }
            // Deleted A and sub element modified B
            if (stateA.HasState(DiffState.Removed) && stateB.HasState(DiffState.SubElementModified)) {
                entry.MergeInfo = MergeState.Conflicted;
                string message = string.Format("Sub-Element modified in {0}, Removed in {1}", Branch.B, Branch.A);
                entry.Conflicts.Add(new ConflictEntry(Level.Normal, "Both Modified", message, this));
                return MergeState.UseA;
            }

            // -- these rules just check whether someone done N/D/None/X => one wins
            if ((stateA & (DiffState.Unmodified | DiffState.Modified)) == DiffState.Unmodified ||
                (stateB & (DiffState.Unmodified | DiffState.Modified)) == DiffState.Unmodified ||
                stateA.HasState(DiffState.Unknown) ||
                stateB.HasState(DiffState.Unknown)
                ) {
                // Reached when either side has Unmodified set without Modified, or carries
                // Unknown; the side passing IsOneOf for New, Moved or Removed wins, A checked
                // first. For example stateA = Unmodified | Modified masks to Unmodified |
                // Modified, not Unmodified, so A alone does not satisfy the entry test.
                if (stateA.IsOneOf(DiffState.New | DiffState.Moved | DiffState.Removed)) {
                    result = MergeState.UseA;
                } else if (stateB.IsOneOf(DiffState.New | DiffState.Moved | DiffState.Removed)) {
                    result = MergeState.UseB;
                }
            }

            // M/M
            else if (stateA.HasState(DiffState.Modified) && stateB.HasState(DiffState.Modified)) {
                // Modified on both with no earlier match resolves to A without a conflict entry.
                result = MergeState.UseA;
            }
            // M/Moved
            else if (stateA.HasState(DiffState.Modified) && stateB.HasState(DiffState.Moved)) {
                // A move wins over a plain modification, whichever side made it.
                result = MergeState.UseB;
            }
            // Moved/M
            else if (stateA.HasState(DiffState.Moved) && stateB.HasState(DiffState.Modified)) {
                result = MergeState.UseA;
            }


            // -- these rules try to decide if one changed in a way that allows to pick what he changed
            if (result == MergeState.Unknown) {
                // we can idle/copy a as only a got modified
                if (entry.ModifiedBranches.HasFlagFast(Branch.A)) {
                    // Fallback when no state test decided: the branch flagged in ModifiedBranches
                    // wins, A checked first; with neither flag set the result remains Unknown.
                    result = MergeState.UseA;
                }
                // we can boundA/copy b as only b got modified
                else if (entry.ModifiedBranches.HasFlagFast(Branch.B)) {
                    result = MergeState.UseB;
                }
            }
            return result;
        }

                /// <inheritdoc />
        public MergeState MergeProperty(IPreMergeContext context, IPropertyMergeEntry entry, MergeEntry ownerEntry, ICollection<InformationEntry> information) {
            // Unlike Merge, these checks compare whole states with ==, so a combined state such as
            // Modified with another flag set matches none of the named values.
            MergeState result = MergeState.Unknown;

            DiffState stateA = entry.DiffState[Branch.A];
            DiffState stateB = entry.DiffState[Branch.B];

            // --- effective decision whether merging a property succeeds
            if (stateA == DiffState.Unmodified || stateB == DiffState.Unmodified ||
                stateA == DiffState.Nonexistence || stateB == DiffState.Nonexistence ||
                stateA == DiffState.Unknown || stateB == DiffState.Unknown ||
                stateA == DiffState.SubElementModified || stateB == DiffState.SubElementModified) {
                // One side is idle, absent, unknown or only changed below; the side whose state is
                // exactly Modified, Removed or New is taken, A first. If neither is, for example
                // both Unmodified, the else branches are skipped and Unknown is returned.
                if (stateA == DiffState.Modified ||
                    stateA == DiffState.Removed || 
                    stateA == DiffState.New
                    ) {
                    result = MergeState.UseA;
                    return result;
                }
                if (stateB == DiffState.Modified ||
                    stateB == DiffState.Removed || 
                    stateB == DiffState.New
                    ) {
                    result = MergeState.UseB;
                    return result;
                }
            }


            // --- if both branches hold the same value, nothing needs to be merged
            else if (entry.DiffState[Branch.Both] == DiffState.Unmodified || ownerEntry.DiffState[Branch.Both] == DiffState.Unmodified) {
                // Both sides changed, but the property's or the owner's Both state is Unmodified,
                // so the values agree and A can be used.
                result = MergeState.UseA;
            }

            // -- this is the actual conflict finding/error reporting software
            else {
                // Any other pair, such as Modified in A and B with a Both state of Modified, is a
                // conflict.
                string message = string.Format("Property modified in {0} as well as {1}.", Branch.A, Branch.B);
                ConflictEntry conflict = new(Level.Normal, "Both Modified", message, this);
                // The property name goes into both lists since both branches changed it.
                conflict.ModifiedPropertiesA.Add(entry.Id.Name);
                conflict.ModifiedPropertiesB.Add(entry.Id.Name);
                // The conflict is attached to the owner entry, not the property entry.
                ownerEntry.Conflicts.Add(conflict);
                result = MergeState.Conflicted;
            }

            return result;
        }
    }
    #endregion
}
