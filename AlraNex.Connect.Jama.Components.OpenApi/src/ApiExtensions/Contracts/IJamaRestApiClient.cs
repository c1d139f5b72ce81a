/*
 * Declares the REST calls of JamaRestApiClient so callers can depend on the interface. Reads come
 * back in ApiResult, ApiListResult or a plain collection; writes come back in OperationResult,
 * OperationResultItem or ApiResponse. List reads page with startAt from 0 and maxResults, which
 * defaults to JamaRestApiClient.QUERYPARAM_DEFAULTPAGESIZE. JamaAuthenticationProvider calls
 * GetAccessTokenAsync to put a bearer token into the OpenApi configuration when OAuth is chosen.
 */
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;

/// <summary>
/// Calls of <see cref="JamaRestApiClient"/>.
/// </summary>
public interface IJamaRestApiClient
{
    Task<ApiResult<UserData>> GetCurrentUserAsync(CancellationToken cancellationToken = default);
    Task<ApiListResult<UserData>> GetUsersAsync(int projectId, int startAt = 0, int maxResults = JamaRestApiClient.QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default);
    Task<ApiListResult<LinkData>> GetItemLinksAsync(int itemId, int startAt = 0, int maxResults = JamaRestApiClient.QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default);
    Task<ApiListResult<ItemData>> GetAbstractItemByGuidAsync(int projectId, string guid, int startAt = 0, int maxResults = JamaRestApiClient.QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike the other calls, the cancellation token has no default here and must be passed.
    /// </summary>
    Task<OperationResultItem<ItemData>> GetItemIdAsync(int itemId, CancellationToken cancellationToken);
    /// <summary>
    /// Returns the items keyed by int rather than as a paged result, so it takes no startAt or
    /// maxResults.
    /// </summary>
    Task<Dictionary<int, ItemData>> GetItemsByIdListAsync(int[] idList, CancellationToken cancellationToken = default);
    Task<ApiListResult<ItemData>> GetAbstractItemsAsync(int projectId, string sequence, int startAt = 0, int maxResults = JamaRestApiClient.QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default);
    Task<ApiListResult<RuleSet>> GetRelationshipRuleSetsAsync(int startAt = 0, int maxResults = JamaRestApiClient.QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default);
    /// <summary>
    /// Pages by lastId and an omitCount flag instead of startAt, and maxResults has no default.
    /// </summary>
    Task<ApiListResult<RelationShipItem>> LoadRelationShipsAsync(int projectId, int lastId, bool omitCount, int maxResults, CancellationToken cancellationToken = default);
    Task<ApiResponse> CreateRelationshipAsync(int fromId, int toId, int relationTypeId, CancellationToken cancellationToken = default);
    Task<OperationResult> DeleteRelationshipAsync(int relationshipId, CancellationToken cancellationToken = default);
    Task<ApiResponse> UploadAttachmentAsync(int attachmentId, string filePath, CancellationToken cancellationToken);
    Task<List<ItemData>> GetAttachmentsByItemIdAsync(int itemId, CancellationToken cancellationToken = default);
    Task RemoveAttachmentByIdAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default);
    Task<int> RemoveAllAttachmentsAsync(int itemId, CancellationToken cancellationToken = default);
    Task<OperationResult> PatchItemAsync(int itemId, List<RequestPatchOperation> patchData, CancellationToken cancellationToken = default);
    Task<OperationResult> PutItemAsync(int itemId, RequestItem item, CancellationToken cancellationToken = default);
    /// <summary>
    /// The result carries an int in OperationResultItem, not ItemData.
    /// </summary>
    Task<OperationResultItem<int>> PostItemAsync(RequestItem postData, CancellationToken cancellationToken = default);
    Task<OperationResult> DeleteItemAsync(int itemId, CancellationToken cancellationToken = default);
    Task<AccessTokenResponse> GetAccessTokenAsync(CancellationToken cancellationToken = default);
}
