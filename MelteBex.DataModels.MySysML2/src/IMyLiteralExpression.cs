/*
 * Declares the base literal expression, with operations for model-level evaluability and for
 * evaluation against a target element.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyLiteralExpression : IMyExpression
    {
        bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited);

        IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target);
    }
}
