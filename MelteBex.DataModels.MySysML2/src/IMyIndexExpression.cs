/*
 * Declares an operator expression with an optional, settable operator string.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyIndexExpression : IMyOperatorExpression
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string Operator { get; set; }
    }
}
