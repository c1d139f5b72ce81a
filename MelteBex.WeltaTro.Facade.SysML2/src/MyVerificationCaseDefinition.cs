/*
 * Collects the requirements a verification case verifies from the memberships of its objective
 * requirement.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyVerificationCaseDefinition : MyCaseDefinition, IMyVerificationCaseDefinition
    {
        public MyVerificationCaseDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IEnumerable<IMyRequirementUsage> VerifiedRequirement
		{
			// Without an objective requirement an empty list is returned; otherwise each
			// requirement-verification membership contributes its verified requirement, passed
			// through AsOrderedSet.
			get => ObjectiveRequirement == null ? new List<IMyRequirementUsage>() : ObjectiveRequirement.FeatureMembership.OfType<IMyRequirementVerificationMembership>().Select(membership => membership.VerifiedRequirement).AsOrderedSet();
		}
	}
}
