using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing ConstraintUsage of ConstraintUsageAsBooleanExpression.
  /// </summary>
  public interface IMyConstraintUsage : IMyBooleanExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage
  {
    /// <summary>
    /// Constraint definition of the ConstraintUsage.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyPredicate ConstraintDefinition { get; }

    // Implementation of operation = 'namingFeature()', Derived = 'false'
    IMyFeature NamingFeature();

    // Implementation of operation = 'modelLevelEvaluable(in Visited : Set(Feature)[0..*])', Derived = 'false' 
    bool ModelLevelEvaluable(System.Collections.Generic.IEnumerable<IMyFeature> Visited);
  }
}
