/*
 * Declares a membership that owns its member. OwnedMemberElement is required and derived, while
 * the Id, ShortName and Name strings describe that element and are each bounded 0..1, so any of
 * them may be absent.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyOwningMembership : IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMySysMLElement OwnedMemberElement { get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string OwnedMemberElementId { get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string OwnedMemberShortName { get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string OwnedMemberName { get;}
        /// <summary>
        /// Path is also declared on IMyRelationship, which this interface inherits.
        /// </summary>
        string Path();
    }
}
