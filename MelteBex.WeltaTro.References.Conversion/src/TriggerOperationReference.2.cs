using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Serves as a wrapper for references [UML] Operation -> [UML] MyTrigger with EventType=CallEvent.
/// </summary>
[ReferenceName(DisplayName = "Trigger Operation Reference")]
internal class TriggerOperationReference : ReferenceBase
{
    /// <summary>
    /// There is no declared constructor, so the parameterless ReferenceBase constructor runs and
    /// these fields, SourceElement, TargetElement and Factory all remain null.
    /// </summary>
    private readonly IMyOperation operation;
    private readonly IMyTrigger trigger;

    /// <summary>
    /// Gets the operation containing the reference.
    /// </summary>
    private IMyOperation Operation => this.operation;

    /// <summary>
    /// Gets the trigger that references the operation.
    /// </summary>
    private IMyTrigger Trigger => this.trigger;
}
