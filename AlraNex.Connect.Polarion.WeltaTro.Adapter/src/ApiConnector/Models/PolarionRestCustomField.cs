/*
 * Turns Polarion REST work-item type metadata into the connector's field and item-type models.
 * RestPolarionItemType walks each field of a RestWorkItemType and maps its server type string to a
 * FieldDataTypes value. From that it builds either a RestPolarionLookupField, for enumerations
 * with their options and default flags, or a RestPolarionItemField. Every built field passes
 * through CreateCustomField, which uses the definition level to decide whether it displaces a
 * same-named field of a different type already registered on the item type. AddFieldNames then
 * marks the field as custom, converts its default value and copies the required flag.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;

[DebuggerDisplay("Id: {Id}, Name: {Name}, FieldType: {FieldType}, IsCustomField: {IsCustomField}")]
public class RestPolarionItemField : ItemField<string>, IPolarionRestCustomField
{
    /// <summary>
    /// Starts as Global; both constructors overwrite it with the level they are given.
    /// </summary>
    private MetadataDefinitionLevel _definitionLevel = MetadataDefinitionLevel.Global;
    private readonly PolarionFieldSubType _fieldSubType;
    /// <summary>
    /// Builds a field from a bare id: every name-like property takes the id, and the server type
    /// name is the enum member's name, so FieldDataTypes.String gives "String".
    /// </summary>
    public RestPolarionItemField(string fieldId, FieldDataTypes serverFieldType, MetadataDefinitionLevel definitionLevel)
    {
        Id = fieldId;
        Key = fieldId;

        _definitionLevel = definitionLevel;
        FieldType = serverFieldType;
        _fieldSubType = PolarionFieldSubType.None;

        Name = fieldId;
        Label = fieldId;
        Id = fieldId;
        ServerName = fieldId;
        ServerTypeName = serverFieldType.ToString();
    }

    /// <summary>
    /// Copies id, label and definition level from the REST field but leaves FieldType unset;
    /// CreateCustomField assigns it right after construction. A null field id gives an empty Key.
    /// </summary>
    public RestPolarionItemField(RestWorkItemTypeField field, PolarionFieldSubType fieldSubDataType)
    {
        Id = field.Id;
        Key = field.Id?.ToString() ?? string.Empty;

        _definitionLevel = field.DefinitionLevel;
        _fieldSubType = fieldSubDataType;

        Name = field.Id;
        Label = field.Name;
        Id = field.Id;
        ServerName = field.Id;
        ServerTypeName = field.FieldType;
    }

    public bool IsCustomField { get; set; }

    public object DefaultValue { get; set; }

    public string ServerTypeName { get; internal set; }

    /// <summary>
    /// Compared in CreateCustomField to decide which of two clashing fields is kept.
    /// </summary>
    public MetadataDefinitionLevel DefinitionLevel => _definitionLevel;

    public PolarionFieldSubType FieldSubType => _fieldSubType;
}

public class RestPolarionItemType : ItemType<string>
{
    /// <summary>
    /// Registers every field of the work-item type as part of construction.
    /// </summary>
    public RestPolarionItemType(string projectId, RestWorkItemType workItemType)
        : base(projectId)
    {
        Id = workItemType.Id;
        Name = workItemType.Name;

        AddFieldNames(workItemType);
    }

    /// <summary>
    /// Creates an item type with no fields, using the id as its name.
    /// </summary>
    public RestPolarionItemType(string projectId, string id)
        : base(projectId)
    {
        Id = id;
        Name = id;
    }

    public override string Key => Id;
    public override string ApiType => "itemtypes";

    private void AddFieldNames(RestWorkItemType projectField)
    {
        foreach (RestWorkItemTypeField field in projectField.Fields)
        {
            IPolarionCustomField fieldValue;
            string type = field.FieldType;
            switch (type)
            {
                case "enumeration":
                    // Multi-valued enumerations become LookupList and single ones Lookup; both
                    // produce a RestPolarionLookupField unless CreateCustomField keeps an existing
                    // field.
                    if (field.IsMulti)
                    {
                        fieldValue = CreateCustomField(field, FieldDataTypes.LookupList);
                    }
                    else
                    {
                        fieldValue = CreateCustomField(field, FieldDataTypes.Lookup);
                    }
                    if (!string.IsNullOrEmpty(field.EnumName))
                    {
                        fieldValue.LookupTypeId = field.EnumName;
                    }
                    // Options are filled only when the returned field is a
                    // RestPolarionLookupField; an existing field kept by CreateCustomField may be
                    // of another kind and is then left as it is.
                    switch (fieldValue)
                    {
                        case RestPolarionLookupField lookupField:
                            {
                                foreach (EnumOption option in field.EnumOptions)
                                {
                                    LookupValue<string, EnumOption> lookup = new LookupValue<string, EnumOption>(option.Id, option);
                                    lookup.IsDefault = option.Default;
                                    lookupField.AddValue(lookup);
                                }
                                // A declared default overrides the options' own flags: with
                                // options open (flagged Default) and closed, and DefaultValue
                                // "closed", only closed ends up default. If no option id equals
                                // DefaultValue, the flags stay as the options gave them.
                                if (!string.IsNullOrEmpty(field.DefaultValue))
                                {
                                    var defaultLookup =
                                        lookupField.Lookups.FirstOrDefault(l => l.Id == field.DefaultValue);
                                    if (defaultLookup != null)
                                    {
                                        foreach (var lookup in lookupField.Lookups)
                                        {
                                            lookup.IsDefault = false;
                                        }
                                        defaultLookup.IsDefault = true;
                                    }
                                }
                                break;
                            }
                    }
                    break;
                // Relationship and all other non-enumeration types go through GetOrAddField's type
                // mapping.
                case "relationship":
                default:
                    fieldValue = GetOrAddField(field);
                    break;
            }
            // These run after the lookups are filled, because an enumeration default is resolved
            // by searching them.
            fieldValue.IsCustomField = true;
            fieldValue.DefaultValue = GetCustomFieldDefaultValue(field, fieldValue);
            fieldValue.Required = field.Required;
        }
    }

    /// <summary>
    /// Maps the REST type string to a FieldDataTypes value: all three text types become Xhtml,
    /// relationship becomes String with the RelationShip sub type, and unknown strings fall back to
    /// String.
    /// </summary>
    public IPolarionCustomField GetOrAddField(RestWorkItemTypeField field)
    {
        FieldDataTypes fieldDataType;
        PolarionFieldSubType fieldSubType = PolarionFieldSubType.None;
        switch (field.FieldType)
        {
            case "date-time":
                fieldDataType = FieldDataTypes.Datetime;
                break;
            case "date":
                fieldDataType = FieldDataTypes.Date;
                break;
            case "time":
                fieldDataType = FieldDataTypes.Time;
                break;
            case "integer":
                fieldDataType = FieldDataTypes.Integer;
                break;
            case "float":
                fieldDataType = FieldDataTypes.Float;
                break;
            case "boolean":
                fieldDataType = FieldDataTypes.Boolean;
                break;
            case "text/html":
            case "text":
            case "text/plain":
                fieldDataType = FieldDataTypes.Xhtml;
                break;
            case "enumeration":
                fieldDataType = FieldDataTypes.Lookup;
                break;
            case "relationship":
                fieldDataType = FieldDataTypes.String;
                fieldSubType = PolarionFieldSubType.RelationShip;
                break;
            case "string":
            default:
                fieldDataType = FieldDataTypes.String;
                break;
        }

        return CreateCustomField(field, fieldDataType, fieldSubType);
    }

    /// <summary>
    /// Creates the field object for the mapped type, then registers it unless a same-named field of
    /// another type outranks it.
    /// </summary>
    private IPolarionCustomField CreateCustomField(RestWorkItemTypeField field, FieldDataTypes fieldDataType,
        PolarionFieldSubType fieldSubType = PolarionFieldSubType.None)
    {
        IPolarionRestCustomField customField;
        if (fieldDataType == FieldDataTypes.Lookup || fieldDataType == FieldDataTypes.LookupList)
        {
            customField = new RestPolarionLookupField(field);
            customField.FieldType = fieldDataType;
        }
        else
        {
            customField = new RestPolarionItemField(field, fieldSubType);
            customField.FieldType = fieldDataType;
        }
        // Keeps the raw server type string next to the mapped FieldType.
        customField.FieldTypeName = field.FieldType;

        // A clash only matters when a field with the same server name already exists with a
        // different FieldType; a matching type goes straight to AddOrUpdateField.
        if (_fieldsByServerName.TryGetValue(customField.ServerName, out IItemField<string> existingField) &&
            existingField.FieldType != customField.FieldType)
        {
            MetadataDefinitionLevel fieldDefinitionLevel = ((IPolarionRestCustomField)existingField).DefinitionLevel;
            // If the new field's level compares lower than the existing one, the existing field is
            // returned and nothing is registered; at an equal or higher level the new field is
            // logged and passed to AddOrUpdateField.
            if (customField.DefinitionLevel < fieldDefinitionLevel)
            {
                return (IPolarionCustomField)existingField;
            }
            _logger.Info(
                $"field '{customField.ServerName}' (field type: '{customField.FieldType}', definition level: {customField.DefinitionLevel}) for item type '{Name}' will overwrite existing global field (definition level: {fieldDefinitionLevel})");
            // overwrite existing field below
        }

        AddOrUpdateField(customField);
        return customField;
    }

    /// <summary>
    /// Converts the raw default string to a typed value; a null or empty default yields null, and
    /// when parsing fails the raw string is returned.
    /// </summary>
    private object GetCustomFieldDefaultValue(RestWorkItemTypeField field, IPolarionCustomField customField)
    {
        if (string.IsNullOrEmpty(field.DefaultValue))
        {
            return null;
        }
        object value = field.DefaultValue;

        switch (field.FieldType)
        {
            case "integer":
                // Parses with the current culture, unlike the float case below.
                if (int.TryParse(field.DefaultValue, out int intValue))
                {
                    value = intValue;
                }
                break;
            case "float":
                // Uses the invariant culture and allows thousands separators, so "1,234.5" becomes
                // 1234.5f.
                if (float.TryParse(field.DefaultValue, NumberStyles.Float | NumberStyles.AllowThousands,
                        CultureInfo.InvariantCulture, out float floatValue))
                {
                    value = floatValue;
                }
                break;
            case "boolean":
                // bool.TryParse ignores case, so "true" and "False" both convert.
                if (bool.TryParse(field.DefaultValue, out bool boolValue))
                {
                    value = boolValue;
                }
                break;
            case "enumeration":
                // Takes the text after id= up to a comma or closing bracket, so
                // "[id=open,name=Open]" gives "open". The result is the lookup with that id, or
                // null if none has it; without a match the raw string stays.
                Match match = Regex.Match(field.DefaultValue, @"id=([^,\]]+)");
                if (match.Success && match.Groups.Count == 2)
                {
                    string idValue = match.Groups[1].Value;
                    if (customField is RestPolarionLookupField rpLookup && !string.IsNullOrEmpty(idValue))
                    {
                        value = rpLookup.Lookups.FirstOrDefault(l => l.Id == idValue);
                    }
                }
                break;
            default:
                break;
        }

        return value;
    }

    /// <summary>
    /// Shared by all item types for the overwrite notices written in CreateCustomField.
    /// </summary>
    protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
}

[DebuggerDisplay("Id: {Id}, Name: {Name}, FieldType: {FieldType}, IsCustomField: {IsCustomField}")]
public class RestPolarionLookupField : ItemLookupField<string, EnumOption>, IPolarionRestCustomField
{
    /// <summary>
    /// Sets the defaults both public constructors start from: Global level, Lookup type and no sub
    /// type.
    /// </summary>
    private RestPolarionLookupField()
    {
        _definitionLevel = MetadataDefinitionLevel.Global;
        FieldType = FieldDataTypes.Lookup;
        FieldSubType = PolarionFieldSubType.None;
    }

    /// <summary>
    /// Builds the lookup type and its id from the field's enumeration name; FieldType stays Lookup
    /// until CreateCustomField sets LookupList for multi-valued fields.
    /// </summary>
    public RestPolarionLookupField(RestWorkItemTypeField field) : this()
    {
        Id = field.Id;
        Key = field.Id.ToString();
        _definitionLevel = field.DefinitionLevel;

        LookupType = new PolarionLookupType<EnumOption>
        {
            Id = field.EnumName,
            Name = field.EnumName
        };
        LookupTypeId = field.EnumName;

        Name = field.Id;
        Label = field.Name;
        Id = field.Id;
        ServerName = field.Id;
    }

    /// <summary>
    /// Variant for a system field: the id serves as name, label, server name and lookup type, at
    /// Global level.
    /// </summary>
    public RestPolarionLookupField(string systemFieldId) : this()
    {
        Id = systemFieldId;
        Key = systemFieldId.ToString();
        _definitionLevel = MetadataDefinitionLevel.Global;

        LookupType = new PolarionLookupType<EnumOption>
        {
            Id = systemFieldId,
            Name = systemFieldId
        };
        LookupTypeId = systemFieldId;

        Name = systemFieldId;
        Label = systemFieldId;
        Id = systemFieldId;
        ServerName = systemFieldId;
    }

    public bool IsCustomField { get; set; }

    public object DefaultValue { get; set; }

    private MetadataDefinitionLevel _definitionLevel;
    public MetadataDefinitionLevel DefinitionLevel => _definitionLevel;

    public PolarionFieldSubType FieldSubType { get; private set; }
}

/// <summary>
/// Lookup type keyed by the text of its id, exposed under the enumerations API type.
/// </summary>
public class RestPolarionLookupType<TLookupValue> : LookupType<string, TLookupValue>
{
    public override string Key => Id.ToString();

    public override string ApiType => "enumerations";
}
