/*
 * Declares the contract for a state definition: an action definition with derived access to its
 * owned states and to optional entry, do and exit actions, plus a settable parallel flag.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyStateDefinition : IMyActionDefinition
    {
        /// <summary>
        /// The upper bound of uint.MaxValue marks this as an unbounded collection, so an empty
        /// sequence is valid.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyStateUsage> State {get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage EntryAction {get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage DoAction { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage ExitAction { get; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsParallel { get; set; }
    }
}
