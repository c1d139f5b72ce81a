/*
 * Wraps an intermediate object as a verification case usage and derives its verification case
 * definition and the requirements its objective verifies.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyVerificationCaseUsage : MyCaseUsage, IMyVerificationCaseUsage
  {
    public MyVerificationCaseUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IMyVerificationCaseDefinition VerificationCaseDefinition => Definition.OfType<IMyVerificationCaseDefinition>().FirstOrDefault();

    /// <summary>
    /// With no objective requirement this yields an empty list; otherwise it takes the verified
    /// requirement of each requirement verification membership of the objective, run through
    /// AsOrderedSet.
    /// </summary>
    public IEnumerable<IMyRequirementUsage> VerifiedRequirement => (ObjectiveRequirement is not null
        ? ObjectiveRequirement.FeatureMembership
            .OfType<IMyRequirementVerificationMembership>().Select(rq => rq.VerifiedRequirement!)
            .AsOrderedSet()
        : new List<IMyRequirementUsage>());
  }
}
