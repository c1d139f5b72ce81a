namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// An element of the intermediate model: an object (IIntermediateObject) or a reference
    /// (IntermediateReference). Callers tell the two apart by type.
    /// </summary>
    public interface IIntermediateElement
    {
    }
}
