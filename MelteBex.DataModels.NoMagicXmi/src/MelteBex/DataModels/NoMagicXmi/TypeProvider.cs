/*
 * Turns a type name into an AllNmXmiTypes value and returns None for null, empty or unparsable
 * input.
 */
using System;

namespace MelteBex.DataModels.NoMagicXmi;

public static class TypeProvider
{
    public static AllNmXmiTypes GetNmXmiType(string nmXmiTypeString)
    {
        if (!string.IsNullOrEmpty(nmXmiTypeString))
        {
            // This overload is case-sensitive and also accepts numeric strings.
            if (Enum.TryParse(nmXmiTypeString, out AllNmXmiTypes result))
            {
                return result;
            }
        }

        return AllNmXmiTypes.None;
    }
}
