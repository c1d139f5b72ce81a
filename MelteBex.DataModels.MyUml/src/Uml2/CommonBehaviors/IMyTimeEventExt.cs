/*
 * Adds an optional property reference to time events. It is connected as EventProperty, the same
 * connection name the change-event extension uses for MonitoredProperty.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTimeEventExt
    {
        [RA.Implementation(RA.ImplementationType.Connect, "EventProperty")]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty TimeProviderProperty
        {
            get;
            set;
        }
    }
}
