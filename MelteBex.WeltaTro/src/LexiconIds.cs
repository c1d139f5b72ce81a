/*
 * Maps each id to a text that is read once from an embedded binary resource. The first
 * GetLexiconItem call makes the Lazy run Load, which reads 32-bit keys, each followed by a
 * length-prefixed string, until the stream ends. Every later call indexes the cached dictionary
 * with the id's numeric value.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MelteBex.WeltaTro;

/// <summary>
/// Ids of the LostAndFound texts (identifiers, tag names and values of the placeholder model).
/// The texts themselves live in the assembly's "MelteBex.WeltaTro.Lexicon" resource, not in code.
/// </summary>
internal enum LexiconIds
{
    /// <summary>
    /// Values run without gaps from 0x100 to 0x153. The number, not the name, is the key, so each
    /// value must be present in the resource or the lookup throws KeyNotFoundException.
    /// </summary>
    LL_100 = 0x100,
    LL_101 = 0x101,
    LL_102 = 0x102,
    LL_103 = 0x103,
    LL_104 = 0x104,
    LL_105 = 0x105,
    LL_106 = 0x106,
    LL_107 = 0x107,
    LL_108 = 0x108,
    LL_109 = 0x109,
    LL_10A = 0x10A,
    LL_10B = 0x10B,
    LL_10C = 0x10C,
    LL_10D = 0x10D,
    LL_10E = 0x10E,
    LL_10F = 0x10F,
    LL_110 = 0x110,
    LL_111 = 0x111,
    LL_112 = 0x112,
    LL_113 = 0x113,
    LL_114 = 0x114,
    LL_115 = 0x115,
    LL_116 = 0x116,
    LL_117 = 0x117,
    LL_118 = 0x118,
    LL_119 = 0x119,
    LL_11A = 0x11A,
    LL_11B = 0x11B,
    LL_11C = 0x11C,
    LL_11D = 0x11D,
    LL_11E = 0x11E,
    LL_11F = 0x11F,
    LL_120 = 0x120,
    LL_121 = 0x121,
    LL_122 = 0x122,
    LL_123 = 0x123,
    LL_124 = 0x124,
    LL_125 = 0x125,
    LL_126 = 0x126,
    LL_127 = 0x127,
    LL_128 = 0x128,
    LL_129 = 0x129,
    LL_12A = 0x12A,
    LL_12B = 0x12B,
    LL_12C = 0x12C,
    LL_12D = 0x12D,
    LL_12E = 0x12E,
    LL_12F = 0x12F,
    LL_130 = 0x130,
    LL_131 = 0x131,
    LL_132 = 0x132,
    LL_133 = 0x133,
    LL_134 = 0x134,
    LL_135 = 0x135,
    LL_136 = 0x136,
    LL_137 = 0x137,
    LL_138 = 0x138,
    LL_139 = 0x139,
    LL_13A = 0x13A,
    LL_13B = 0x13B,
    LL_13C = 0x13C,
    LL_13D = 0x13D,
    LL_13E = 0x13E,
    LL_13F = 0x13F,
    LL_140 = 0x140,
    LL_141 = 0x141,
    LL_142 = 0x142,
    LL_143 = 0x143,
    LL_144 = 0x144,
    LL_145 = 0x145,
    LL_146 = 0x146,
    LL_147 = 0x147,
    LL_148 = 0x148,
    LL_149 = 0x149,
    LL_14A = 0x14A,
    LL_14B = 0x14B,
    LL_14C = 0x14C,
    LL_14D = 0x14D,
    LL_14E = 0x14E,
    LL_14F = 0x14F,
    LL_150 = 0x150,
    LL_151 = 0x151,
    LL_152 = 0x152,
    LL_153 = 0x153
}

internal static class LexiconIdsExtensions
{
    /// <summary>
    /// Lazy's default mode runs Load once even when first calls race; if Load throws, the exception
    /// is cached and rethrown on every later access.
    /// </summary>
    private static readonly Lazy<Dictionary<int, string>> Items = new Lazy<Dictionary<int, string>>(Load);

    /// <summary>
    /// The text stored for the id; throws when the lexicon resource is not part of the assembly.
    /// </summary>
    public static string GetLexiconItem(this LexiconIds id) => Items.Value[(int)id];

    private static Dictionary<int, string> Load()
    {
        using var stream = typeof(LexiconIds).Assembly.GetManifestResourceStream("MelteBex.WeltaTro.Lexicon")
                           ?? throw new InvalidOperationException("The LostAndFound lexicon resource is not embedded in this build.");
        using var reader = new BinaryReader(stream);
        var items = new Dictionary<int, string>();
        while (stream.Position < stream.Length)
        {
            // Arguments are evaluated left to right, so the key is read before its text, matching
            // the record order; a duplicate key makes Add throw, and a truncated last record
            // throws EndOfStreamException.
            items.Add(reader.ReadInt32(), reader.ReadString());
        }
        return items;
    }
}
