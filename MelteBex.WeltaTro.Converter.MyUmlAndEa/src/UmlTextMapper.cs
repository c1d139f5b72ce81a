/*
 * Static helpers that turn text values read from a UML model into the normalized text the
 * converter writes out. Each method is independent. The only shared state is the two cached
 * visibility-enum delegates. Most methods map a fixed set of inputs to fixed outputs and fall back
 * to a default, and the extension methods can be chained on strings. Several comparisons use
 * values resolved from StringTable on each call rather than literals.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

internal static class UmlTextMapper
{
    private const string ActionType = "Action";
    private const string EaPrefix = "ea_";

    private static Func<VisibilityKinds, string> EnumToCaptialized { get; } = EnumMethodBuilder.GetFastToString<VisibilityKinds>();
    /// <summary>
    /// The parser is built with Private as its default value, and the formatter turns the parsed
    /// enum back into its name text; NormalizeVisibility chains the two.
    /// </summary>
    private static Func<string, VisibilityKinds> CaseInsentiveStringToEnum { get; } = EnumMethodBuilder.GetFastEnumParserIgnoreCase<VisibilityKinds>(defaultEnumValue: VisibilityKinds.Private);

    public static string MapTypeName(string typeName)
    {
        // These are exact, case-sensitive comparisons against table strings; any other input, null
        // included, yields the third string.
        if (typeName == StringTable.ResolveString(50587))
            return StringTable.ResolveString(50591);

        if (typeName == StringTable.ResolveString(50589))
            return StringTable.ResolveString(50578);

        return StringTable.ResolveString(50563);
    }

    public static string MapOwnerKind(string ownerKind)
    {
        // ownerKind must not be null, because Equals is called on it; matches ignore case, and
        // unmatched kinds get the fallback string.
        if (ownerKind.Equals(StringTable.ResolveString(50261), StringComparison.OrdinalIgnoreCase))
            return StringTable.ResolveString(50297);

        if (ownerKind.Equals(StringTable.ResolveString(50291), StringComparison.OrdinalIgnoreCase))
            return StringTable.ResolveString(50285);

        return StringTable.ResolveString(50287);
    }

    [SuppressMessage("Globalization", "CA1309:Use ordinal string comparison", Justification = MiOSConstants.NotificationTemporarilyPragmaBlanket)]
    public static string NormalizeKeyword(this string s)
    {
        // Lower-casing makes the match case-insensitive, but unmatched input, null included, is
        // returned with its original casing.
        string result = s?.ToLower() switch
        {
            "realisation"          => "Realization",
            "implements interface" => "Realization",
            "implementsinterface"  => "Realization",
            _                      => s
        };

        return result;
    }

    [SuppressMessage("Globalization", "CA1309:Use ordinal string comparison", Justification = MiOSConstants.NotificationTemporarilyPragmaBlanket)]
    public static string NormalizeLinkName(this string kind)
    {
        // Null and unknown kinds both end in "Sonstiges"; e.g. "ChildToParent" lowers to
        // "childtoparent" and gives "Dest -> Source".
        return kind?.ToLower() switch
               {
                   "parenttochild" => "Source -> Dest",
                   ""              => "Sonstiges",
                   "btoa"          => "Dest -> Source",
                   "childtoparent" => "Dest -> Source",
                   _               => "Sonstiges"
               };
    }

    [SuppressMessage("Globalization", "CA1309:Use ordinal string comparison", Justification = MiOSConstants.NotificationTemporarilyPragmaBlanket)]
    public static bool IsUnsetFlag(this string readOnly)
    {
        // Only "true" or "booliteraltrue", in any casing, gives true; null and all other text give
        // false.
        var bolReadOnly = readOnly?.ToLower() switch
                          {
                              "booliteraltrue" => true,
                              "true"           => true,
                              _                => false
                          };

        return bolReadOnly;
    }

    [SuppressMessage("Globalization", "CA1309:Use ordinal string comparison", Justification = MiOSConstants.NotificationTemporarilyPragmaBlanket)]
    public static string NormalizeTypeAlias(this string order)
    {
        // The set and bag variants collapse to their ordering alone; other values, null included,
        // pass through unchanged.
        return order?.ToLower() switch
               {
                   "orderedset"   => "Ordered",
                   "orderedbag"   => "Ordered",
                   "unorderedset" => "Unordered",
                   "unorderedbag" => "Unordered",
                   _              => order
               };
    }

    public static string MapAliasText(string alias)
    {
        if (alias == StringTable.ResolveString(50952))
            return StringTable.ResolveString(51005);

        if (alias == StringTable.ResolveString(50946))
            return StringTable.ResolveString(51007);

        // Unmatched aliases, null included, become an empty string rather than null.
        return "";
    }

    public static string MapSideName(string side)
    {
        // Null is passed through; any other unmatched side gets the fallback string.
        if (side == null)
            return side;

        if (side == StringTable.ResolveString(51159))
            return StringTable.ResolveString(51147);

        if (side == StringTable.ResolveString(51145))
            return StringTable.ResolveString(51184);

        return StringTable.ResolveString(51124);
    }

    public static string MapSpecialValue(string value)
    {
        // There is no null check: null simply fails the comparison and yields the second string.
        return value == StringTable.ResolveString(50748) ? StringTable.ResolveString(50882) : StringTable.ResolveString(50725);
    }

    public static string NormalizeNullable(string value)
    {
        if (value == null)
            return value;

        // Non-null input maps to one of two table strings, so the original text is never returned.
        return value == StringTable.ResolveString(50928) ? StringTable.ResolveString(50817) : StringTable.ResolveString(50842);
    }

    /// <summary>
    /// Reads aggregation names such as Composite or Shared, ignoring case, and returns table
    /// strings; ResolveAggregationKind works the other way, from table strings to enum names.
    /// </summary>
    public static string NormalizeAggregationValue(string s)
    {
        if (!string.IsNullOrEmpty(s))
        {
            if (s.Equals(AggregationKinds.Composite.ToInvariantString(), StringComparison.InvariantCultureIgnoreCase))
                return StringTable.ResolveString(49490);

            if (s.Equals(AggregationKinds.Shared.ToInvariantString(), StringComparison.InvariantCultureIgnoreCase))
                return StringTable.ResolveString(49428);
        }

        // Null, empty and unmatched values all get the default table string.
        return StringTable.ResolveString(49411);
    }

    public static string ResolveAggregationKind(string s)
    {
        if (!string.IsNullOrEmpty(s))
        {
            if (s.Equals(StringTable.ResolveString(49633), StringComparison.InvariantCultureIgnoreCase))
                return AggregationKinds.Composite.ToInvariantString();

            if (s.Equals(StringTable.ResolveString(49557), StringComparison.InvariantCultureIgnoreCase))
                return AggregationKinds.Shared.ToInvariantString();
        }

        // Null, empty and unmatched values map to the None aggregation name.
        return AggregationKinds.None.ToInvariantString();
    }

    public static string MapPropertyKind(string propStateStr)
    {
        // Matches are exact and case-sensitive, so "boolean" falls through to Var.
        return propStateStr switch
        {
            "Unsigned Short" => PropertyKinds.Const.ToInvariantString(),
            "Boolean"        => PropertyKinds.Feature.ToInvariantString(),
            _                => PropertyKinds.Var.ToInvariantString()
        };
    }

    public static string NormalizeVisibility(this string visibility)
    {
        if (visibility == null)
            return visibility;

        // Every "ea_" occurrence is removed before parsing; e.g. "ea_xyz" is parsed as "xyz",
        // ignoring case, and returned as the enum member's text.
        return EnumToCaptialized(CaseInsentiveStringToEnum(visibility.Replace(EaPrefix, "")));
    }

    public static string DefaultIfWhitespace(this string stringValue)
    {
        // Null, empty and whitespace-only text become "<Placeholder>".
        return (string.IsNullOrWhiteSpace(stringValue)) switch
        {
            true  => "<Placeholder>",
            false => stringValue
        };
    }

    public static string GetUmlTypeName(AllUmlTypes eaPackageType)
    {
        string result = eaPackageType.ToInvariantString();
        // The suffix is cut first and then the nine-character "VirtualLE" prefix; e.g. the text
        // "VirtualLEXContext" becomes "X".
        if (result.EndsWith("Context"))
            result = result[0..^"Context".Length];

        if (result.StartsWith("VirtualLE"))
            result = result[9..];

        return result;
    }

    public static string DefaultIfEmpty(string keyValue)
    {
        return !string.IsNullOrEmpty(keyValue) ? keyValue : "<none>";
    }

    public static string ToUtcDateText(string date)
    {
        return date.ToUTCDateString();
    }
}
