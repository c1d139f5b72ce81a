/*
 * Describes a feature membership that tags its owned action with a StateSubactionKind, where
 * Action is marked to be reached through OwnedMemberFeature rather than stored separately.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyStateSubactionMembership : IMyFeatureMembership
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        StateSubactionKind Kind { get; set; }

		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
		[Implementation(ImplementationType.Navigation, "OwnedMemberFeature")]
        IMyActionUsage Action { get; }
    }
}
