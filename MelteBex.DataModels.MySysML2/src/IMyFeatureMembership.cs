/*
 * Specializes owning membership for features. The owning namespace is exposed as a type and the
 * owned member element as a feature; both are derived and read-only, and each has exactly one
 * value.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFeatureMembership : IMyOwningMembership
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "MembershipOwningNamespace")]
        IMyType OwningType { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "OwnedMemberElement")]
        IMyFeature OwnedMemberFeature { get; }
    }
}
