using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Differencing of DifferencingRelationship.
  /// </summary>
  public interface IMyDifferencing : IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Type differenced of the Differencing.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Feature, "OwningRelatedElement")]
    IMyType TypeDifferenced { get; }

    /// <summary>
    /// Differencing type of the Differencing.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "Target")]
    IMyType DifferencingType { get; set; }
  }
}
