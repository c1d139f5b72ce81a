using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.Extensions;

internal static class PropertyNameMapper
{
    /// <summary>
    /// Convert Json language names to WeltaTro Framework names. Mostly converting of "first letter to lower" but some special cases
    /// </summary>
    /// <param name="stringToConvert"></param>
    /// <param name="bagName"></param>
    /// <returns>corresponding value as string object in the framework</returns>
    public static string MapPropertyName(string stringToConvert, string bagName)
    {
        // An empty result tells callers to skip the property: everything in the "Files" bag and
        // the JSON "$id"/"$ref" markers are never mapped.
        if (bagName == "Files" || stringToConvert == "$id" || stringToConvert == "$ref")
        {
            return "";
        }

        if (bagName == "Children" && stringToConvert == "StereotypeInstances")
        {
            return  "AppliedStereotypeInstances";
        }

        if (!specialPropertyCases.TryGetValue(stringToConvert, out var newName))
        {
            // The default rule only lowers the first letter, e.g. "OwnerId" becomes "ownerId".
            newName = stringToConvert.FirstLetterToLower();
        }

        return newName;
    }

    private static readonly Dictionary<string, string> specialPropertyCases = new Dictionary<string, string>
    {
        { "MetaTypeAlias", "MetaClassName" },
        { "$type", "$type" }
    };
}
