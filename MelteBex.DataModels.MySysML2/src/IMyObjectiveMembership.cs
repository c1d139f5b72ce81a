/*
 * Declares a feature membership whose owned member must be a requirement usage.
 * OwnedObjectiveRequirement redefines OwnedMemberFeature with exactly one value, and because it is
 * derived rather than set it has only a getter.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyObjectiveMembership : IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "OwnedMemberFeature")]
        IMyRequirementUsage OwnedObjectiveRequirement { get;}
    }
}
