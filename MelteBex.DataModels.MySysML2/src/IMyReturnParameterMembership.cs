/*
 * Declares a parameter membership that redeclares ParameterDirection with the same signature. One
 * public method on an implementing class satisfies both declarations.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyReturnParameterMembership : IMyParameterMembership, IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        FeatureDirectionKind ParameterDirection();
    }
}
