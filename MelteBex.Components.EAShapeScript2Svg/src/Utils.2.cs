/*
 * Extension helpers that read modelling metadata from UML elements. Stereotype properties are
 * fetched from tagged values and parsed as key=value pairs, and connector ends are resolved for
 * directed and undirected connections. The object type is pulled by reflection through an
 * IntermediateObject field and its MetaInfo. Each lookup falls back to a default or null when a
 * link is absent.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.Components.EAShapeScript2Svg;

internal static class Utils
{
    /// <summary>
    /// Matches key=value pairs separated by semicolons. Keys are not trimmed, so in "a=1; b=2" the
    /// second key is " b".
    /// </summary>
    private static readonly Regex _keyValSemicolonSpear = new("([^=]+)=([^;]*)(?:;|$)", RegexOptions.Compiled);
    public static readonly Regex KeyValColonSpear = new("([^=]+)=([^:]*)(?::|$)", RegexOptions.Compiled);

    private static readonly string[] _separatorArr = ["::"];

    /// <summary>
    /// Blank or missing values give the default. Otherwise Convert.ChangeType parses with the
    /// current culture and throws on text that does not convert.
    /// </summary>
    public static T ExtractPropertyValue<T>(this IMyNamedElement element, string propertyName, T defaultValue)
        where T : struct, IConvertible
    {
        var value = element.ExtractPropertyValue(propertyName, null);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : (T) Convert.ChangeType(value, typeof(T));
    }

    public static string ExtractPropertyValue(this IMyNamedElement element, string propertyName,
        string defaultValue)
    {
        // Expects "Stereotype::key". Fewer than two segments throws, and segments past the second
        // are ignored.
        var segements = propertyName.Split(_separatorArr, StringSplitOptions.RemoveEmptyEntries);
        if (segements.Length < 2)
        {
            throw new NotImplementedException();
        }

        var stereotypeName = segements[0];
        var taggedValue =
            ((IMyNamedElementExt)element).GetTaggedValueByName("EA Specifics 1.0::" + stereotypeName)
                .Select(t => t.Value)
                .FirstOrDefault();
        // ToDictionary throws if a key repeats inside the tagged value. Only the first matching
        // tagged value is parsed.
        var tagDict = taggedValue is null
            ? null
            : _keyValSemicolonSpear.Matches(taggedValue).Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);

        return tagDict != null && tagDict.TryGetValue(segements[1], out var localizedVal) ? localizedVal : defaultValue;
    }

    public static IMyNamedElement GetConnSource(this IMyNamedElement conn)
    {
        // IDirectable is tested first, so an element that is both uses Source. For an IConnection
        // the first owned end is the source, and ElementAt throws when there are no ends.
        return conn switch
        {
            IDirectable directable => directable.Source,
            IConnection connection => connection.OwnedEnds.ElementAt(0) as IMyProperty,
            _ => null,
        };
    }

    public static IMyNamedElement GetConnTarget(this IMyNamedElement conn)
    {
        // The second owned end serves as the target, so a connection needs at least two ends here,
        // and an end that is not an IMyProperty gives null.
        return conn switch
        {
            IDirectable directable => directable.Target,
            IConnection connection => connection.OwnedEnds.ElementAt(1) as IMyProperty,
            _ => null,
        };
    }

    /// <summary>
    /// Prefers the stereotype object's name and falls back to StereotypeString. A null element
    /// gives an empty string.
    /// </summary>
    public static string GetStereotypeName(this IMyNamedElement element) =>
        element != null
            ? (element as IMyNamedElementExt)?.Stereotype != null
                ? (element as IMyNamedElementExt)!.Stereotype!.Name
                : (element as IMyNamedElementExt)!.StereotypeString
            : "";

    private static object GetFieldValue(this object obj, string propName)
    {
        var field = obj.GetType().GetField(propName,
                                           BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance |
                                           BindingFlags.FlattenHierarchy);
        return field != null ? field.GetValue(obj) : null;
    }

    private static string GetMetaInfoTag(this IMyNamedElement element, string name)
    {
        // Each link in the chain is checked by runtime type name rather than by type, so any
        // missing field, property or method ends the lookup with null.
        var eaElement =
            GetFieldValue(element, @"IntermediateObject");
        if (eaElement != null)
        {
            var eaElementType = eaElement.GetType();
            if (eaElementType.Name == @"IntermediateObject")
            {
                var metaInfo = eaElementType.GetProperty(@"MetaInfo")?.GetValue(eaElement);
                if (metaInfo != null)
                {
                    eaElementType = metaInfo.GetType();
                    if (eaElementType.Name == @"MetaInfo")
                    {
                        var info = eaElementType.GetMethod(@"GetInfoTag")?.Invoke(metaInfo, parameters: [name]) as string;
                        return info;
                    }
                }
            }
        }

        return null;
    }

    public static string GetEaObjectType(this IMyNamedElement element) =>
        element.GetMetaInfoTag(@"Object_Type");
}
