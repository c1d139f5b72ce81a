/*
 * Declares a literal expression whose value is a single settable boolean.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyLiteralBoolean : IMyLiteralExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool Value { get; set; }
    }
}
