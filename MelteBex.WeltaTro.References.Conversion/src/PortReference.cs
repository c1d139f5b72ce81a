using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Reference to the nested information flows of a connector.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Connector with Realized Information Flows")]
internal class PortReference : ReferenceBase, IConnectorWithRealizedInformationFlows
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PortReference" /> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public PortReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the the information items.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IEnumerable<IMyClassifier> InformationItems => (TargetElement as IMyInformationFlow)?.ConveyedClassifiers;

    /// <summary>
    /// Gets the realized information flow.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyRelationship RealizedInformationFlow => TargetElement as IMyRelationship;

    /// <summary>
    /// Gets the connector.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IConnection Connector => SourceElement as IConnection;

    /// <summary>
    /// Gets the element that is the source of the information flow.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement ConnectorSource => SourceElement?.Owner;

    /// <summary>
    /// Gets the element that is the target of the information flow.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement ConnectorTarget => TargetElement;
}
