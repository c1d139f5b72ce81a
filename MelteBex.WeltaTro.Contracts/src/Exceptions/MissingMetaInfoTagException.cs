/*
 * Element exception whose message names the missing meta info tag, e.g. tag Author gives Missing
 * meta info tag Author!; the second constructor also keeps an inner exception.
 */
using System;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class MissingMetaInfoTagException : BaseElementException
    {
        public MissingMetaInfoTagException(string tagName, Identifier guid, IReadOnlyMetaInfo metaInfo)
            : base(guid, metaInfo, $"Missing meta info tag {tagName}!") { }

        public MissingMetaInfoTagException(string tagName, Identifier guid, IReadOnlyMetaInfo metaInfo, Exception innerException)
            : base(guid, metaInfo, $"Missing meta info tag {tagName}!", innerException) { }
    }
}
