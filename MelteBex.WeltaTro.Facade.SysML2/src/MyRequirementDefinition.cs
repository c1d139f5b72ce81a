/*
 * Presents an intermediate object as a requirement definition. Framed concerns, stakeholders,
 * actors and subject are taken from the specialized memberships among its feature memberships,
 * filtered through RemoveNull. Assumed and required constraints come only from owned feature
 * memberships and are split by each membership's Kind. Documentation bodies form the text, and the
 * requirement id is a stored string property.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyRequirementDefinition : MyConstraintDefinition, IMyRequirementDefinition
    {
        public MyRequirementDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        /// <summary>
        /// These lists search FeatureMembership, not the OwnedFeatureMembership used by the
        /// constraint lists below.
        /// </summary>
        public IEnumerable<IMyConcernUsage> FramedConcern => FeatureMembership.OfType<IMyFramedConcernMembership>().Select(i => i.OwnedConcern).RemoveNull();

        public IEnumerable<IMyPartUsage> StakeholderParameter => FeatureMembership.OfType<IMyStakeholderMembership>().Select(i => i.OwnedStakeholderParameter).RemoveNull();

        public IEnumerable<IMyPartUsage> ActorParameter => FeatureMembership.OfType<IMyActorMembership>().Select(i => i.OwnedActorParameter).RemoveNull();

        public IEnumerable<string> Text => Documentation.Select(i => i.Body).RemoveNull();

        public IMyUsage SubjectParameter
        {
            get {
                // Only the first subject membership counts, and with none the subject is null.
                var result = FeatureMembership.OfType<IMySubjectMembership>().FirstOrDefault();
                if( result == null)
                {
                    return null;
                }
                return result.OwnedSubjectParameter;
            }
        }

        /// <summary>
        /// A membership whose Kind is neither Assumption nor Requirement appears in neither
        /// constraint list.
        /// </summary>
        public IEnumerable<IMyConstraintUsage> AssumedConstraint { get => OwnedFeatureMembership.OfType<IMyRequirementConstraintMembership>().Where(i => i.Kind == RequirementConstraintKind.Assumption)
                                                                                                      .Select(i => i.OwnedConstraint).RemoveNull(); }
        public IEnumerable<IMyConstraintUsage> RequiredConstraint { get => OwnedFeatureMembership.OfType<IMyRequirementConstraintMembership>().Where(i => i.Kind == RequirementConstraintKind.Requirement)
                                                                                                      .Select(i => i.OwnedConstraint).RemoveNull(); }

        public string ReqId 
        {
            // Defaults to null when the property is absent.
            get => IntermediateObject.GetPropertyValue("mygrammar", "UmRequirementDefinition.__reqId", null);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("mygrammar", "UmRequirementDefinition.__reqId", value.ToInvariantString());
        }
    }
}
