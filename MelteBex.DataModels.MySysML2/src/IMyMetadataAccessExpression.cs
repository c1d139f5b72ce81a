/*
 * Declares an expression that refers to one derived element. It offers an evaluability check,
 * evaluation against a target element and a query for its metaclass feature.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyMetadataAccessExpression : IMyExpression
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMySysMLElement ReferencedElement { get; }

        bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited);

        IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target);

        IMyMetadataFeature MetaclassFeature();
    }
}
