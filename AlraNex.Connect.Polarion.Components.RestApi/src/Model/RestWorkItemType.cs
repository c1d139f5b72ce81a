/*
 * Collects the custom field definitions of one work item type, keyed by field id regardless of
 * case. AddField wraps each CustomField in a RestWorkItemTypeField. Under a lock, it adds the
 * field or replaces an existing entry when the new field has a greater DefinitionLevel. Each field
 * keeps a back-reference to its type and derives its enum status from the field kind. It receives
 * its enum options later through SetEnumOptions.
 */
using System.Diagnostics;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

[DebuggerDisplay("Id: {Id}, Fields: {FieldCount}")]
public class RestWorkItemType
{

    public RestWorkItemType(EnumOption itemType)
    {
        // Ignore-case keys mean that ids differing only in case, such as Severity and severity,
        // count as one field.
        _fields = new(StringComparer.OrdinalIgnoreCase);
        Id = itemType.Id;
        Name = itemType.Name;
    }

    public string Id { get; set;}
    
    public string? Name { get; set; }

    /// <summary>
    /// A live view of the dictionary values, so later AddField calls show up in it.
    /// </summary>
    public IEnumerable<RestWorkItemTypeField> Fields => _fields.Values;

    public int FieldCount => _fields.Count;

    public RestWorkItemTypeField AddField(CustomField customField, MetadataDefinitionLevel definitionLevel)
    {
        // Built before the lock is taken. This instance is returned even when the existing entry
        // is kept, so it may not be the one found in Fields.
        RestWorkItemTypeField newField = new RestWorkItemTypeField(this, customField, definitionLevel);
        lock (_fieldLock)
        {
            if (_fields.TryGetValue(newField.Id, out RestWorkItemTypeField? existingField))
            {
                // Only a strictly greater DefinitionLevel replaces the entry; on an equal level
                // the first field added stays.
                if (newField.DefinitionLevel > existingField.DefinitionLevel) // If this is a lower level, then we replace the existing field.
                {
                    _logger.Info($"AddField({Id}, {newField.Id}, {newField.Name}, {definitionLevel}) - overwrite DefinitionLevel {newField.DefinitionLevel}. ");
                    _fields[newField.Id] = newField;
                }
            }
            else
            {
                _logger.Info($"AddField({Id}, {newField.Id}, {newField.Name}, {definitionLevel}) - added.");
                _fields.Add(newField.Id, newField);
            }
        }

        return newField;
    }

    private Dictionary<string, RestWorkItemTypeField> _fields;
    /// <summary>
    /// Guards the lookup together with the insert or replace that follows it.
    /// </summary>
    private readonly object _fieldLock = new();
    private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
}


[DebuggerDisplay("Id: {Id}, EnumName: {EnumName}")]
public class RestWorkItemTypeField
{
    private RestWorkItemType _restWorkItemType;
    private MetadataDefinitionLevel _definitionLevel;
    private List<EnumOption> _enumOptions = new();
    public string FieldType { get; set; } = string.Empty;
    public string EnumName { get; set; } = string.Empty;

    public RestWorkItemTypeField(RestWorkItemType restWorkItemType, CustomField customField, MetadataDefinitionLevel fieldDefinitionLevel)
    {
        _restWorkItemType = restWorkItemType;
        _definitionLevel = fieldDefinitionLevel;
        Id = customField.Id;
        Name = customField.Name;
        Required = customField.Required;
        DefaultValue = customField.DefaultValue;
        if (customField.Type is not null)
        {
            IsMulti = customField.Type.Multi;
            FieldType = customField.Type.Kind ?? string.Empty;
            // This is an ordinal, case-sensitive match, so only the kind "enumeration" marks a
            // field as an enum. With no Type at all, IsEnum and IsMulti stay false and FieldType
            // stays empty.
            IsEnum = FieldType.Equals("enumeration");
            if (IsEnum)
            {
                if (string.IsNullOrEmpty(customField.Type.EnumName)) // This is most likely not possible, log anyway.
                {
                    _logger.Error($"RestWorkItemTypeField({_restWorkItemType.Id}, {customField.Id}, {fieldDefinitionLevel}) - enum-Field '{customField.Id}' is missing 'EnumName' attribute.");
                }
                else
                {
                    EnumName = customField.Type.EnumName;
                }
            }
        }
        _enumOptions = new();
    }

    public RestWorkItemType WorkItemType => _restWorkItemType;

    public string Id { get; set; }

    public string? Name { get; set; }

    public MetadataDefinitionLevel DefinitionLevel => _definitionLevel;

    public bool Required { get; set; }

    public bool IsMulti { get; set; }

    public bool IsEnum { get; }

    public IEnumerable<EnumOption> EnumOptions => _enumOptions;

    public string? DefaultValue { get; set; }

    public void SetEnumOptions(IEnumerable<EnumOption> enumOptions)
    {
        // Replaces rather than appends: the given sequence is copied once, at call time.
        _enumOptions.Clear();
        _enumOptions.AddRange(enumOptions);
    }

    private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
}
