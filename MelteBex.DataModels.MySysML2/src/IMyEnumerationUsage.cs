using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing EnumerationUsage of EnumeratedValue.
  /// </summary>
  public interface IMyEnumerationUsage : IMyAttributeUsage, IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Enumeration definition of the EnumerationUsage.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMyEnumerationDefinition EnumerationDefinition { get; }
  }
}
