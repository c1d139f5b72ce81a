/*
 * Declares a membership that is both a requirement constraint membership and a feature membership.
 * It narrows the owned and referenced constraints to concern usages through the OwnedConstraint
 * and ReferencedConstraint roles, leaving Kind as its only settable member.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFramedConcernMembership : IMyRequirementConstraintMembership, IMyFeatureMembership
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        RequirementConstraintKind Kind { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "OwnedConstraint")]
        IMyConcernUsage OwnedConcern { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "ReferencedConstraint")]
        IMyConcernUsage ReferencedConcern { get; }
    }
}
