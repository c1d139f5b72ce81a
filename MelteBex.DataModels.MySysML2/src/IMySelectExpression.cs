/*
 * Declares an operator expression that redeclares Operator as getter-only. The setter declared on
 * IMyOperatorExpression is still reachable through that interface, because this declaration hides
 * it rather than removing it.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySelectExpression : IMyOperatorExpression, IMyInvocationExpression, IMyInstantiationExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string Operator { get; }
    }
}
