/*
 * Builds the external-rule validator that the base mapping validator uses. It first fetches item
 * types and then lookup fields with their values from the API connector, awaiting each call in
 * turn. It then registers two extra type names as supported before returning the validator.
 */
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Polarion.WeltaTro.Connector;

public class PolarionMappingValidator : MappingValidator<string>
{
    public PolarionMappingValidator(IApiConnector<string> apiConnector) : base(apiConnector)
    {
    }

    protected override async Task<ExternalRuleValidator<string>> GetExternalRuleValidatorAsync(
        CancellationToken cancellationToken = default)
    {
        var itemTypes = await _apiConnector.GetItemTypesAsync(cancellationToken);
        var lookupFields = await _apiConnector.GetLookupFieldsWithValuesAsync(cancellationToken);

        var externalRuleValidator =
            new ExternalRuleValidator<string>(itemTypes, lookupFields);
        // These two names are added on top of whatever item types the server returned.
        externalRuleValidator.AddSupportedType("heading");
        externalRuleValidator.AddSupportedType("Project");
        return externalRuleValidator;
    }
}
