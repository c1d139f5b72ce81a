using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a generic reference class.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
internal abstract class ReferenceBase : IReference
{
    /// <summary>
    /// Kept so subclasses can resolve further model objects by Guid through Factory, as
    /// GeneralReference does for a source's owner.
    /// </summary>
    private readonly IWeltaTroFactory weltaTroFactory;
    private readonly IntermediateReference intermediateReference;
    /// <summary>
    /// Both ends are resolved once, in the constructor. Later changes to the model are not
    /// reflected here.
    /// </summary>
    private readonly IMyNamedElement sourceElement;
    private readonly IMyNamedElement targetElement;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReferenceBase"/> class.
    /// </summary>
    internal ReferenceBase()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReferenceBase"/> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    internal ReferenceBase(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory)
    {
        // The factory is checked before the intermediate reference, so a call with both null
        // reports weltaTroFactory.
        if (weltaTroFactory == null)
        {
            throw new ArgumentNullException(nameof(weltaTroFactory));
        }

        if (intermediateReference == null)
        {
            throw new ArgumentNullException(nameof(intermediateReference));
        }

        // Only the intermediate reference itself is null-checked. Its Source and Target must be
        // non-null to reach the lookups below.
        this.intermediateReference = intermediateReference;

        // The "as" cast leaves the end null when the Guid resolves to something that is not an
        // IMyNamedElement.
        this.sourceElement = weltaTroFactory.GetModelObjectByGuid(intermediateReference.Source.Id) as IMyNamedElement;
        this.weltaTroFactory = weltaTroFactory;
        // Subclass constructors such as BehaviorReference test TargetElement right after this
        // constructor returns, so the target must be resolved here and not lazily.
        this.targetElement = weltaTroFactory.GetModelObjectByGuid(intermediateReference.Target.Id) as IMyNamedElement;
    }

    /// <summary>
    /// Gets the <see cref="IWeltaTroFactory"/> used for generating the reference.
    /// </summary>
    protected IWeltaTroFactory Factory => this.weltaTroFactory;

    /// <summary>
    /// Gets the Intermediate Reference that is getting encapsulated and blown into a real binding.
    /// </summary>
    protected IntermediateReference Reference => this.intermediateReference;

    /// <summary>
    /// Gets the object that contains the hyperlink.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1400:AccessModifierMustBeDeclared", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement SourceElement => this.sourceElement;

    /// <summary>
    /// Gets the element targeted by a hyperlink.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement TargetElement => this.targetElement;

    /// <summary>
    /// Gets the container of the source reference element containing the elements grouping hyperlink.
    /// </summary>
    /// <remarks>
    /// Necessary for queries on bindings.
    /// </remarks>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement SourceGroupingElement => this.SourceElement.GetAncestorsAndSelf().Where(Grouping.IsGroup).FirstOrDefault();

    /// <summary>
    /// Gets the container of the target reference element containing the elements grouping hyperlink.
    /// </summary>
    /// <remarks>
    /// Necessary for queries on bindings.
    /// </remarks>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement TargetGroupingElement => this.TargetElement.GetAncestorsAndSelf().Where(Grouping.IsGroup).FirstOrDefault();
}
