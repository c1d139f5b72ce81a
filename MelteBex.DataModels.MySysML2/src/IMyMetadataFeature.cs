/*
 * Declares a feature that is also an annotating element, with an optional metaclass. Its
 * operations evaluate a base feature, classify it as semantic or syntactic, and return a syntax
 * element.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyMetadataFeature : IMyAnnotatingElement, IMyFeature
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyMetaclass Metaclass { get; }

        IEnumerable<IMySysMLElement> EvaluateFeature(IMyFeature BaseFeature);

        bool IsSemantic();

        bool IsSyntactic();

        IMySysMLElement SyntaxElement();
    }
}
