using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Extensions;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using NLog;
using System.Collections.Generic;
using System;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

/// <summary>
/// Converts plain text field values into the ids and formats the service API expects. Values it
/// cannot match are recorded in the field warnings.
/// </summary>
public class JamaFieldValueHandler : ApiConnectorFieldValueHandler<int, JamaItemField, JamaItem>
{
    protected const string REQUIRED_FIELD_NAME = "name";

    protected IReadOnlyDictionary<int, IUser<int>> _usersById;
    protected IReadOnlyDictionary<int, IDictionary<int, ILookupValue<int, PickListOption>>> _lookupTypeOptionsByTypeId;
    protected IReadOnlyDictionary<int, string> _releasesById;

    protected readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public JamaFieldValueHandler(
        IItemType<int> itemType,
        IReadOnlyDictionary<int, IUser<int>> usersById,
        IReadOnlyDictionary<int, IDictionary<int, ILookupValue<int, PickListOption>>> lookupTypeOptionsByTypeId,
        IReadOnlyDictionary<int, string> releasesById,
        bool validateRequiredFields)
        : base(itemType, validateRequiredFields)
    {
        // The item type is stored here as well as being passed to the base class.
        _itemType = itemType ?? throw new ArgumentNullException(nameof(itemType));
        _usersById = usersById ?? throw new ArgumentNullException(nameof(usersById));
        _lookupTypeOptionsByTypeId = lookupTypeOptionsByTypeId ??
                                     throw new ArgumentNullException(nameof(lookupTypeOptionsByTypeId));
        _releasesById = releasesById ?? throw new ArgumentNullException(nameof(releasesById));
    }

    /// <summary>
    /// A field is skipped only when it is read-only and the API is not allowed to overwrite it.
    /// </summary>
    protected override bool IsFieldWriteable(IItemField<int> field)
    {
        // readonly and not overwritable
        if (field is JamaItemField { ReadOnly: true, ReadOnlyAllowApiOverwrite: false })
        {
            return false;
        }

        return true;
    }

