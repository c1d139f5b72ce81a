using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    ///     The definition of an profile store.
    /// </summary>
    public interface IProfileStore : IModelReader
    {
        /// <summary>
        ///     Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is empty; otherwise, <c>false</c>.
        /// </value>
        bool IsEmpty { get; }

        /// <summary>
        ///     Adds an element to the profile store.
        /// </summary>
        /// <param name="element">The element.</param>
        void AddElement(IIntermediateElement element);

        /// <summary>
        ///     Gets the <see cref="ModelErrors" />.
        /// </summary>
        ModelErrors Errors { get; }
    }
}
