/*
 * Describes a relationship that maps a feature onto the Source end and its featuring type onto the
 * Target end, with an optional owning feature reached by checked navigation through FeatureOfType
 * and OwningRelatedElement.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyTypeFeaturing : IMyRelationship
    {
		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
		[Implementation(ImplementationType.Navigation, "Source")]
        IMyFeature FeatureOfType { get; set; }

		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
		[Implementation(ImplementationType.Navigation, "Target")]
        IMyType FeaturingType { get; set; }
        
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
		[Implementation(ImplementationType.NavigationWithChecks, "FeatureOfType", "OwningRelatedElement")]
		IMyFeature OwningFeatureOfType { get; }
    }
}
