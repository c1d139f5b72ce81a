/*
 * Converts AllSysMLTypes values to and from text through delegates that EnumMethodBuilder builds
 * once into the static fields and that every later call reuses. Null, or in MapToSysMLType empty,
 * input is turned into None or false before any delegate runs.
 */
using System.Runtime.CompilerServices;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// Enum text conversion and name checks for AllSysMLTypes, the SysML counterpart of MyUmlTypeExtension.
    /// </summary>
    public static class MySysMLTypeExtension
    {
        private static readonly System.Func<string, bool> AllSysMLTypesCheck = EnumMethodBuilder.GetFastEnumCheck<AllSysMLTypes>();
        private static readonly System.Func<string, AllSysMLTypes> AllSysMLTypesParser = EnumMethodBuilder.GetFastEnumParser(AllSysMLTypes.None);
        private static readonly System.Func<AllSysMLTypes, string> AllSysMLTypesToString = EnumMethodBuilder.GetFastToString<AllSysMLTypes>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToStringFast(this AllSysMLTypes sysMLType) => AllSysMLTypesToString(sysMLType);

        /// <summary>
        /// Null maps to None without calling the parser; other text gets what the parser returns,
        /// which for an unknown name is the None it was built with.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static AllSysMLTypes ToSysMLType(this string sysMLType) => sysMLType == null ? AllSysMLTypes.None : AllSysMLTypesParser(sysMLType);

        /// <summary>
        /// Null gives false instead of reaching the check delegate.
        /// </summary>
        public static bool DoesAllSysMLTypesContain(this string sysMLType) => sysMLType != null && AllSysMLTypesCheck(sysMLType);

        /// <summary>
        /// Like MapToUmlType: the full name first, then without WeltaTro prefixes; a miss gives None.
        /// </summary>
        public static AllSysMLTypes MapToSysMLType(this string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return AllSysMLTypes.None;
            }
            var sysMLType = AllSysMLTypesParser(typeName);
            // Only a None result counts as a miss and triggers the second parse of the
            // prefix-stripped name; that second result is returned as is, None included.
            return sysMLType != AllSysMLTypes.None ? sysMLType : AllSysMLTypesParser(EnumMethodBuilder.RemoveWeltaTroPrefixes(typeName));
        }
    }
}
