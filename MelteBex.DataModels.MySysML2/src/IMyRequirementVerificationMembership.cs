/*
 * Declares a requirement constraint membership whose constraints are requirement usages.
 * OwnedRequirement redefines OwnedConstraint and VerifiedRequirement redefines
 * ReferencedConstraint, and both are required and derived.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRequirementVerificationMembership : IMyRequirementConstraintMembership, IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "OwnedConstraint")]
        IMyRequirementUsage OwnedRequirement { get;}

        /// <summary>
        /// Kind is redeclared with the same type and 0..1 bounds as on
        /// IMyRequirementConstraintMembership. A single public Kind property on an implementing
        /// class satisfies both declarations.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        RequirementConstraintKind Kind { get; set;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "ReferencedConstraint")]
        IMyRequirementUsage VerifiedRequirement { get;}
    }
}
