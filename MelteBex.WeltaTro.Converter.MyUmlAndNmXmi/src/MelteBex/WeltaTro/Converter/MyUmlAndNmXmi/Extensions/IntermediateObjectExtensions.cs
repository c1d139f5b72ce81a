/*
 * Resolves an intermediate object's NoMagic XMI type by reading a type name from its meta info tag
 * and mapping it through TypeProvider. A null object is logged and yields the default value. A
 * missing or empty tag throws MissingMetaInfoTagException.
 */
using MelteBex.DataModels.NoMagicXmi;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Text;
namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi.Extensions
{
   public static  class IntermediateObjectExtensions
   {
        private static readonly ILogger logger = LogManager.CreateLogger<IntermediateObject>();
        internal static AllNmXmiTypes ToNmXmiType(this IReadOnlyIntermediateObject intermediateObject)
        {
            if (intermediateObject == null)
            {
                logger.LogDebug(StringTable.GetString(12715));
                return default;
            }
            string nmXmiType = intermediateObject.MetaInfo.GetInfoTag(StringTable.GetString(12566));
            if (string.IsNullOrEmpty(nmXmiType))
            {
                throw new MissingMetaInfoTagException(StringTable.GetString(12566), intermediateObject.Identifier, intermediateObject.MetaInfo);
            }
            AllNmXmiTypes nmXmiTypeType = TypeProvider.GetNmXmiType(nmXmiType);
            // An unknown type name also returns default, so a caller sees the same value for an
            // unknown name as for a null object.
            if (nmXmiTypeType == default)
            {
                ConverterElementException e = new ConverterElementException($"{StringTable.GetString(12597)}{nmXmiType}{StringTable.GetString(13001)}", intermediateObject.Identifier, intermediateObject.MetaInfo);
                logger.LogDebug(e, e.Message);
            }
            return nmXmiTypeType;
        }
    }
}
