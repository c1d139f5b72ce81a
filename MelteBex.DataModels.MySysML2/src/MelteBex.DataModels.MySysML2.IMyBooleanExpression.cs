/*
 * Describes an expression with a derived predicate. The predicate may be absent, because its lower
 * bound is zero.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyBooleanExpression : IMyExpression
{
    /// <summary>
    /// Gets the Predicate.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyPredicate Predicate { get; }
}
