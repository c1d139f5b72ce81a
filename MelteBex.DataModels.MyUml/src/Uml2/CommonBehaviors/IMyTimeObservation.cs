/*
 * Declares a time observation with a required flag defaulting to false and one required named
 * element connected as Event. Unlike the duration observation, it refers to a single element
 * rather than a first and a second.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTimeObservation : IMyObservation, IModelObject
    {
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        bool FirstEvent
        {
            get;
            set;
        }
		
        [RA.Implementation(RA.ImplementationType.Connect, "Event")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Event
        {
            get;
            set;
        }
    }
}
