using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// This class will be used by every help content reference directive that does not specify another reference. It is used for the references that do not
/// need any additional type informations.
/// </summary>
[ReferenceName(DisplayName = "Generic Reference")]
internal class UnresolvedReference : ReferenceBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UnresolvedReference"/> class.
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public UnresolvedReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }
}
