using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing ConstructorExpression of ConstructorOperatorExpression.
  /// </summary>
  public interface IMyConstructorExpression : IMyInstantiationExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    // Implementation of operation = 'modelLevelEvaluable(in Visited : Set(Feature)[0..*])', Derived = 'false' 
    bool ModelLevelEvaluable(System.Collections.Generic.IEnumerable<IMyFeature> Visited);
  }
}
