// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// checks a mapping against the item types, fields and lookup values the server reports.
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Mapping;

namespace AlraNex.Connect.Common.Connector.Contract
{
    public interface IMappingValidator : IDisposable
    {
        /// <summary>The problems of the mapping (empty when it fits the server).</summary>
        Task<IReadOnlyList<string>> ValidateAsync(IMap map, CancellationToken cancellationToken = default);
    }

    public abstract class MappingValidator<T> : IMappingValidator where T : notnull
    {
        protected readonly IApiConnector<T> _apiConnector;

        protected MappingValidator(IApiConnector<T> apiConnector)
        {
            _apiConnector = apiConnector;
        }

        /// <summary>
        /// A subclass builds this from the server's item types and lookup values; it runs once for
        /// each ValidateAsync call.
        /// </summary>
        protected abstract Task<ExternalRuleValidator<T>> GetExternalRuleValidatorAsync(CancellationToken cancellationToken = default);

        public async Task<IReadOnlyList<string>> ValidateAsync(IMap map, CancellationToken cancellationToken = default)
        {
            ExternalRuleValidator<T> validator = await GetExternalRuleValidatorAsync(cancellationToken).ConfigureAwait(false);
            // Each rule yields zero or more messages, so the list holds rule problems in rule
            // order, ahead of any link-role problems.
            var problems = map.Rules.SelectMany(validator.Validate).ToList();
            // Link roles are read only when the map has link rules, so a map without them makes no
            // request to the connector.
            if (map.LinkRules.Count > 0)
            {
                Result<HashSet<string>> roles = await _apiConnector.GetAllLinkRolesAsync(cancellationToken).ConfigureAwait(false);
                // A failed read adds one message in place of one message per link rule. Otherwise
                // a rule whose LinkField or its value is null is reported as well, with an empty
                // role in its message.
                if (!roles.Success)
                    problems.Add($"The link roles could not be read: {roles.ErrorMessage}");
                else
                    problems.AddRange(map.LinkRules.Select(r => r.LinkField?.Value).Where(role => role == null || !roles.Value.Contains(role))
                        .Select(role => $"Link role '{role}' is not known on the server."));
            }
            return problems;
        }

        public void Dispose()
        {
            // The validator owns the connector it was given, so the connector must not be used
            // after the validator is disposed.
            _apiConnector.Dispose();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>The server's item types and lookup values a mapping rule is checked against.</summary>
    public class ExternalRuleValidator<T> where T : notnull
    {
        private readonly IReadOnlyDictionary<string, IItemType<T>> _itemTypes;
        private readonly IReadOnlyDictionary<T, HashSet<string>> _lookupFields;
        private readonly HashSet<string> _supportedTypes;

        public ExternalRuleValidator(IReadOnlyDictionary<string, IItemType<T>> itemTypes, IReadOnlyDictionary<T, HashSet<string>> lookupFields)
        {
            _itemTypes = itemTypes;
            _lookupFields = lookupFields;
            // Type names in this set match ignoring case, and AddSupportedType can add names that
            // have no item type.
            _supportedTypes = new HashSet<string>(itemTypes.Keys, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Accepts a type the server does not list (e.g. the project root).</summary>
        public void AddSupportedType(string itemType) => _supportedTypes.Add(itemType);

        public bool IsSupportedType(string itemType) => _supportedTypes.Contains(itemType);

        /// <summary>The rule's item type must exist; its fixed fields must exist and hold allowed lookup values.</summary>
        public IEnumerable<string> Validate(MappingRule rule)
        {
            string type = rule.MatchingRule.ExternalType;
            // An unknown type gives exactly one message, and the yield break skips its field
            // checks.
            if (!IsSupportedType(type))
            {
                yield return $"Item type '{type}' of rule '{rule.MatchingRule}' is not known on the server.";
                yield break;
            }
            // Types accepted by the set but absent from _itemTypes, such as one added through
            // AddSupportedType, end here without any field checks.
            if (!_itemTypes.TryGetValue(type, out IItemType<T>? itemType))
                yield break;
            foreach (ExternalProperty fixedValue in rule.MatchingRule.ExternalProperties)
            {
                // The field is looked up first by its server name, then by its name. A value is
                // checked only for Lookup or LookupList fields whose LookupTypeId has a known
                // value set. For example, the fixed value "Done" against the values
                // {"Open","Closed"} gives one message.
                if (!itemType.TryGetFieldByServerName(fixedValue.Name, out IItemField<T> field) && !itemType.TryGetFieldByName(fixedValue.Name, out field))
                    yield return $"Field '{fixedValue.Name}' of rule '{rule.MatchingRule}' does not exist on item type '{type}'.";
                else if (field.FieldType is FieldDataTypes.Lookup or FieldDataTypes.LookupList && _lookupFields.TryGetValue(field.LookupTypeId, out HashSet<string>? values)
                         && !values.Contains(fixedValue.Value))
                    yield return $"Value '{fixedValue.Value}' of field '{fixedValue.Name}' (rule '{rule.MatchingRule}') is not an allowed value.";
            }
        }
    }
}
