/*
 * Derives a case usage's actor, subject, objective and definition by filtering the inherited
 * FeatureMembership and Definition sequences by kind; each property is recomputed on every read
 * and stores nothing.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MySysML;


namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyCaseUsage : MyCalculationUsage, IMyCaseUsage
  {
    public MyCaseUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IEnumerable<IMyPartUsage> ActorParameter => FeatureMembership.OfType<IMyActorMembership>()
      .Select(membership => membership.OwnedActorParameter)
      .RemoveNull();

    public IMyCaseDefinition CaseDefinition => Definition.OfType<IMyCaseDefinition>().FirstOrDefault();

    public IMyRequirementUsage ObjectiveRequirement => FeatureMembership.SelectByKind<IMyObjectiveMembership>()
      .Select(membership => membership.OwnedObjectiveRequirement)
      .RemoveNull()
      .FirstOrDefault();

    /// <summary>
    /// Uses only the first subject membership; with none, the null-conditional returns null rather
    /// than throwing.
    /// </summary>
    public IMyUsage SubjectParameter => FeatureMembership.OfType<IMySubjectMembership>()
      .FirstOrDefault()?
      .OwnedSubjectParameter;
  }
}
