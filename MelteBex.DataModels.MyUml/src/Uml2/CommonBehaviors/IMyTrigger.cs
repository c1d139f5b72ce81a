/*
 * Declares a trigger as a named element that refers to exactly one event, connected under the name
 * TriggerEvent.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTrigger : Uml2.Classes.IMyNamedElement, IModelObject
    {
        [RA.Implementation(RA.ImplementationType.Connect, "TriggerEvent")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyEvent Event
        {
            get;
            set;
        }
    }
}
