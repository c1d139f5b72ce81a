/*
 * Declares a literal expression holding a settable 32-bit int value.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyLiteralInteger : IMyLiteralExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        int Value { get; set; }
    }
}
