// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// turns model property values into the field values of a server item type.
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Common.ApiConnector
{
    /// <summary>
    /// Builds the field values (by server field name) of one item type from text values by
    /// field name; values that cannot be converted are left out and noted in FieldWarnings.
    /// </summary>
    public abstract class ApiConnectorFieldValueHandler<TId, TField, TItem> where TField : IItemField<TId> where TItem : IItem<TId>
    {
        protected IItemType<TId> _itemType;
        protected readonly bool _validateRequiredFields;
        protected readonly List<string> _fieldWarnings = new();

        protected ApiConnectorFieldValueHandler(IItemType<TId> itemType, bool validateRequiredFields)
        {
            _itemType = itemType;
            _validateRequiredFields = validateRequiredFields;
        }

        public IReadOnlyList<string> FieldWarnings => _fieldWarnings;

        protected virtual bool IsFieldWriteable(IItemField<TId> field) => !field.ReadOnly;

        /// <summary>Sets the server value of the field from its text value (or leaves it out).</summary>
        protected abstract void SetFieldValue(Dictionary<string, object> result, IItemField<TId> field, string propertyValue = "");

        /// <summary>The value of a required field no value was given for ("--" for text fields).</summary>
        protected virtual void SetDefaultFieldValue(Dictionary<string, object> result, IItemField<TId> field)
        {
            if (field.FieldType is FieldDataTypes.String or FieldDataTypes.Text or FieldDataTypes.RichText)
                result[field.ServerName] = "--";
        }

        public Dictionary<string, object> PrepareValuesForCreate(IDictionary<string, string> propertyValues) => PrepareValues(propertyValues, false, default);

        public Dictionary<string, object> PrepareValuesForUpdate(TItem existingItem, IDictionary<string, string> propertyValues) => PrepareValues(propertyValues, true, existingItem);

        /// <summary>
        /// The server values of the given properties (matched to the fields by name, then by
        /// server name, ignoring case). Unless only the given fields are wanted, required fields
        /// without a value get their default when required fields are validated.
        /// </summary>
        protected Dictionary<string, object> PrepareValues(IDictionary<string, string> propertyValues, bool onlyGivenFields, TItem? existingItem)
        {
            var values = new Dictionary<string, string>(propertyValues, StringComparer.OrdinalIgnoreCase);
            var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (IItemField<TId> field in _itemType.Fields)
            {
                if (!values.TryGetValue(field.Name, out string? value) && !values.TryGetValue(field.ServerName, out value))
                {
                    if (!onlyGivenFields && _validateRequiredFields && field.Required && IsFieldWriteable(field))
                        SetDefaultFieldValue(result, field);
                    continue;
                }

                if (IsFieldWriteable(field))
                    SetFieldValue(result, field, value);
            }

            foreach (string unknown in values.Keys.Where(k => !_itemType.TryGetFieldByName(k, out _) && !_itemType.TryGetFieldByServerName(k, out _)))
                _fieldWarnings.Add($"Field '{unknown}' does not exist on item type '{_itemType.Name}'{(existingItem == null ? string.Empty : $" (item {existingItem.Key})")}.");
            return result;
        }
    }
}
