/*
 * Declares a boolean expression with an optional, settable flag that marks it as negated.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyInvariant : IMyBooleanExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsNegated { get; set; }
    }
}
