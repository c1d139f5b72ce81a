/*
 * Describes an action usage that is also an occurrence usage, with at most one derived expression
 * for the terminated occurrence.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyTerminateActionUsage : IMyActionUsage, IMyOccurrenceUsage
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyExpression TerminatedOccurrenceArgument { get; }
    }
}
