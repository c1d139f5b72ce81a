/*
 * Converts a type name string to an AllNmXmiTypes value, falling back to None for null, empty or
 * unparsable input.
 */
using System;

namespace MelteBex.DataModels.NoMagicXmi
{
    public static class TypeProvider
    {
        public static AllNmXmiTypes GetNmXmiType(string nmXmiTypeString)
        {
            // Enum.TryParse is case-sensitive here and also accepts numeric strings and
            // comma-separated names.
            if (!string.IsNullOrEmpty(nmXmiTypeString) && Enum.TryParse(nmXmiTypeString, out AllNmXmiTypes nmXmiType))
            {
                return nmXmiType;
            }
            return AllNmXmiTypes.None;
        }
    }
}
