/*
 * Builds the external rule validator for Jama mappings from the item types and lookup fields the
 * API connector reports, so mapping rules are checked against the server's definitions.
 */
using System.Threading;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Connector.Contract;


namespace AlraNex.Connect.Jama.WeltaTro.Connector;

public class JamaMappingValidator : MappingValidator<int>
{
    public JamaMappingValidator(IApiConnector<int> apiConnector) : base(apiConnector)
    {
    }


    protected override async Task<ExternalRuleValidator<int>> GetExternalRuleValidatorAsync
        (CancellationToken cancellationToken = default)
    {
        // The two fetches run one after the other; both results are handed to the validator whole.
        var itemTypes = await _apiConnector.GetItemTypesAsync(cancellationToken);
        var lookupFieldDefinitions = await _apiConnector.GetLookupFieldsWithValuesAsync(cancellationToken);
        return new ExternalRuleValidator<int>(itemTypes, lookupFieldDefinitions);
    }
}
