using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelteBex.WeltaTro;

internal static class TaggedValueEaGuid
{
    /// <summary>
    /// Length of the generated prefix
    /// </summary>
    public static int PrefixLength = 19;

    private static readonly Dictionary<string, string> _exceptions =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {@"stereotype=2Way", @"E8BCDC2B596E464"},
            {@"link=bidirectional", @"F2C13002079847F"},
            {@"stereotype=ShowTo Make Easier", @"A83B6F0CE1BD490"},
            {@"stereotype=Submitted Final", @"CB2483AC3EB5469"},
            {@"stereotype=Final", @"7DA0E35742F1451"},
            {@"stereotype=Implementation Specific", @"710A1C37E6D04C1"},
            {@"stereotype=Include", @"89B2A339A2A84E3"},
            {@"stereotype=Single Object", @"7935F79036CA4B4"},
            {@"stereotype=One-way", @"2727975FF3C5452"},
            {@"stereotype=Final Draft", @"51B382EA62D94E9"},
            {@"stereotype=Propagates", @"DCD8F922CB794CA"},
            {@"stereotype=System Required", @"723C5FA6BC5A4F7"},
        };

    /// <summary>
    /// Generates tagged value eaGuid
    /// </summary>
    /// <param name="fqName">
    /// Tagged value fully qualified name. Required to be FQ, i.e. '<Namespace>::<Parent Name>::...::<Name>'.
    /// <para>Can be <see langword="null"/> or empty. In this case a <see langword="null"/> is returned.</para>
    /// </param>
    /// <returns>
    /// A prefix for tagged value eaGuid. The prefix covers 19 characters and only contains 16-base digits. The remaining
    /// 17 characters need to be added to finally get a eaGuid.
    /// </returns>
    /// <remarks>
    /// Basically, a checksum is created on fully qualified tagged name. Some tagged values are handled as a special
    /// case and have a fully hardcoded eaGuid prefix.
    /// </remarks>
    public static string GeneratePrefix(string fqName)
    {
        // remove special cases upfront
        if (fqName is null || fqName.StartsWith(@"<<stereotype>>", StringComparison.Ordinal))
        {
            return null;
        }

        if (Remap(fqName, out var specialPrefix))
        {
            return specialPrefix;
        }

        // Find simple tag name as this is required in checksum calculation for tag itself
        var remappedName = RemapName(fqName);
        // Only names with exactly three parts such as A::B::C get a prefix; any other count
        // returns null.
        var tagParts = remappedName.Split(@"::");
        if (tagParts.Length != 3)
        {
            return null;
        }

        return Generate(remappedName, tagParts[2]);
    }

    public static bool IsGuidCalculated(string simpleName, string guid)
    {
        var prefix = Generate(@"", simpleName);
        // Compares only the first 8 characters, which come from the checksum of the simple name;
        // an empty qualified name does not change them.
        return guid.Length >= 8 && string.Equals(prefix[..8], guid[..8], StringComparison.OrdinalIgnoreCase);
    }

    private static string Generate(string qualifiedName, string simpleName)
    {
        // Only the simple name is lower-cased, so that part of the prefix ignores case while the
        // qualified name checksum does not.
        var tagChecksum = CalcChecksum(simpleName.ToLower());
        var fqNameChecksum = CalcChecksum(qualifiedName);
        var id = ToPrefixString(tagChecksum, fqNameChecksum);

        return id;
    }

    private static string ToPrefixString(int tagChecksum, int fqNameChecksum)
    {
        // Guid bytes: 4 from the tag checksum, then 2 and 2 from the name checksum, then 8 zero
        // bytes; the first 19 hex characters of the N format are taken.
        var id = new Guid(GetTagPart(tagChecksum)
            .Concat(GetFqNamePart1(fqNameChecksum))
            .Concat(GetFqNamePart2(fqNameChecksum))
            .Concat(new byte[8])
            .ToArray()).ToString(@"N")[..PrefixLength];

        // The first 14 characters are upper case and the last 5 lower case.
        return id[..14].ToUpper() + id[14..].ToLower();
    }

    private static int CalcChecksum(string text)
    {
        var sText = text;
        var hash = 0;
        var i = 0;

        while (i < sText.Length)
        {
            var ch = sText[i];
            // Multiply by 33 and add, which wraps on overflow in unchecked code; for "ab":
            // 97*33+98 = 3299.
            hash = (hash * 33) + ch;
            i++;
        }

        return hash;
    }

    private static byte[] GetTagPart(int tagChecksum)
    {
        var tagBytes = BitConverter.GetBytes(tagChecksum);
        return tagBytes;
    }

    private static byte[] GetFqNamePart1(int fqNameChecksum)
    {
        // take 16 bits of fqName checksum for 'data1'
        var fqNameBytes = BitConverter.GetBytes((ushort)fqNameChecksum);
        return fqNameBytes;
    }

    private static byte[] GetFqNamePart2(int fqNameChecksum)
    {
        // take 16 bits of the checksum shifted right by 8 bits for 'data2'
        var fqNameBytes = BitConverter.GetBytes((ushort)((uint)fqNameChecksum >> 8));
        return fqNameBytes;
    }

    private static bool Remap(string fqName, out string prefix)
    {
        prefix = default;
        // The lookup ignores case, so "Stereotype=final" matches too.
        return fqName is not null && _exceptions.TryGetValue(fqName, out prefix);
    }

    private static string RemapName(string fqName)
    {
        if (fqName is not null && fqName.StartsWith(@"link=", StringComparison.OrdinalIgnoreCase))
        {
            // Only names starting with "link=" are rewritten, and every "<<link>>::" in them is
            // replaced.
            return fqName.Replace(@"<<link>>::", @"<<linktype>>::");
        }

        return fqName;
    }
}
