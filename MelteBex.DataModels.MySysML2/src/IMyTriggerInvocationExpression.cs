/*
 * Describes an invocation expression with a settable TriggerKind and a query for the type it
 * instantiates.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyTriggerInvocationExpression : IMyInvocationExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        TriggerKind Kind { get; set; }
        IMyType InstantiatedType();
    }
}
