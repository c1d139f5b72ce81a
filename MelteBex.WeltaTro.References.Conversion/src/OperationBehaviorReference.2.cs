using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

/// <summary>
/// Serves as a wrapper for references from an operation to a behavior.
/// </summary>
[ReferenceName(DisplayName = "Operation Behavior Reference")]
internal class OperationBehaviorReference : ReferenceBase
{
    /// <summary>
    /// There is no declared constructor, so the internal parameterless ReferenceBase constructor
    /// runs and these fields, the base ends and the factory all stay null.
    /// </summary>
    private readonly IMyBehavior behavior;
    private readonly IMyOperation operation;

    /// <summary>
    /// Gets the behavior of the reference.
    /// </summary>
    private IMyBehavior Behavior => this.behavior;

    /// <summary>
    /// Gets the operation containing the reference.
    /// </summary>
    private IMyOperation Operation => this.operation;
}
