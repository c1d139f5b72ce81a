/*
 * Declares a subsetting with a settable ReferencedFeature that redefines SubsettedFeature,
 * together with a derived ReferencingFeature.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyReferenceSubsetting : IMySubsetting, IMySpecialization, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(UmlImplementationType.Redefines, "SubsettedFeature")]
        IMyFeature ReferencedFeature { get; set;}

        /// <summary>
        /// The object array lists two redefined names, so this one property replaces both
        /// SubsettingFeature and OwningFeature. Because it is derived, it has no setter.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, new object[] { "SubsettingFeature", "OwningFeature" } )]
        IMyFeature ReferencingFeature { get;}
    }
}
