/*
 * Describes an operator expression with a read-only Operator string. The string may be absent,
 * because its lower bound is zero.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyCollectExpression : IMyOperatorExpression
{
    /// <summary>
    /// Gets the Operator.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1)]
    string Operator { get; }
}
