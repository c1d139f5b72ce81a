/*
 * Declares a literal expression holding a settable string value with lower bound 0.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyLiteralString : IMyLiteralExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string Value { get; set; }
    }
}
