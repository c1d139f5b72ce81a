/*
 * Describes a feature membership that tags its owned step with a TransitionFeatureKind, where
 * TransitionFeature is marked to be reached through OwnedMemberFeature.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyTransitionFeatureMembership : IMyFeatureMembership
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        TransitionFeatureKind Kind { get; set; }
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Navigation, "OwnedMemberFeature")]
        IMyStep TransitionFeature { get; }
    }
}
