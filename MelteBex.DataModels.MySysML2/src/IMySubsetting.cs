/*
 * Describes a specialization between features, in which the subsetted and subsetting features are
 * mapped onto the inherited General and Specific ends, and an optional owning feature is reached
 * through OwningType.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySubsetting : IMySpecialization
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Navigation, "General")]
        IMyFeature SubsettedFeature { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Navigation, "Specific")]
        IMyFeature SubsettingFeature { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Navigation, "OwningType")]
        IMyFeature OwningFeature { get; }
    }
}
