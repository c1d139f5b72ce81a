using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing EnumerationDefinition of EnumerationDefinition.
  /// </summary>
  public interface IMyEnumerationDefinition : IMyAttributeDefinition, IMyDataType, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyDefinition
  {
    /// <summary>
    /// Enumerated value of the EnumerationDefinition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyEnumerationUsage> EnumeratedValue { get; }

    /// <summary>
    /// Is variation of the EnumerationDefinition.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    new bool IsVariation { get; set; }
  }
}
