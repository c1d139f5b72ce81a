using System.Linq;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references of the Uml 2.3 Property being used as an Optional Role played by an SPM Port 
/// which is being referenced by another element through a GuidTaggedValue strategy.
/// </summary>
[ReferenceName(DisplayName = "GUID Tagged Value Reference")]
internal class InteractionReference : ReferenceBase, IGuidTaggedValueReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="InteractionReference"/> class.
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public InteractionReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the element having the Tagged Value.
    /// </summary>
    public IMyNamedElement Owner => SourceElement;

    /// <summary>
    /// Gets the element being referenced via GUID.
    /// </summary>
    public IMyNamedElement ReferencedElement => TargetElement;

    /// <summary>
    /// Gets the Tagged Value containing the GUID reference.
    /// </summary>
    public ITaggedValue TaggedValue => ((IMyNamedElementExt)Owner).OwnedTaggedValues
        .Where(tv => tv.Value == ReferencedElement.Guid).FirstOrDefault();
}
