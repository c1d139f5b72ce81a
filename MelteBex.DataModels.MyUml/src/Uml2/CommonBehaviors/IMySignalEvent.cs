/*
 * Declares an event that refers to exactly one signal, connected under the name
 * SignalEventReference.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMySignalEvent : IMyEvent, IModelObject
    {
        [RA.Implementation(RA.ImplementationType.Connect, "SignalEventReference")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMySignal Signal
        {
            get;
            set;
        }
    }
}
