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
    public interface IBaselinesApi : IApiAccessor
    {
        /// <summary>
        /// Get Baseline
        /// </summary>
        /// <remarks>
        /// Retrieves the baseline with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineDataWrapper</returns>
        Task<BaselineDataWrapper> GetBaselineAsync(int baselineId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Baseline
        /// </summary>
        /// <remarks>
        /// Retrieves the baseline with the specified id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineDataWrapper)</returns>
        Task<ApiResponse<BaselineDataWrapper>> GetBaselineWithHttpInfoAsync(int baselineId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Baselines
        /// </summary>
        /// <remarks>
        /// Retrieves all baselines, by project (required) and optional  createdBy and source.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project"></param>
        /// <param name="createdBy">Filter by code corresponding to the user who created the baseline (optional)</param>
        /// <param name="source">Filter by code corresponding to the source of the baseline (optional)</param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineDataListWrapper</returns>
        Task<BaselineDataListWrapper> GetBaselinesAsync(int project, int? createdBy = null, int? source = null, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Baselines
        /// </summary>
        /// <remarks>
        /// Retrieves all baselines, by project (required) and optional  createdBy and source.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project"></param>
        /// <param name="createdBy">Filter by code corresponding to the user who created the baseline (optional)</param>
        /// <param name="source">Filter by code corresponding to the source of the baseline (optional)</param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineDataListWrapper)</returns>
        Task<ApiResponse<BaselineDataListWrapper>> GetBaselinesWithHttpInfoAsync(int project, int? createdBy = null, int? source = null, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Baseline Relationships
        /// </summary>
        /// <remarks>
        /// Retrieves baseline relationships with the specified baseline id, ordered by *version.modifiedDate* and *itemId*.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="baselineId"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionedRelationshipDataListWrapper</returns>
        Task<VersionedRelationshipDataListWrapper> GetRelationshipsForVersionAsync(int itemId, int baselineId, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Baseline Relationships
        /// </summary>
        /// <remarks>
        /// Retrieves baseline relationships with the specified baseline id, ordered by *version.modifiedDate* and *itemId*.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="baselineId"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 250 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionedRelationshipDataListWrapper)</returns>
        Task<ApiResponse<VersionedRelationshipDataListWrapper>> GetRelationshipsForVersionWithHttpInfoAsync(int itemId, int baselineId, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Baseline review
        /// </summary>
        /// <remarks>
        /// Retrieves the baseline review for the specified baseline id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        Task<AbstractRestResponse> GetReviewLinkAsync(int baselineId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Baseline review
        /// </summary>
        /// <remarks>
        /// Retrieves the baseline review for the specified baseline id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        Task<ApiResponse<AbstractRestResponse>> GetReviewLinkWithHttpInfoAsync(int baselineId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Baseline Item
        /// </summary>
        /// <remarks>
        /// Retrieves details of the baseline item with the specified baseline id and item id in an existing baseline.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="baselineId"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineItemDataWrapper</returns>
        Task<BaselineItemDataWrapper> GetVersionedItem2Async(int itemId, int baselineId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Baseline Item
        /// </summary>
        /// <remarks>
        /// Retrieves details of the baseline item with the specified baseline id and item id in an existing baseline.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="baselineId"></param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineItemDataWrapper)</returns>
        Task<ApiResponse<BaselineItemDataWrapper>> GetVersionedItem2WithHttpInfoAsync(int itemId, int baselineId, List<string> include = null, bool? xJamaDateFieldsWithTime = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Baseline Items
        /// </summary>
        /// <remarks>
        /// Retrieves items in a baseline with the specified baseline id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="categories">Refers to whether item type information should be displayed for the versioned items. Defaults to *false* unless explicitly set to *true* (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineItemDataListWrapper</returns>
        Task<BaselineItemDataListWrapper> GetVersionedItemsAsync(int baselineId, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, bool? categories = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Baseline Items
        /// </summary>
        /// <remarks>
        /// Retrieves items in a baseline with the specified baseline id.
        /// </remarks>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId"></param>
        /// <param name="startAt">Start at index for pagination. Defaults to 0 (optional)</param>
        /// <param name="maxResults">Maximum items to return per request. Defaults to 20, max value 50 (optional)</param>
        /// <param name="include">Include related assets, containing additional data about specified relationships. (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return ISO8601 formatted date fields with time component (default &#x3D; true)</param>
        /// <param name="categories">Refers to whether item type information should be displayed for the versioned items. Defaults to *false* unless explicitly set to *true* (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineItemDataListWrapper)</returns>
        Task<ApiResponse<BaselineItemDataListWrapper>> GetVersionedItemsWithHttpInfoAsync(int baselineId, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, bool? categories = null, CancellationToken cancellationToken = default);
    }
}
