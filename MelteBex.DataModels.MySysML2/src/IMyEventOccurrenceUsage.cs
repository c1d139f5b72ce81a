using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing EventOccurrenceUsage of EventOccurrenceUsage.
  /// </summary>
  public interface IMyEventOccurrenceUsage : IMyOccurrenceUsage, IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Event occurrence of the EventOccurrenceUsage.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMyOccurrenceUsage EventOccurrence { get; }

    /// <summary>
    /// Is reference of the EventOccurrenceUsage.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    bool IsReference { get; }
  }
}
