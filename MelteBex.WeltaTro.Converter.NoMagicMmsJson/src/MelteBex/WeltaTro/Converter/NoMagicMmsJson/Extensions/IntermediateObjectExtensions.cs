/*
 * Reads back an intermediate object's MMS type from the meta info tag that Convert writes under
 * the same key.
 */
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;
using System;

namespace MelteBex.WeltaTro.Converter.NoMagicMmsJson.Extensions
{
    public static class IntermediateObjectExtensions
    {
        public static string GetMmsType(this IReadOnlyIntermediateObject io)
        {
            return io.MetaInfo.GetInfoTag(Adapter.NoMagicMmsJson.PropertyMapping.IntermediateDataMagicTypeKey);
        }
    }
}
