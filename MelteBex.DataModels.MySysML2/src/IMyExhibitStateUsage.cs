using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing ExhibitStateUsage of ExhibitStateUsage.
  /// </summary>
  public interface IMyExhibitStateUsage : IMyStateUsage, IMyActionUsage, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage, IMyPerformActionUsage, IMyEventOccurrenceUsage
  {
    /// <summary>
    /// Exhibited state of the ExhibitStateUsage.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMyStateUsage ExhibitedState { get; }
  }
}
