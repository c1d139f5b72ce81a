using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using MelteBex.Components.Jama.OpenApi.Model;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IItemsApi : IApiAccessor
    {
        /// <summary>
        /// Create an item attachment
        /// </summary>
        /// <remarks>
        /// Adds an attachment link to the specified item, resulting in the requested content being downloaded and stored as an attachment to that item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">*fileResource* must be specified</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of CreatedResponse</returns>
        Task<CreatedResponse> AddAttachmentToItemAsync(int id, RequestItemAttachment body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create an item attachment
        /// </summary>
        /// <remarks>
        /// Adds an attachment link to the specified item, resulting in the requested content being downloaded and stored as an attachment to that item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">*fileResource* must be specified</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (CreatedResponse)</returns>
        Task<ApiResponse<CreatedResponse>> AddAttachmentToItemWithHttpInfoAsync(int id, RequestItemAttachment body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create an Item
        /// </summary>
        /// <remarks>
        /// Create an Item
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="setGlobalIdManually">Sets the globalId if true and globalId is specified. GlobalId is based off a counter on the project otherwise. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of CreatedResponse</returns>
        Task<CreatedResponse> AddItemAsync(RequestItem body, bool? setGlobalIdManually = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create an Item
        /// </summary>
        /// <remarks>
        /// Create an Item
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="setGlobalIdManually">Sets the globalId if true and globalId is specified. GlobalId is based off a counter on the project otherwise. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (CreatedResponse)</returns>
        Task<ApiResponse<CreatedResponse>> AddItemWithHttpInfoAsync(RequestItem body, bool? setGlobalIdManually = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create item link
        /// </summary>
        /// <remarks>
        /// Creates a link between an item and a related item with the specified relationship type. The relationship type will take the form of ‘-Arbitrary Text-’, and the default display for the relationship type is “Arbitrary Text”. The default type is *relates to*. 
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of CreatedResponse</returns>
        Task<CreatedResponse> AddItemLinkAsync(int id, RequestLink body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create item link
        /// </summary>
        /// <remarks>
        /// Creates a link between an item and a related item with the specified relationship type. The relationship type will take the form of ‘-Arbitrary Text-’, and the default display for the relationship type is “Arbitrary Text”. The default type is *relates to*. 
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (CreatedResponse)</returns>
        Task<ApiResponse<CreatedResponse>> AddItemLinkWithHttpInfoAsync(int id, RequestLink body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Archive an existing item
        /// </summary>
        /// <remarks>
        /// Archives an item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> DeleteItemAsync(int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Archive an existing item
        /// </summary>
        /// <remarks>
        /// Archives an item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> DeleteItemWithHttpInfoAsync(int id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete item link
        /// </summary>
        /// <remarks>
        /// Deletes the specified link.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> DeleteItemLinkAsync(int linkId, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete item link
        /// </summary>
        /// <remarks>
        /// Deletes the specified link.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> DeleteItemLinkWithHttpInfoAsync(int linkId, int id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Duplicate an existing item
        /// </summary>
        /// <remarks>
        /// Duplicates the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">The duplicate config request body (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of CreatedResponse</returns>
        Task<CreatedResponse> DuplicateItemAsync(int id, DuplicateConfig body = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Duplicate an existing item
        /// </summary>
        /// <remarks>
        /// Duplicates the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">The duplicate config request body (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (CreatedResponse)</returns>
        Task<ApiResponse<CreatedResponse>> DuplicateItemWithHttpInfoAsync(int id, DuplicateConfig body = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Propose item transition
        /// </summary>
        /// <remarks>
        /// Executes the workflow transition of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of CreatedResponse</returns>
        Task<CreatedResponse> ExecuteTransitionAsync(int id, RequestTransition body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Propose item transition
        /// </summary>
        /// <remarks>
        /// Executes the workflow transition of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (CreatedResponse)</returns>
        Task<ApiResponse<CreatedResponse>> ExecuteTransitionWithHttpInfoAsync(int id, RequestTransition body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get item attachments
        /// </summary>
        /// <remarks>
        /// Retrieves attachments of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AttachmentDataListWrapper</returns>
        Task<AttachmentDataListWrapper> GetAttachmentsAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get item attachments
        /// </summary>
        /// <remarks>
        /// Retrieves attachments of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AttachmentDataListWrapper)</returns>
        Task<ApiResponse<AttachmentDataListWrapper>> GetAttachmentsWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get child item
        /// </summary>
        /// <remarks>
        /// Retrieves child items with the specified parent item Id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataListWrapper</returns>
        Task<ItemDataListWrapper> GetChildItemsAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get child item
        /// </summary>
        /// <remarks>
        /// Retrieves child items with the specified parent item Id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataListWrapper)</returns>
        Task<ApiResponse<ItemDataListWrapper>> GetChildItemsWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get downstream related
        /// </summary>
        /// <remarks>
        /// Retrieves downstream related items of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataListWrapper</returns>
        Task<ItemDataListWrapper> GetDownstreamRelatedAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get downstream related
        /// </summary>
        /// <remarks>
        /// Retrieves downstream related items of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataListWrapper)</returns>
        Task<ApiResponse<ItemDataListWrapper>> GetDownstreamRelatedWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get downstream item relationships
        /// </summary>
        /// <remarks>
        /// Retrieves the relationships where the specified item is the origin.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RelationshipDataListWrapper</returns>
        Task<RelationshipDataListWrapper> GetDownstreamRelationshipsAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get downstream item relationships
        /// </summary>
        /// <remarks>
        /// Retrieves the relationships where the specified item is the origin.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (RelationshipDataListWrapper)</returns>
        Task<ApiResponse<RelationshipDataListWrapper>> GetDownstreamRelationshipsWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an item
        /// </summary>
        /// <remarks>
        /// Retrieves the details of an item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataWrapper</returns>
        Task<ItemDataWrapper> GetItem2Async(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get an item
        /// </summary>
        /// <remarks>
        /// Retrieves the details of an item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataWrapper)</returns>
        Task<ApiResponse<ItemDataWrapper>> GetItem2WithHttpInfoAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get all comments for the specified item
        /// </summary>
        /// <remarks>
        /// Retrieves all comments for the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="rootCommentsOnly">Return only root comments (i.e. no replies) (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of CommentDataListWrapper</returns>
        Task<CommentDataListWrapper> GetItemComments1Async(int id, int? startAt = null, int? maxResults = null, bool? rootCommentsOnly = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get all comments for the specified item
        /// </summary>
        /// <remarks>
        /// Retrieves all comments for the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="rootCommentsOnly">Return only root comments (i.e. no replies) (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (CommentDataListWrapper)</returns>
        Task<ApiResponse<CommentDataListWrapper>> GetItemComments1WithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, bool? rootCommentsOnly = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get item links
        /// </summary>
        /// <remarks>
        /// Retrieves all links of the specified source item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of LinkDataListWrapper</returns>
        Task<LinkDataListWrapper> GetItemLinksAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get item links
        /// </summary>
        /// <remarks>
        /// Retrieves all links of the specified source item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (LinkDataListWrapper)</returns>
        Task<ApiResponse<LinkDataListWrapper>> GetItemLinksWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get items
        /// </summary>
        /// <remarks>
        /// Retrieves all items, requires project id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project"></param>
        /// <param name="rootOnly">Returns root items only. (optional)</param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataListWrapper</returns>
        Task<ItemDataListWrapper> GetItemsAsync(int project, bool? rootOnly = null, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get items
        /// </summary>
        /// <remarks>
        /// Retrieves all items, requires project id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project"></param>
        /// <param name="rootOnly">Returns root items only. (optional)</param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataListWrapper)</returns>
        Task<ApiResponse<ItemDataListWrapper>> GetItemsWithHttpInfoAsync(int project, bool? rootOnly = null, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get item link
        /// </summary>
        /// <remarks>
        /// Retrieves the specified link.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId"></param>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of LinkDataWrapper</returns>
        Task<LinkDataWrapper> GetLinkByIdAsync(int linkId, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get item link
        /// </summary>
        /// <remarks>
        /// Retrieves the specified link.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId"></param>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (LinkDataWrapper)</returns>
        Task<ApiResponse<LinkDataWrapper>> GetLinkByIdWithHttpInfoAsync(int linkId, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get location
        /// </summary>
        /// <remarks>
        /// Retrieves the location of the item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of LocationDataWrapper</returns>
        Task<LocationDataWrapper> GetLocationAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get location
        /// </summary>
        /// <remarks>
        /// Retrieves the location of the item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (LocationDataWrapper)</returns>
        Task<ApiResponse<LocationDataWrapper>> GetLocationWithHttpInfoAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get lock status
        /// </summary>
        /// <remarks>
        /// Retrieves the lock status for the specified item id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of LockDataWrapper</returns>
        Task<LockDataWrapper> GetLock1Async(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get lock status
        /// </summary>
        /// <remarks>
        /// Retrieves the lock status for the specified item id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (LockDataWrapper)</returns>
        Task<ApiResponse<LockDataWrapper>> GetLock1WithHttpInfoAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get parent
        /// </summary>
        /// <remarks>
        /// Retrieves the parent item of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataWrapper</returns>
        Task<ItemDataWrapper> GetParentItemAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get parent
        /// </summary>
        /// <remarks>
        /// Retrieves the parent item of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataWrapper)</returns>
        Task<ApiResponse<ItemDataWrapper>> GetParentItemWithHttpInfoAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get upstream related
        /// </summary>
        /// <remarks>
        /// Retrieves upstream related items of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataListWrapper</returns>
        Task<ItemDataListWrapper> GetUpstreamRelatedAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get upstream related
        /// </summary>
        /// <remarks>
        /// Retrieves upstream related items of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataListWrapper)</returns>
        Task<ApiResponse<ItemDataListWrapper>> GetUpstreamRelatedWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get upstream item relationships
        /// </summary>
        /// <remarks>
        /// Retrieves the relationships where the specified item is part of the destination.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RelationshipDataListWrapper</returns>
        Task<RelationshipDataListWrapper> GetUpstreamRelationshipsAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get upstream item relationships
        /// </summary>
        /// <remarks>
        /// Retrieves the relationships where the specified item is part of the destination.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (RelationshipDataListWrapper)</returns>
        Task<ApiResponse<RelationshipDataListWrapper>> GetUpstreamRelationshipsWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get version on item
        /// </summary>
        /// <remarks>
        /// Retrieves baseline item with the specified version number and Item ID.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionDataWrapper</returns>
        Task<VersionDataWrapper> GetVersionOnItem2Async(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get version on item
        /// </summary>
        /// <remarks>
        /// Retrieves baseline item with the specified version number and Item ID.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionDataWrapper)</returns>
        Task<ApiResponse<VersionDataWrapper>> GetVersionOnItem2WithHttpInfoAsync(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get the versioned item categories
        /// </summary>
        /// <remarks>
        /// Retrieves the versioned items categories of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="versionNumber">Specify version number. Defaults to 0, currently version (optional)</param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> GetVersionedCategoriesAsync(int id, int? versionNumber = null, int? startAt = null, int? maxResults = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get the versioned item categories
        /// </summary>
        /// <remarks>
        /// Retrieves the versioned items categories of the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="versionNumber">Specify version number. Defaults to 0, currently version (optional)</param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> GetVersionedCategoriesWithHttpInfoAsync(int id, int? versionNumber = null, int? startAt = null, int? maxResults = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get versioned item
        /// </summary>
        /// <remarks>
        /// Retrieves versioned item with the specified version number and Item ID.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionedItemDataWrapper</returns>
        Task<VersionedItemDataWrapper> GetVersionedItem3Async(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get versioned item
        /// </summary>
        /// <remarks>
        /// Retrieves versioned item with the specified version number and Item ID.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionedItemDataWrapper)</returns>
        Task<ApiResponse<VersionedItemDataWrapper>> GetVersionedItem3WithHttpInfoAsync(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get versions on item
        /// </summary>
        /// <remarks>
        /// Retrieves all versions on the item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionDataListWrapper</returns>
        Task<VersionDataListWrapper> GetVersionsOnItem2Async(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get versions on item
        /// </summary>
        /// <remarks>
        /// Retrieves all versions on the item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionDataListWrapper)</returns>
        Task<ApiResponse<VersionDataListWrapper>> GetVersionsOnItem2WithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Moves all items included in body to location included in body.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Patch request body</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> MoveItems2Async(TreeLocationRequest body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Moves all items included in body to location included in body.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Patch request body</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> MoveItems2WithHttpInfoAsync(TreeLocationRequest body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an existing item using patch
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">Patch request body</param>
        /// <param name="returnItem">Returns the item in the response. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> PatchItemAsync(int id, List<RequestPatchOperation> body, bool? returnItem = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update an existing item using patch
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">Patch request body</param>
        /// <param name="returnItem">Returns the item in the response. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> PatchItemWithHttpInfoAsync(int id, List<RequestPatchOperation> body, bool? returnItem = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Patch request body</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ObjectResponse</returns>
        Task<ObjectResponse> PatchItemsAsync(List<RequestItemsPatchOperations> body, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Patch request body</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ObjectResponse)</returns>
        Task<ApiResponse<ObjectResponse>> PatchItemsWithHttpInfoAsync(List<RequestItemsPatchOperations> body, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an existing item
        /// </summary>
        /// <remarks>
        /// Updates an item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="setGlobalIdManually">Sets the globalId if true and globalId is specified. GlobalId is based off a counter on the project otherwise. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> PutItemAsync(int id, RequestItem body, bool? setGlobalIdManually = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update an existing item
        /// </summary>
        /// <remarks>
        /// Updates an item with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="setGlobalIdManually">Sets the globalId if true and globalId is specified. GlobalId is based off a counter on the project otherwise. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> PutItemWithHttpInfoAsync(int id, RequestItem body, bool? setGlobalIdManually = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove an existing item attachment
        /// </summary>
        /// <remarks>
        /// Remove an existing item attachment
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> RemoveAttachmentFromItemAsync(int attachmentId, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Remove an existing item attachment
        /// </summary>
        /// <remarks>
        /// Remove an existing item attachment
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> RemoveAttachmentFromItemWithHttpInfoAsync(int attachmentId, int id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a tag by ID from an item
        /// </summary>
        /// <remarks>
        /// Removes the specified tag from the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="tagId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> RemoveTagFromItemAsync(int tagId, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Remove a tag by ID from an item
        /// </summary>
        /// <remarks>
        /// Removes the specified tag from the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="tagId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> RemoveTagFromItemWithHttpInfoAsync(int tagId, int id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an existing link
        /// </summary>
        /// <remarks>
        /// Updates the link with the specified link id for the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> UpdateItemLinkAsync(int linkId, int id, RequestLink body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update an existing link
        /// </summary>
        /// <remarks>
        /// Updates the link with the specified link id for the specified item.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> UpdateItemLinkWithHttpInfoAsync(int linkId, int id, RequestLink body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update item location
        /// </summary>
        /// <remarks>
        /// Update the location of the item, typically to a different parent and parent index.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> UpdateLocationAsync(int id, RequestMoveLocation body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update item location
        /// </summary>
        /// <remarks>
        /// Update the location of the item, typically to a different parent and parent index.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> UpdateLocationWithHttpInfoAsync(int id, RequestMoveLocation body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Change lock
        /// </summary>
        /// <remarks>
        /// Changes the lock status for the specified item id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">Lock request body, Note: you cannot forcibly unlock another user&#39;s lock.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> UpdateLock1Async(int id, RequestLock body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Change lock
        /// </summary>
        /// <remarks>
        /// Changes the lock status for the specified item id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body">Lock request body, Note: you cannot forcibly unlock another user&#39;s lock.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> UpdateLock1WithHttpInfoAsync(int id, RequestLock body, CancellationToken cancellationToken = default);
    }
}
