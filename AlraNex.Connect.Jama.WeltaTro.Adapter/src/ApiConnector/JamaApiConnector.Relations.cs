using System;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector
{
    /// <summary>
    /// Creates a relationship between two items using the relation type id
    /// </summary>
    /// <param name="relationship">The relationship to convert</param>
    /// <param name="metaClass">The meta class of the relationship</param>
    /// <param name="relationTypeId">The id of the relationship type</param>
    private async Task<CreateRelationState> CreateRelationAsync(JamaRelation relationship, string metaClass, int relationTypeId)
    {
        // Failed validation returns its own state and never calls the service.
        var (isValid, createRelationState) = RelationValidationCheck(relationship, metaClass);
        if (!isValid)
            return createRelationState;

        try
        {
            var result = await _jamaRestClient.CreateRelationshipAsync(relationship.Source.Id, relationship.Target.Id, relationTypeId);

            // Success needs a non-null result with a positive meta id; the 200 code is set even
            // when that check fails.
            return new CreateRelationState(result != null && result.Meta.Id > 0, 200, string.Empty);
        }
        catch (ApiException e)
        {
            // API errors are returned as a state with the service error code and message, not
            // rethrown, so one bad relation does not stop the batch.
            _logger.Error($"CreateReferenceAsync('{relationship.Source.TargetName}', '{relationship.Target.TargetName}', '{metaClass}') - {e.ErrorCode} - {e.Message}");
            return new CreateRelationState(false, e.ErrorCode, e.Message);
        }
    }
}
