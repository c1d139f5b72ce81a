using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing ControlNode of ControlNodeAsActionUsage.
  /// </summary>
  public interface IMyControlNode : IMyActionUsage, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage
  {
    // Implementation of operation = 'multiplicityHasBounds(Mult : Multiplicity[0..1], lower : Integer[0..1], upper : Integer[0..1])', Derived = 'false' 
    bool MultiplicityHasBounds(IMyMultiplicity Mult, int Lower, int Upper);
  }
}
