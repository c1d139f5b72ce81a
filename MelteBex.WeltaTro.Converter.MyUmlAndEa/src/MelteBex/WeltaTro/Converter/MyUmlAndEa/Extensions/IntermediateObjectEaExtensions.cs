using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.EaDb.Exceptions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;

public static class IntermediateObjectEaExtensions
{
    public const string EA_ALIASID_PREFIX = "$eaguid:";

    public static Identifier FromAliasId(this IEnumerable<string> aliasIds)
    {
        // Only the first prefixed alias counts; any later prefixed aliases are ignored. Entries
        // without the prefix are skipped, so a list with none yields Identifier.Empty.
        var targetEaguid = aliasIds.FirstOrDefault(static item => item.StartsWith(EA_ALIASID_PREFIX));
        // A bare prefix leaves an empty id after Substring, so an alias of exactly the prefix
        // still converts to an identifier, just an empty one.
        return string.IsNullOrEmpty(targetEaguid)
            ? Identifier.Empty
            : (Identifier)targetEaguid.Substring(EA_ALIASID_PREFIX.Length);
    }

    public static string ToAliasId(this IEnumerable<Identifier> identifiers)
    {
        // Inverse of FromAliasId: each identifier gets the prefix, then all are joined into one
        // string.
        return identifiers.Select(item => EA_ALIASID_PREFIX + item.Id).ToStringWithDelimiters();
    }
#if OTHER_VERSION // left out (README): PropertyStore names its keys through the hidden StringTable; only left-out converters call these

    internal static string? GetCustomPropertyValue(IEnumerable<IIntermediateObject> xrefEntries, string name, string? defaultValue)
    {
        var value = defaultValue;
        // Only the cross-reference entry whose Extended_Properties is "Element" carries element
        // custom properties; entries for other kinds are skipped.
        var entry = xrefEntries.FirstOrDefault(static entry => entry?["Extended_Properties"] == "Element");
        if (entry != null)
        {
            // A missing Custom_Properties value is parsed as empty, so no match is found and the
            // default is returned.
            foreach (Match match in PropertyStore.ParsePattern.Matches(entry["Custom_Properties"] ?? string.Empty))
            {
                // The name comparison is ordinal and case sensitive, and the first match wins.
                if (match.Groups["propertyName"].Value == name)
                {
                    value = match.Groups["propertyValue"].Value;
                    break;
                }
            }
        }
        return value;
    }

    internal static string? GetCustomPropertyValue(this Identifier id, string name, string? defaultValue, IModelReader repository)
    {
        // Cross-reference rows point at the element, so they are found as incoming references and
        // then loaded as objects.
        var xrefEntries = repository.GetInReferences(id, "EA.EXT_Element")
            .Select(r => repository.GetObject(r.Source)).ToList();
        return GetCustomPropertyValue(xrefEntries, name, defaultValue);
    }
#endif

    internal static string GetXrefType(this EaTable eaTable)
    {
        return eaTable switch
        {
            EaTable.t_attribute => "Attribute",
            EaTable.t_operation => "Operation",
            EaTable.t_connector => "Connector",
            EaTable.t_object => "Object",
            EaTable.t_taggedValue => "TaggedValue",
            _ => "Element",
        };
    }

    internal static string? GetTaggedValue(this Identifier identifier, IModelReader repository, string tagName, StringComparison comparisonFlag = StringComparison.Ordinal)
    {
        // Here the tag name is matched against the TagValue column and the result is read from
        // Value, unlike the unqualified lookup below.
        var taggedValue = repository.GetOwnedObjects(identifier).FirstOrDefault(ownedObject => ownedObject.IsTaggedValue() &&
            (ownedObject.GetPropertyValue("TagValue") ?? "").Equals(tagName, comparisonFlag));
        return taggedValue?.GetPropertyValue("Value");
    }

    internal static string? GetTaggedValueByUnqualifiedName(this Identifier identifier, IModelReader repository, string tagName, StringComparison comparisonFlag = StringComparison.Ordinal)
    {
        // The profile and stereotype qualifier is stripped from Property before comparing, so a
        // qualified tag still matches its bare name; the value is read from PropertyType.
        var taggedValue = repository.GetOwnedObjects(identifier).FirstOrDefault(ownedObject => ownedObject.IsTaggedValue() &&
            IntermediateTag.ProfileAndStereotypeNameWithTvSeparatorRegex.Replace(ownedObject.GetPropertyValue("Property") ?? "", "").Equals(tagName, comparisonFlag));
        return taggedValue?.GetPropertyValue("PropertyType");
    }

    internal static bool IsTaggedValue(this IReadOnlyIntermediateObject intermediateObject)
    {
        // The null-conditional lets a null object through; the null type then matches none of the
        // listed values, so the result is false.
        var type = intermediateObject?.GetEaType();
        return type is (AllEaTypes.t_connectortag
            or AllEaTypes.t_object or AllEaTypes.t_objecttag
            or AllEaTypes.t_attribute or AllEaTypes.t_attributetag
            or AllEaTypes.t_operation or AllEaTypes.t_operationtag);
    }

    internal static bool IsConnectorEnd(this IReadOnlyIntermediateObject intermediateObject)
    {
        // The EA reader types a connector end row as ConnectorEnd.
        return intermediateObject.GetEaType() == AllEaTypes.ConnectorEnd;
    }

