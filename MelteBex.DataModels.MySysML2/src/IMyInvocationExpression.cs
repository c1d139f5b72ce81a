/*
 * Extends instantiation expressions with operations to check model-level evaluability against
 * visited features and to evaluate against a target element.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyInvocationExpression : IMyInstantiationExpression
    {
        bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited);

        IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target);
    }
}
