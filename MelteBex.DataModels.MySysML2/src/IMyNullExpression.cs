/*
 * Declares an expression type with two operations. ModelLevelEvaluable takes the features already
 * visited and returns a bool, and Evaluate maps a target element to a sequence of elements.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyNullExpression : IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        //operations
        bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited);
        IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target);
    }
}
