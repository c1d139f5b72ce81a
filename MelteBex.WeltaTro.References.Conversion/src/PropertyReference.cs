using System;
using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references from call actions to operations.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Call Operation Reference")]
internal class PropertyReference : ReferenceBase, ICallOperationReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyReference"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public PropertyReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
        // This runs after the base constructor has resolved the target. A null, unresolved target
        // also fails the type test and throws.
        if ((TargetElement is IMyOperation) == false)
        {
            // Because of this guard, the cast in Operation always succeeds for a constructed
            // instance.
            throw new ArgumentException("Please only use this class when the target element is an operation");
        }
    }

    /// <summary>
    /// Gets the called operation.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyOperation Operation => TargetElement as IMyOperation;

    /// <summary>
    /// Gets the caller of the operation.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement Caller => SourceElement;
}
