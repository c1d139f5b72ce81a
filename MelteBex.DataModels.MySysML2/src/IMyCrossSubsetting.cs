using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing CrossSubsetting of CrossSubsetting.
  /// </summary>
  public interface IMyCrossSubsetting : IMySubsetting, IMySpecialization, IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Crossed feature of the CrossSubsetting.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1)]
    [Implementation(ImplementationType.Reference, "SubsettedFeature")]
    IMyFeature CrossedFeature { get; set; }

    /// <summary>
    /// Crossing feature of the CrossSubsetting.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "OwningFeature", "SubsettingFeature")]
    IMyFeature CrossingFeature { get; }
  }
}
