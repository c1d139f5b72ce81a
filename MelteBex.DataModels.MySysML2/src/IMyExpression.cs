using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Expression of Expression.
  /// </summary>
  public interface IMyExpression : IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Function of the Expression.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    new IMyFunction Function { get; }

    /// <summary>
    /// Result of the Expression.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    new IMyFeature Result { get; }

    /// <summary>
    /// Is model level evaluable of the Expression.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    bool IsModelLevelEvaluable { get; }

    // Implementation of operation = 'modelLevelEvaluable(in Visited : Set(Feature)[0..*])', Derived = 'false' 
    bool ModelLevelEvaluable(System.Collections.Generic.IEnumerable<IMyFeature> Visited);

    // Implementation of operation = 'evaluate(target : Element[0..1])', Derived = 'false' 
    System.Collections.Generic.IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target);

    // Implementation of operation = 'checkCondition(target : Element[0..1])', Derived = 'false' 
    bool CheckCondition(IMySysMLElement Target);
  }
}
