/*
 * Element exception for conversion failures. Its constructors take the message first and reorder
 * the arguments for the base, which expects identifier, meta info, then message.
 */
using System;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class ConverterElementException : BaseElementException
    {
        public ConverterElementException(string message, Identifier identifier, IReadOnlyMetaInfo metaInfo)
            : base(identifier, metaInfo, message) { }

        public ConverterElementException(string message, Identifier identifier, IReadOnlyMetaInfo metaInfo, Exception innerException)
            : base(identifier, metaInfo, message, innerException) { }
    }
}
