namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Represents an interface that defines objects with an Id and a Name property.
    /// </summary>
    public interface INamedElement : IEAIdObj
    {
        /// <summary>
        /// Gets the name associated with this interface.
        /// </summary>
        /// <returns>
        /// The name as a string.
        /// </returns>
        string Name { get; }
    }
}
