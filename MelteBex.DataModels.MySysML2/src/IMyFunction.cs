/*
 * Declares a behavior with a result. It exposes any number of expressions, exactly one result
 * feature and a derived flag for whether it can be evaluated at model level.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFunction : IMyBehavior
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyExpression> Expression { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyFeature Result { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool IsModelLevelEvaluable { get; }
    }
}
