using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references from a transition to a trigger.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Transition Trigger Reference")]
internal class TransitionReference : ReferenceBase, ITransitionTriggerReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TransitionReference"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public TransitionReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the target trigger element.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyTrigger Trigger => TargetElement as IMyTrigger;
}
