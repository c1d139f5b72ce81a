/*
 * Declares a feature membership whose single owned member is a parameter feature, with
 * OwnedMemberParameter redefining OwnedMemberFeature. Its ParameterDirection operation returns a
 * FeatureDirectionKind and is redeclared by IMyReturnParameterMembership.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyParameterMembership : IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "OwnedMemberFeature")]
        IMyFeature OwnedMemberParameter { get;}

        //operations
        FeatureDirectionKind ParameterDirection();
    }
}