    protected override void SetFieldValue(
        Dictionary<string, object> result,
        IItemField<int> field,
        string propertyValue = "")
    {
        // A null value is treated as empty, so the lookups below never compare against null.
        propertyValue ??= "";
        switch (field.FieldType)
        {
            case FieldDataTypes.User:
                {
                    // Users are matched by full name, ignoring case. The first match wins when
                    // names are duplicated. If nothing matches, the field is left out of the
                    // result.
                    var user = _usersById.Values.FirstOrDefault(u => u.FullName.Equals(propertyValue,
                        StringComparison.OrdinalIgnoreCase));
                    if (user != null)
                    {
                        result[field.ServerName] = user.Id;
                        return;
                    }

                    break;
                }
            case FieldDataTypes.Lookup:
                if (_lookupTypeOptionsByTypeId.TryGetValue(field.LookupTypeId, out var lookupOptions))
                {
                    // Pick list names are matched exactly and are case-sensitive. An empty value
                    // is not reported as a warning and falls back to the default option.
                    var selectedOption = lookupOptions.Values.FirstOrDefault(o => o.Value?.Name == propertyValue);
                    if (selectedOption == null)
                    {
                        if (!string.IsNullOrEmpty(propertyValue))
                        {
                            var warningMessage =
                                $"Field: {field.Name} ({field.FieldType} {field.LookupTypeId}) Value: '{propertyValue}' - enum value '{propertyValue}' not found.";
                            _logger.Warn($"SetFieldValue - " + warningMessage);
                            _fieldWarnings.Add(warningMessage);
                        }

                        selectedOption = lookupOptions.Values.FirstOrDefault(o => o.IsDefault);
                    }

                    // If there is neither a match nor a default option, the field is omitted. An
                    // unknown lookup type also omits the field.
                    if (selectedOption != null)
                    {
                        result[field.ServerName] = selectedOption.Id;
                        return;
                    }
                }

                break;
            case FieldDataTypes.LookupList:
                if (_lookupTypeOptionsByTypeId.TryGetValue(field.LookupTypeId, out var options))
                {
                    var ids = new List<int>();
                    // An empty value sends either just the default option or an empty list, which
                    // is meant to clear the field.
                    if (string.IsNullOrEmpty(propertyValue))
                    {
                        //For multiple choice fields which are NOT required, pass an empty array
                        //For required fields which allow multiple choice, this means that a zero-length array is not allowed. The current value of the field is unchanged.
                        var defaultOption = options.Values.FirstOrDefault(o => o.IsDefault);
                        if (defaultOption != null)
                        {
                            ids.Add(defaultOption.Id);
                        }

                        result[field.ServerName] = ids;
                        return;
                    }

                    // The input is comma-separated, and blank entries are dropped. For example,
                    // "A, ,B" is treated as "A" and "B". Each name that does not match adds its
                    // own warning.
                    var propertyValues = propertyValue.Split(",", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    for (var i = 0; i < propertyValues.Length; i++)
                    {
                        var pv = propertyValues[i];
                        var option = options.Values.FirstOrDefault(o => o.Value?.Name == pv);
                        if (option != null)
                        {
                            ids.Add(option.Id);
                        }
                        else
                        {
                            var warningMessage =
                                $"Field: {field.Name} ({field.FieldType} {field.LookupTypeId}) Value: '{propertyValue}' - enum value '{pv}' not found.";
                            _logger.Warn($"SetFieldValue - " + warningMessage);
                            _fieldWarnings.Add(warningMessage);
                        }
                    }

                    // If no names match, the field is omitted rather than sent as an empty list.
                    if (ids.Count > 0)
                    {
                        result[field.ServerName] = ids;
                        return;
                    }
                }

                break;
            default:
                if (field.FieldTypeName.Equals("release", StringComparison.OrdinalIgnoreCase))
                {
                    // Release names are matched ignoring case. A key of 0 means no match, because
                    // FirstOrDefault returns 0 for an int.
                    var releaseId = _releasesById.Where(r =>
                            r.Value.Equals(propertyValue, StringComparison.OrdinalIgnoreCase))
                        .Select(r => r.Key)
                        .FirstOrDefault();
                    if (releaseId != 0)
                    {
                        result[field.ServerName] = releaseId;
                        return;
                    }
                }
                else if (field.Required && string.IsNullOrEmpty(propertyValue.Trim(' ')))
                {
                    if (field.Name.Equals(REQUIRED_FIELD_NAME))
                    {
                        // remove to allow jama to use default values (e.g. for itemType=text, but name is provided)
                        if (result.ContainsKey(field.ServerName))
                        {
                            result.Remove(field.ServerName);
                        }

                        return;
                    }
                }
                else
                {
                    switch (field.FieldType)
                    {
                        case FieldDataTypes.Date:
                        {
                            // The date is parsed with the invariant culture and converted to UTC
                            // before formatting. For example, an input with a +02:00 offset at
                            // 01:00 becomes the previous day.
                            if (DateTime.TryParse(propertyValue ?? "", System.Globalization.CultureInfo.InvariantCulture,
                                    System.Globalization.DateTimeStyles.AdjustToUniversal, out var updatedDateTime))
                            {
                                // From the Jama OpenAPI help:
                                // Get format their date fields in "yyyy-MM-dd", set or update format must be in 'iso", regardless of loginUserType
                                result[field.ServerName] = updatedDateTime.ToString(@"yyyy-MM-dd");
                                return;
                            }

                            break;
                        }
                        case FieldDataTypes.Boolean:
                        {
                            // An unparsable boolean omits the field. A valid one is sent as the
                            // JSON text "true" or "false".
                            if (bool.TryParse(propertyValue ?? "", out var isTrue))
                            {
                                result[field.ServerName] = System.Text.Json.JsonSerializer.Serialize(isTrue);
                                return;
                            }

                            break;
                        }
                        default:
                            // Any other type is sent as the raw string.
                            result[field.ServerName] = propertyValue ?? "";
                            break;
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Builds the values for a delete. It always sets the name, and sets the state field only when
    /// a state value is given.
    /// </summary>
    public Dictionary<string, object> PrepareValuesForDelete(JamaItem existingItem, string name,
        string stateFieldName, string stateValue)
    {
        var propertyValues = new Dictionary<string, string>
        {
            {
                REQUIRED_FIELD_NAME, name
            }
        };
        if (!string.IsNullOrEmpty(stateValue))
        {
            propertyValues.Add(stateFieldName, stateValue);
        }

        // The true flag and the existing item are passed on to the base PrepareValues.
        return PrepareValues(propertyValues, true, existingItem);
    }

    public Dictionary<string, object> PrepareValuesForAttachments(IDictionary<string, string> propertyValues)
    {
        // Attachment values are prepared with the flag set to false and without an existing item.
        return PrepareValues(propertyValues, false, null);
    }

    protected override void SetDefaultFieldValue(Dictionary<string, object> result, IItemField<int> field)
    {
        switch (field.FieldType)
        {
            case FieldDataTypes.String:
            case FieldDataTypes.Text:
                {
                    // A required text field other than ea_guid gets only a warning here. The base
                    // class still sets its default value.
                    if (field.Required && !field.Name.Equals(@"ea_guid"))
                    {
                        // error will be created, jama will not set default text
                        // https://www.jamasoftware.com/technical-specs/rest-api-help/#/components/schemas/PatchValues
                        _fieldWarnings.Add(
                                "Textfield '"
                                + field.Name
                                + "' is required, but no value is provided. Used ´--´ as default text."
                                );
                    }

                    break;
                }
            default:
                break;
        }


        base.SetDefaultFieldValue(result, field);
    }
}
