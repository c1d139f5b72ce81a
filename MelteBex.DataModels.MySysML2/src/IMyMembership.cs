/*
 * Declares a relationship that places a member element in an owning namespace, with an optional
 * name, an optional short name and a visibility. It can also test whether two memberships are
 * distinguishable.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyMembership : IMyRelationship
    {
        /// <summary>
        /// This is the derived, read-only id of the member element, and lower bound 0 allows it to
        /// be absent.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string MemberElementId { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyNamespace MembershipOwningNamespace { get; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        string MemberShortName { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMySysMLElement MemberElement { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        string MemberName { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        VisibilityKind Visibility { get; set; }

        bool IsDistinguishableFrom(IMyMembership Other);
    }
}
