/*
 * Declares an invocation and instantiation expression that carries an optional, settable Operator
 * string. Its InstantiatedType operation returns an IMyType.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyOperatorExpression : IMyInvocationExpression, IMyInstantiationExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string Operator { get; set;}

        IMyType InstantiatedType();
    }
}
