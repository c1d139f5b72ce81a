/*
 * Declares a relationship from the intersected type, which is the owning related element, to the
 * intersecting type in the Target role. Both ends are required and derived.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyIntersecting : IMyRelationship
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.RoleOfType, "OwningRelatedElement")]
        IMyType TypeIntersected { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Role, "Target")]
        IMyType IntersectingType { get; }
    }
}
