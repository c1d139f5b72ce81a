/*
 * Extension helpers for model elements. They read "group::key" properties packed into tagged
 * values, resolve connector ends and stereotype names, and fetch a meta-info tag through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;

namespace MelteBex.Components.EAShapeScript2Svg;

internal static class Utils
{
  /// <summary>
  /// Empty or whitespace text yields the default. Anything else goes through Convert.ChangeType, so
  /// "12" requested as int gives 12, and text that cannot be converted throws.
  /// </summary>
  public static T ExtractPropertyValue<T>(this IMyUmlElement element, string propertyName, T defaultValue)
      where T : struct, IConvertible
  {
    string? valAsString = ExtractPropertyValue(element, propertyName, (string?)null);
    return string.IsNullOrWhiteSpace(valAsString) ? defaultValue : (T)Convert.ChangeType(valAsString, typeof(T));
  }

  /// <summary>
  /// The group picks the tagged value "EA Specifics 1.0::group", whose text is parsed as key=value
  /// pairs split on ';'. Example: tag "width=20;height=10" and name "shape::width" give "20". Parts
  /// after the key are ignored, and duplicate keys make ToDictionary throw.
  /// </summary>
  public static string? ExtractPropertyValue(this IMyUmlElement element, string propertyName, string? defaultValue = null)
  {
    string[] nameParts = propertyName.Split(_separatorArr, StringSplitOptions.RemoveEmptyEntries);
    if (nameParts.Length < 2) { throw new ArgumentException("The property name must have the form 'group::key'.", nameof(propertyName)); }
    string group = nameParts[0];
    string? tagText = element.GetTaggedValueByName("EA Specifics 1.0::" + group)
        .Select(t => t.Value)
        .FirstOrDefault();
    Dictionary<string, string>? attribs = tagText == null
        ? null
        : _semicolonSeparatedKeyValues.Matches(tagText).Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
    return attribs != null && attribs.TryGetValue(nameParts[1], out string? attributeValue) ? attributeValue : defaultValue;
  }

  /// <summary>
  /// Like the semicolon pattern but split on ':'. Keys keep any spaces before the '='.
  /// </summary>
  public static readonly Regex KeyValColonSpear = new Regex("([^=]+)=([^:]*)(?::|$)", RegexOptions.Compiled);
  private static readonly Regex _semicolonSeparatedKeyValues = new Regex("([^=]+)=([^;]*)(?:;|$)", RegexOptions.Compiled);
  private static readonly string[] _separatorArr = ["::"];

  public static string GetSafeName(this IModelObject @object) => @object is IMyNamedElement name? name.Name : string.Empty;

  public static IMyNamedElement? GetConnSource(this IMyUmlElement conn)
  {
    // Directed elements use Source. Connections fall back to their first owned end, which must
    // exist for ElementAt to succeed. Anything else gives null.
    return conn is IDirectable dConn
        ? dConn.Source as IMyNamedElement
        : (conn is IConnection connection ? connection.OwnedEnds.ElementAt(0) as IMyProperty : null);
  }

  public static IMyNamedElement? GetConnTarget(this IMyUmlElement conn)
  {
    return conn is IDirectable dConn
        ? dConn.Target as IMyNamedElement
        : (conn is IConnection connection ? connection.OwnedEnds.ElementAt(1) as IMyProperty : null);
  }

  public static string GetStereotypeName(this IMyUmlElement? element)
  {
    // The stereotype object's name wins over StereotypeString. A null element gives an empty
    // string.
    return element != null ? (element.Stereotype != null ? ((IMyNamedElement)element.Stereotype).Name : element.StereotypeString) : "";
  }

  private static object? GetFieldValue(this object obj, string propName)
  {
    // Looks up public or non-public instance fields. A missing field gives null.
    FieldInfo? field = obj.GetType().GetField(propName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
    return field != (FieldInfo?)null ? field.GetValue(obj) : null;
  }

  /// <summary>
  /// Follows IntermediateObject, then MetaInfo, then GetInfoTag, matching types by simple name
  /// only. It returns null if any step is missing or the result is not a string.
  /// </summary>
  private static string? GetMetaInfoTag(this IMyUmlElement element, string name)
  {
    object? intObj = GetFieldValue(element, "IntermediateObject");
    if (intObj != null)
    {
      Type objType = intObj.GetType();
      if (objType.Name == "IntermediateObject")
      {
        object? metaInfo = objType.GetProperty("MetaInfo")?.GetValue(intObj);
        if (metaInfo != null)
        {
          objType = metaInfo.GetType();
          if (objType.Name == "MetaInfo")
          {
            return objType.GetMethod("GetInfoTag")?.Invoke(metaInfo, ([name])) as string;
          }
        }
      }
    }

    return null;
  }

  public static string? GetEaObjectType(this IMyUmlElement element)
  {
    return element.GetMetaInfoTag("Object_Type");
  }
}
