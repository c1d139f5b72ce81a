/*
 * Declares a feature membership holding a constraint, with an optional settable Kind and two
 * required derived constraints. OwnedConstraint redefines OwnedMemberFeature, while
 * ReferencedConstraint carries no redefinition metadata.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRequirementConstraintMembership : IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        RequirementConstraintKind Kind { get; set;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "OwnedMemberFeature")]
        IMyConstraintUsage OwnedConstraint { get;}

        /// <summary>
        /// IMyRequirementVerificationMembership redefines this property as VerifiedRequirement.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyConstraintUsage ReferencedConstraint { get;}
    }
}
