using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Dependency of Dependency.
  /// </summary>
  public interface IMyDependency : IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Client of the Dependency.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 1)]
    [Implementation(ImplementationType.Reference, "Source")]
    System.Collections.Generic.IEnumerable<IMySysMLElement> Client { get; set; }

    /// <summary>
    /// Supplier of the Dependency.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 1)]
    [Implementation(ImplementationType.Reference, "Target")]
    System.Collections.Generic.IEnumerable<IMySysMLElement> Supplier { get; set; }
  }
}
