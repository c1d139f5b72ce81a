/*
 * Declares a subsetting whose two ends are named for features. RedefiningFeature redefines
 * SubsettingFeature and RedefinedFeature redefines SubsettedFeature, and each is settable and
 * bounded 1..1.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRedefinition : IMySubsetting, IMySpecialization, IMyRelationship, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(UmlImplementationType.Redefines, "SubsettingFeature")]
        IMyFeature RedefiningFeature { get; set;}

        /// <summary>
        /// Both ends are typed IMyFeature, so either end accepts any feature.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(UmlImplementationType.Redefines, "SubsettedFeature")]
        IMyFeature RedefinedFeature { get; set;}
    }
}
