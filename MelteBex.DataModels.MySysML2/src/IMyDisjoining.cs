using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Disjoining of DisjoiningRelationship.
  /// </summary>
  public interface IMyDisjoining : IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// TypeDisjoined of the Disjoining.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1)]
    [Implementation(ImplementationType.Reference, "Source")]
    IMyType TypeDisjoined { get; set; }

    /// <summary>
    /// DisjoiningType of the Disjoining.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1)]
    [Implementation(ImplementationType.Reference, "Target")]
    IMyType DisjoiningType { get; set; }

    /// <summary>
    /// Owning type of the Disjoining.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Feature, "TypeDisjoined", "OwningRelatedElement")]
    IMyType OwningType { get; }
  }
}
