/*
 * Declares a relationship that pairs an inverted feature with its inverting feature, mapped onto
 * the Source and Target roles. Both are required and settable, while the owning feature is derived
 * and optional.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFeatureInverting : IMyRelationship
    {
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Role, "Source")]
        IMyFeature FeatureInverted { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Role, "Target")]
        IMyFeature InvertingFeature { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.RoleOfType, "OwningRelatedElement")]
        IMyFeature OwningFeature { get; }
    }
}
