/*
 * Element exception with a fixed message about a referenced repository that is absent during
 * reference initialisation.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class InvalidRepositoryException : BaseElementException
    {
        /// <summary>
        /// Accepts a null object: the identifier then becomes null and a freshly constructed
        /// MetaInfo is passed instead, so the base always receives meta info.
        /// </summary>
        public InvalidRepositoryException(IIntermediateObject intermediateObject)
            : this(intermediateObject?.Identifier, intermediateObject != null ? intermediateObject.MetaInfo : new MetaInfo()) { }

        public InvalidRepositoryException(Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, $"Referenced repository does not exist during {nameof(IIntermediateObject)}.InitializeReferences().") { }
    }
}
