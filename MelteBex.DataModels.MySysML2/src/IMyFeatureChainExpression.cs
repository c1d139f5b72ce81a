using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing FeatureChainExpression of FeatureChainExpression.
  /// </summary>
  public interface IMyFeatureChainExpression : IMyOperatorExpression, IMyInvocationExpression, IMyInstantiationExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Operator of the FeatureChainExpression.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    new string Operator { get; set; }

    /// <summary>
    /// Target feature of the FeatureChainExpression.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMyFeature TargetFeature { get; }

    // Implementation of operation = 'sourceTargetFeature()', Derived = 'false' 
    IMyFeature SourceTargetFeature();
  }
}
