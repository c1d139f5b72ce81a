using MelteBex.DataModels.NoMagicXmi;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi.Extensions
{
    /// <summary>
    /// The NoMagic type of an object read by NoMagicXmiReader: the "xmiType" tag of the objects it
    /// creates itself (hrefs, profiles, stereotypes, diagram elements), else the type name it
    /// stores as "uriFragment".
    /// </summary>
    public static class NmXmiTypeExtensions
    {
        public static AllNmXmiTypes GetNmXmiType(this IReadOnlyIntermediateObject intermediateObject)
        {
            var metaInfo = intermediateObject.MetaInfo;
            return TypeProvider.GetNmXmiType(metaInfo.GetInfoTag("xmiType") ?? metaInfo.GetInfoTag("uriFragment"));
        }

        /// <summary>None for a null object.</summary>
        public static AllNmXmiTypes GetNmXmiTypeOrDefault(this IReadOnlyIntermediateObject intermediateObject)
            => intermediateObject == null ? AllNmXmiTypes.None : intermediateObject.GetNmXmiType();
    }
}
