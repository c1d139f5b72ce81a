namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Numeric ID, valid only within the current repository or model file; use the GUID to identify
    /// an object across repositories.
    /// </summary>
    public interface IEAIdObj : ITypedObject
    {
        /// <summary>
        /// Data type: Int<br />
        /// Unique ID of the element in the current repository / model file
        /// </summary>
        int Id { get; }
    }
}
