/*
 * Derives a concern usage's definitions by narrowing the inherited Definition sequence:
 * OccurrenceDefinition keeps classes sorted with Order(), ItemDefinition and PartDefinition narrow
 * that further, and IndividualDefinition picks an individual one. IsIndividual and PortionKind
 * live as properties of the intermediate object, written back through AddOrUpdateProperty.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyConcernUsage : MyRequirementUsage, IMyConcernUsage
  {
    public MyConcernUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IMyConcernDefinition ConcernDefinition => Definition.OfType<IMyConcernDefinition>().FirstOrDefault();

    public IEnumerable<IMyStructure> ItemDefinition => OccurrenceDefinition.SelectByKind<IMyStructure>();

    public IEnumerable<IMyPartDefinition> PartDefinition => ItemDefinition.SelectByKind<IMyPartDefinition>();

    public IEnumerable<IMyClass> OccurrenceDefinition => Definition.OfType<IMyClass>().Order();

    /// <summary>
    /// Filters twice: if no occurrence definition is individual it returns null, otherwise the
    /// first individual one in the sorted sequence.
    /// </summary>
    public IMyOccurrenceDefinition IndividualDefinition => OccurrenceDefinition.SelectByKind<IMyOccurrenceDefinition>().Where(definition => definition.IsIndividual).IsEmpty() ? null : OccurrenceDefinition.SelectByKind<IMyOccurrenceDefinition>().Where(definition => definition.IsIndividual).First();

    public bool IsIndividual
    {
      // An absent property reads as false.
      get => IntermediateObject.GetPropertyValue<bool>(MetaData.Occurrence, MetaData.Occurrence_IsIndividual, false);
      set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(MetaData.Occurrence, MetaData.Occurrence_IsIndividual, value.ToInvariantString());
    }

    public PortionKind PortionKind
    {
      // An unset portion kind reads as default(PortionKind).
      get => IntermediateObject.GetPropertyValue(MetaData.Step, MetaData.Step_PortionKind, default(PortionKind));
      set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(MetaData.Step, MetaData.Step_PortionKind, value.ToInvariantString());
    }
  }
}
