/*
 * Abstract base for exceptions tied to one model element. Besides the message and the optional
 * inner exception kept by Exception, it stores the element's identifier and read-only meta info
 * for the code that catches it.
 */
using System;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public abstract partial class BaseElementException : Exception
    {
        private readonly Identifier _guid;
        private readonly IReadOnlyMetaInfo _metaInfo;

        public Identifier Guid => _guid;

        public IReadOnlyMetaInfo MetaInfo => _metaInfo;

        /// <summary>
        /// Shorthand for the full constructor with no inner exception.
        /// </summary>
        protected BaseElementException(Identifier guid, IReadOnlyMetaInfo metaInfo, string message)
            : this(guid, metaInfo, message, null) { }

        protected BaseElementException(Identifier guid, IReadOnlyMetaInfo metaInfo, string message, Exception innerException)
            : base(message, innerException)
        {
            _guid = guid;
            _metaInfo = metaInfo;
        }
    }
}
