/*
 * Describes a relationship in which an owning type is unioned with a target type, where
 * TypeUnioned is derived by checked navigation of OwningRelatedElement and UnioningType maps to
 * Target.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyUnioning : IMyRelationship
    {
		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
		[Implementation(ImplementationType.NavigationWithChecks, "OwningRelatedElement")]
        IMyType TypeUnioned { get; }
		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
		[Implementation(ImplementationType.Navigation, "Target")]
        IMyType UnioningType { get; set; }
    }
}
