/*
 * Declares a reference holding an operation and a trigger, exposed only through private properties
 * that return the stored readonly fields unchanged.
 */
using MelteBex.WeltaTro.References.DataModels;


[ReferenceName(DisplayName = "Trigger Operation Reference")]
class TriggerOperationReference : ReferenceBase
{
    private readonly MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation operation;
    private readonly MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger trigger;

    private MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation Operation => this.operation;
    
    private MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger Trigger => this.trigger;
}
