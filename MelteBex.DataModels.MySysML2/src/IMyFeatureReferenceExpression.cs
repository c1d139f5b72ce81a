/*
 * Declares an expression that refers to exactly one derived feature. It can test whether it is
 * evaluable at model level and can evaluate itself against a target element.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFeatureReferenceExpression : IMyExpression
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyFeature Referent { get; }

        bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited);

        IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target);
    }
}
