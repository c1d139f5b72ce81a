using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references from a sequence message to an operation.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Sequence Message Operation Reference")]
internal class MessageReference : ReferenceBase, ISequenceMessageOperationReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MessageReference"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public MessageReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the operation invoked by the reference.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyOperation Operation => TargetElement as IMyOperation;

    /// <summary>
    /// Gets the connector containing the reference.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IConnection Connector => SourceElement?.Owner as IConnection;

    /// <summary>
    /// Gets the element that is the source of the sequence message.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement ConnectorSource => SourceElement?.Owner?.Owner;

    /// <summary>
    /// Gets the element that is the target of the sequence message.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement ConnectorTarget => TargetElement;
}
