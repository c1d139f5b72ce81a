using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references of the Uml 2.3 Association
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Association Reference")]
internal class OwnedAttributeReference : ReferenceBase, IAssociationReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="OwnedAttributeReference"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public OwnedAttributeReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }
    /// <summary>
    /// The connected element of the source end of the Association.  The Owner of this Connectable is the Aggregate/Composite?
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IConnectable ConnectedElement
    {
        get
        {
            // This returns the same object as ConnectorTarget. A target that is not an
            // IMyConnectable makes the implicit conversion fail at compile time only if the types
            // change.
            return TargetElement;
        }
    }

    /// <summary>
    /// The owner of the two Association ends.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyAssociation Association
    {
        get
        {
            // Null when the source Guid did not resolve to a named element.
            var sourceElement = this.SourceElement;
            var owner = sourceElement?.Owner;
            // Null when the source has no owner or its owner is not an association.
            return owner as IMyAssociation;
        }
    }

    /// <summary>
    /// The Aggregate end part that is connected to the Source of the Association.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement ConnectorSource
    {
        get
        {
            var source = SourceElement;
            // Unlike the connector references, this goes up only one level. When the owner is an
            // association, this is the same object as Association.
            return source?.Owner;
        }
    }

    /// <summary>
    /// The Basic End part that is connected to the Target of the Association.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement ConnectorTarget
    {
        get
        {
            // Same value as ConnectedElement, typed as a plain named element.
            return TargetElement;
        }
    }
}
