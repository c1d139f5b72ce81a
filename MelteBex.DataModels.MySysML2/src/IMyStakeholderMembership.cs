/*
 * Declares a parameter membership whose owned parameter is a part usage. OwnedStakeholderParameter
 * redefines OwnedMemberParameter, takes exactly one value, and is derived and readable only.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyStakeholderMembership : IMyParameterMembership, IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "OwnedMemberParameter")]
        IMyPartUsage OwnedStakeholderParameter { get;}
    }
}
