using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// A state usage is both an action usage and an occurrence usage, and mirrors the entry, do and
    /// exit members of a state definition.
    /// </summary>
    public interface IMyStateUsage : IMyActionUsage, IMyOccurrenceUsage
    {
        /// <summary>
        /// Typed as behaviors rather than state definitions, so any behavior may appear in this
        /// sequence.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyBehavior> StateDefinition { get; }

        /// <summary>
        /// At most one; null when the state has no entry action.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage EntryAction { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage DoAction { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage ExitAction { get; }

        /// <summary>
        /// Stored flag; per the rule on IsSubstateUsage, a true value here makes that method return
        /// false.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsParallel { get; set; }

        /// <summary>
        /// The result shall be true if this StateUsage has an owning StateDefinition or is the target of a StateSubactionMembership. Moreover, the result shall be false if the isParallel attribute of this StateUsage is true, and if it is false, the result shall be true if the isParallel attribute of any ancestor StateUsage is true. Otherwise the result shall be as determined by the inherited rule for Behavior::isSubactionUsage.
        /// </summary>
        bool IsSubstateUsage(bool IsParallel);
    }
}
