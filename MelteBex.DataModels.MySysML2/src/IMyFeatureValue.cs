/*
 * Declares an owning membership that binds a value expression to a feature. The feature is read
 * from the owning namespace and the expression from the owned member element.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFeatureValue : IMyOwningMembership
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.RoleOfType, "MembershipOwningNamespace")]
        IMyFeature FeatureWithValue { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "OwnedMemberElement")]
        IMyExpression Value { get; }

        /// <summary>
        /// This optional flag is settable independently of IsDefault.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsInitial { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsDefault { get; set; }
    }
}
