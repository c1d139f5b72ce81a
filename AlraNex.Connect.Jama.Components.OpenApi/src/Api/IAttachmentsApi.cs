using System.Threading.Tasks;

using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

using MelteBex.Components.Jama.OpenApi.Model;
using MelteBex.Components.Jama.OpenApi.NonGeneratedTypes;

using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public interface IAttachmentsApi : IApiAccessor
{
    /// <summary>
    /// Fetch Attachment Item API allows users to fetch information about a specific attachment based on the ID.
    /// </summary>
    /// <param name="attachmentId">ID of the attachment (do not provide ID of the Link associated to the File)</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of AttachmentDataWrapper</returns>
    System.Threading.Tasks.Task<AttachmentDataWrapper> GetAttachmentItemAsync(int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Attachment Item API allows users to fetch information about a specific attachment based on the ID.
    /// </summary>
    /// <param name="attachmentId">ID of the attachment (do not provide ID of the Link associated to the File)</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (AttachmentDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<AttachmentDataWrapper>> GetAttachmentItemWithHttpInfoAsync(int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Item Comments API allows a user to fetch comments associated with an attachment item.
    /// </summary>
    /// <param name="attachmentId">Attachment Item ID</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50. (optional)</param>
    /// <param name="rootCommentsOnly">Boolean. Default value is false. Setting to true will cause only root comments to be returned (replies won&#39;t be included) (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of CommentDataListWrapper</returns>
    System.Threading.Tasks.Task<CommentDataListWrapper> GetItemCommentsAsync(int attachmentId, int? startAt = null, int? maxResults = null, bool? rootCommentsOnly = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Item Comments API allows a user to fetch comments associated with an attachment item.
    /// </summary>
    /// <param name="attachmentId">Attachment Item ID</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50. (optional)</param>
    /// <param name="rootCommentsOnly">Boolean. Default value is false. Setting to true will cause only root comments to be returned (replies won&#39;t be included) (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (CommentDataListWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<CommentDataListWrapper>> GetItemCommentsWithHttpInfoAsync(int attachmentId, int? startAt = null, int? maxResults = null, bool? rootCommentsOnly = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Lock API allows a user to fetch the lock status and details of a Jama Connect Item, No JSON request body is required to make the request.
    /// </summary>
    /// <param name="attachmentId">Globally unique ID of the attachment content.</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of LockDataWrapper</returns>
    System.Threading.Tasks.Task<LockDataWrapper> GetLockAsync(int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Lock API allows a user to fetch the lock status and details of a Jama Connect Item, No JSON request body is required to make the request.
    /// </summary>
    /// <param name="attachmentId">Globally unique ID of the attachment content.</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (LockDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<LockDataWrapper>> GetLockWithHttpInfoAsync(int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Attachment Item Version API allows a user to fetch a specific Attachment Item based on ID. If the item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item.
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="attachmentId">ID of the Attachment.</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of VersionDataWrapper</returns>
    System.Threading.Tasks.Task<VersionDataWrapper> GetVersionOnItem1Async(int versionNum, int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Attachment Item Version API allows a user to fetch a specific Attachment Item based on ID. If the item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item.
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="attachmentId">ID of the Attachment.</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (VersionDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<VersionDataWrapper>> GetVersionOnItem1WithHttpInfoAsync(int versionNum, int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Versioned Attachment Item API allows a user to fetch a specific Attachment Item. If the item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item.
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="attachmentId">ID of the Attachment.</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of VersionedAttachmentDataWrapper</returns>
    System.Threading.Tasks.Task<VersionedAttachmentDataWrapper> GetVersionedItem1Async(int versionNum, int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Versioned Attachment Item API allows a user to fetch a specific Attachment Item. If the item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item.
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="attachmentId">ID of the Attachment.</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (VersionedAttachmentDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<VersionedAttachmentDataWrapper>> GetVersionedItem1WithHttpInfoAsync(int versionNum, int attachmentId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Attachment Item Versions API allows a user to retrieve all versions of a single Attachment Item. An item that has been revised can return one or more versions based on each revision.
    /// </summary>
    /// <param name="attachmentId">ID of the Attachment Item.</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50, max of 50. (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of VersionDataListWrapper</returns>
    System.Threading.Tasks.Task<VersionDataListWrapper> GetVersionsOnItem1Async(int attachmentId, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Attachment Item Versions API allows a user to retrieve all versions of a single Attachment Item. An item that has been revised can return one or more versions based on each revision.
    /// </summary>
    /// <param name="attachmentId">ID of the Attachment Item.</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50, max of 50. (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (VersionDataListWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<VersionDataListWrapper>> GetVersionsOnItem1WithHttpInfoAsync(int attachmentId, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Lock or unlock an Attachment Item API allows users to lock and unlock an Item through the API. Users will be required to provide locked as true for locking an Item and locked as false to unlock an Item.
    /// </summary>
    /// <param name="attachmentId">Item ID</param>
    /// <param name="body">Send Lock</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of AbstractRestResponse</returns>
    System.Threading.Tasks.Task<AbstractRestResponse> UpdateLockAsync(int attachmentId, RequestLock body, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Lock or unlock an Attachment Item API allows users to lock and unlock an Item through the API. Users will be required to provide locked as true for locking an Item and locked as false to unlock an Item.
    /// </summary>
    /// <param name="attachmentId">Item ID</param>
    /// <param name="body">Send Lock</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
    System.Threading.Tasks.Task<ApiResponse<AbstractRestResponse>> UpdateLockWithHttpInfoAsync(int attachmentId, RequestLock body, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Upload a new File API endpoint allows a user to upload a file and create a new file item by setting the ID to 0.
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">A server-side error occurred.</exception>
    /// <param name="attachmentId">Jama Connect id associated with an Item Type of &#39;FILE&#39;. If ID is set to 0, new file is created.</param>
    /// <param name="contentDisposition"> (optional)</param>
    /// <param name="entity"> (optional)</param>
    /// <param name="mediaType"> (optional)</param>
    /// <param name="messageBodyWorkers"> (optional)</param>
    /// <param name="parent"> (optional)</param>
    /// <param name="providers"> (optional)</param>
    /// <param name="bodyParts"> (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of AbstractRestResponse</returns>
    System.Threading.Tasks.Task<AbstractRestResponse> UploadFileAsync(int attachmentId, ContentDisposition contentDisposition = null, object entity = null, MediaType mediaType = null, object messageBodyWorkers = null, MultiPart parent = null, object providers = null, List<BodyPart> bodyParts = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Upload a new File API endpoint allows a user to upload a file and create a new file item by setting the ID to 0.
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">A server-side error occurred.</exception>
    /// <param name="attachmentId">Jama Connect id associated with an Item Type of &#39;FILE&#39;. If ID is set to 0, new file is created.</param>
    /// <param name="contentDisposition"> (optional)</param>
    /// <param name="entity"> (optional)</param>
    /// <param name="mediaType"> (optional)</param>
    /// <param name="messageBodyWorkers"> (optional)</param>
    /// <param name="parent"> (optional)</param>
    /// <param name="providers"> (optional)</param>
    /// <param name="bodyParts"> (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
    System.Threading.Tasks.Task<ApiResponse<AbstractRestResponse>> UploadFileWithHttpInfoAsync(int attachmentId, ContentDisposition contentDisposition = null, object entity = null, MediaType mediaType = null, object messageBodyWorkers = null, MultiPart parent = null, object providers = null, List<BodyPart> bodyParts = null, System.Threading.CancellationToken cancellationToken = default);
}
