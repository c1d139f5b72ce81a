/*
 * Maps key strings to object names by list position, and reads or writes a marker tag on meta info
 * whose name is a fixed prefix plus Flag.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public static class VirtualObjects
    {
        public const string Flag = /*</>*/"VirtualObject";

        /// <summary>
        /// Keys and Objects are parallel lists, so index i of one matches index i of the other;
        /// keep both in the same order and length.
        /// </summary>
        public static readonly List<string> Keys = new List<string>
        {
            /*<>*/"{F2459894-B4F2-4cff-86BD-56BCB6E3FD66}",
            /*<>*/"{E82AF52E-6F5A-465b-87F7-3F473A72BF57}",
            /*<>*/"{30269FAD-2F50-41ad-870E-02E30DFE09CD}",
            /*<>*/"{366C4034-b1ce-4cf2-9F16-44C277B073B8}",
            /*<>*/"{9AAC25A0-8E26-4228-9E52-39F24A513DB3}"
        };

        public static readonly List<string> Objects = new List<string>
        {
            /*<>*/"virtual_connector_object",
            /*<>*/"object",
            /*<>*/"reverse_object",
            /*<>*/"linked_object_1",
            /*<>*/"linked_object_2"
        };

        public static string GetObject(string key)
        {
            // An unknown key makes IndexOf return -1, so the indexer throws
            // ArgumentOutOfRangeException.
            return Objects[Keys.IndexOf(key)];
        }

        public static bool IsFlagged(IReadOnlyMetaInfo metaInfo)
        {
            return metaInfo.GetInfoTag(/*<>*/"UniMint_" + Flag) != null;
        }

        public static void SetFlag(MetaInfoBuilder builder, string value)
        {
            builder.AddOrUpdateInfoTag(/*<>*/"UniMint_" + Flag, value);
        }
    }
}
