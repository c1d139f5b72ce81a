/*
 * Extends a loop action with a sequence argument expression and a loop variable reference usage.
 * Each has exactly one value and is derived.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyForLoopActionUsage : IMyLoopActionUsage
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyExpression SeqArgument { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyReferenceUsage LoopVariable { get; }
    }
}
