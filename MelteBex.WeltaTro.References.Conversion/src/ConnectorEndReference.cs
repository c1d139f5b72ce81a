using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references from grouping diagram elements to name spaces.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Classifier Reference")]
internal class ConnectorEndReference : ReferenceBase, IClassifierReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConnectorEndReference"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public ConnectorEndReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the classifier/behavior (Package or...).
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyClassifier Classifier => TargetElement as IMyClassifier;

    /// <summary>
    /// Provides a textual representation of this object.
    /// </summary>
    /// <returns>Textual representation of the reference.</returns>
    public override string ToString()
    {
        // A null Classifier or grouping prints as empty text. Grouping is the nearest
        // ancestor-or-self of the source that Grouping.IsGroup accepts, or null if there is none.
        return $"Source: {SourceElement}, {nameof(Classifier)}: {Classifier}, Grouping: {SourceGroupingElement}";
    }
}
