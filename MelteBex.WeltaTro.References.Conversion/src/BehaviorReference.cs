using System;
using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references from call actions to behaviors.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Call Behavior Reference")]
internal class BehaviorReference : ReferenceBase, ICallBehaviorReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BehaviorReference"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public BehaviorReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
        // TargetElement is already resolved by the base constructor. An unresolved target is null,
        // and "null is IMyBehavior" is false, so it is rejected too.
        if ((TargetElement is IMyBehavior) == false)
        {
            // Because of this guard, Behavior is never null on a constructed instance.
            throw new ArgumentException("Please only use this class when the target element is a behavior");
        }
    }

    /// <summary>
    /// Gets the called behavior.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyBehavior Behavior => TargetElement as IMyBehavior;

    /// <summary>
    /// Gets the caller of the behavior.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement Caller => SourceElement;
}
