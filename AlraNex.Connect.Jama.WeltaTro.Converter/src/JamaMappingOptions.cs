/*
 * Fixes the Jama-specific names the base mapping options use, passing them with the caller's
 * mapping string and an empty final argument.
 */
using AlraNex.Connect.Common.Mapping;

internal class JamaMappingOptions : MappingOptions
{
    public JamaMappingOptions(string mappingString)
        : base(mappingString,
            "Jama",
            "JamaType",
            "jama_id",
            "CreatedByJamaConversion",
            "")
    {
    }
}
