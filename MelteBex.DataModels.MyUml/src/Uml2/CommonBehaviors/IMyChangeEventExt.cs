/*
 * Adds an optional monitored property to change events. Its connection is named EventProperty,
 * which is the same name the time-event extension uses for its provider property.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyChangeEventExt
    {
        [RA.Implementation(RA.ImplementationType.Connect, "EventProperty")]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty MonitoredProperty
        {
            get;
            set;
        }
    }
}
