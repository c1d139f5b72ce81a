using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;

/// <summary>
/// Serves as a wrapper for references from an operation to the return type of the operation.
/// </summary>
[ReferenceName(DisplayName = "Operation Return Type Reference")]
internal class OperationReference : ReferenceBase, IOperationReturnTypeReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="OperationReference"/> class.
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public OperationReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the operation object.
    /// </summary>
    public IMyOperation Operation => SourceElement as IMyOperation;

    /// <summary>
    /// Gets the return type object.
    /// </summary>
    public IMyNamedElement ReturnType => TargetElement;
}