    internal static bool IsActivityParameter(this IReadOnlyIntermediateObject intermediateObject, IModelReader repository)
    {
        if (intermediateObject.GetUmlType() == AllUmlTypes.Parameter)
        {
            var owner = repository.GetOwnerObject(intermediateObject.Identifier);
            if (owner == null)
                return false;
            return
                owner.GetUmlType() == AllUmlTypes.Activity;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// A null object counts as ignored, so callers can skip it without a separate null check.
    /// </summary>
    internal static bool IsIgnoredElement(this IReadOnlyIntermediateObject intermediateObject, IModelReader repository)
    {
        return intermediateObject == null
               || intermediateObject.IsConnectorEnd()
               || intermediateObject.IsActivityParameter(repository)
               || intermediateObject.IsClause()
               || intermediateObject.IsMessage();
    }

    internal static bool IsMessage(this IReadOnlyIntermediateObject intermediateObject)
    {
        if (intermediateObject == null)
            return false;
        return intermediateObject.GetUmlType() == AllUmlTypes.Message;
    }

    internal static bool IsEvent(this IReadOnlyIntermediateObject? intermediateObject)
    {
        var type = intermediateObject?.GetUmlType();
        return type is (AllUmlTypes.ChangeEvent or AllUmlTypes.SignalEvent or AllUmlTypes.TimeEvent or AllUmlTypes.CallEvent);
    }

    internal static bool IsClause(this IReadOnlyIntermediateObject intermediateObject)
    {
        if (intermediateObject == null)
            return false;
        return intermediateObject.GetUmlType() == AllUmlTypes.Clause;
    }

    internal static bool IsDiagram(this IReadOnlyIntermediateObject? intermediateObject)
    {
        // Either the UML type or the tool type marks a diagram; a null object yields false on both
        // sides.
        return intermediateObject?.GetUmlType() == AllUmlTypes.ea_Diagram || intermediateObject?.GetEaType() == AllEaTypes.t_diagram;
    }

    internal static IIntermediateObject? GetFirstOwnedDiagram(this IReadOnlyIntermediateObject? intermediateObject, IModelReader repository)
    {
        // A null object passes a null identifier to GetOwnedObjects.
        return repository.GetOwnedObjects(intermediateObject?.Identifier).FirstOrDefault(ownedObject => ownedObject.IsDiagram());
    }

    /// <summary>
    /// A missing or unrecognised type is logged at debug level only and returns the enum default,
    /// so callers must treat the default as "unknown".
    /// </summary>
    public static AllEaTypes GetEaType(this IReadOnlyIntermediateObject intermediateObject)
    {
        var eaTypeString = intermediateObject.MetaInfo.GetInfoTag(MetaInfoTag.CalculatedEaType);
        if (string.IsNullOrEmpty(eaTypeString))
        {
            _logger.LogDebug("Intermediate object with id {id} and MetaInfo {metaInfo} does not have info tag " + MetaInfoTag.CalculatedEaType, intermediateObject.Identifier, intermediateObject.MetaInfo.ToString());
            return default;
        }
        try
        {
            return TypeProvider.GetEaType(eaTypeString);
        }
        catch (TypeProviderException ex)
        {
            _logger.LogDebug(ex, "Intermediate object with id {id} and MetaInfo {metaInfo} does not have a valid EA type '{type}'", intermediateObject.Identifier, intermediateObject.MetaInfo.ToString(), eaTypeString);
            return default;
        }
    }

    /// <summary>
    /// Declared after GetEaType, but as a static readonly field it is set before any method of the
    /// class runs.
    /// </summary>
    private static readonly ILogger _logger = LogManager.CreateLogger<IntermediateObject>();

    /// <summary>
    /// Same fallback as GetEaType: a missing or unknown table returns the default EaTable after a
    /// debug log.
    /// </summary>
    public static EaTable GetEaTable(this IReadOnlyMetaInfo metaInfo)
    {
        var eaTableString = metaInfo.GetInfoTag(MetaInfoTag.TableName);
        if (string.IsNullOrEmpty(eaTableString))
        {
            _logger.LogDebug("MetaInfo '{metaInfo}' does not have the InfoTag for EA table", metaInfo.ToString());
            return default;
        }
        try
        {
            return TypeProvider.GetEaTable(eaTableString);
        }
        catch (TypeProviderException ex)
        {
            _logger.LogDebug(ex, "MetaInfo '{metaInfo}' uses unknown EA table", metaInfo.ToString());
            return default;
        }
    }

    /// <summary>
    /// Same as the metadata overload, but the log messages also include the object's identifier.
    /// </summary>
    public static EaTable GetEaTable(this IReadOnlyIntermediateObject intermediateObject)
    {
        var eaTableString = intermediateObject.MetaInfo.GetInfoTag(MetaInfoTag.TableName);
        if (string.IsNullOrEmpty(eaTableString))
        {
            _logger.LogDebug("Intermediate object with id {id} and MetaInfo {metaInfo} does not have the InfoTag for EA table",
                intermediateObject.Identifier, intermediateObject.MetaInfo.ToString());
            return default;
        }
        try
        {
            return TypeProvider.GetEaTable(eaTableString);
        }
        catch (TypeProviderException ex)
        {
            _logger.LogDebug(ex, "Intermediate object with id {id} and MetaInfo {metaInfo} uses unknown EA table", intermediateObject.Identifier, intermediateObject.MetaInfo.ToString());
            return default;
        }
    }
}
