using System.Net.Http.Json;

using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public interface IAbstractitemsApi : IApiAccessor
{
    /// <summary>
    /// Fetch Abstract Items in a Project API allows users to fetch a list of abstract items in a Project based on the set criteria using the parameters
    /// </summary>
    /// <param name="project">Filters abstract items by the Project that they are saved in. (optional)</param>
    /// <param name="itemType">Filters by item type. Must be ID numbers. (optional)</param>
    /// <param name="documentKey">Filters abstract items by Document Key. (optional)</param>
    /// <param name="release">Filters items by Release. (optional)</param>
    /// <param name="createdDate">Filters items by the date created (optional)</param>
    /// <param name="modifiedDate">Filters items by the date last modified (optional)</param>
    /// <param name="lastActivityDate">Filters items by the last activity date. This includes commenting on the abstract item (optional)</param>
    /// <param name="contains">Filters abstract items by the keyword entered in the abstract item name and description. Case insensitive. (optional)</param>
    /// <param name="sortBy">Sorts the returned abstract items by the designated field (optional)</param>
    /// <param name="startAt">The index of abstract item that should be the first item. Can be used for pagination.  (optional, default to 0)</param>
    /// <param name="includeWildcard">Add this and set to true to only return Valuation, Attribute of Interest and Criterion. Optionally use contains param with this. (optional, default to false)</param>
    /// <param name="maxResults">The maximum number of results that the API will retrieve. Can be used for pagination.  (optional, default to 20)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ItemDataListWrapper</returns>
    System.Threading.Tasks.Task<ItemDataListWrapper> GetAbstractItemsAsync(List<int> project = null, List<int> itemType = null, List<string> documentKey = null, List<int> release = null, List<string> createdDate = null, List<string> modifiedDate = null, List<string> lastActivityDate = null, List<string> contains = null, List<string> sortBy = null, int? startAt = null, bool? includeWildcard = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Items in a Project API allows users to fetch a list of abstract items in a Project based on the set criteria using the parameters
    /// </summary>
    /// <param name="project">Filters abstract items by the Project that they are saved in. (optional)</param>
    /// <param name="itemType">Filters by item type. Must be ID numbers. (optional)</param>
    /// <param name="documentKey">Filters abstract items by Document Key. (optional)</param>
    /// <param name="release">Filters items by Release. (optional)</param>
    /// <param name="createdDate">Filters items by the date created (optional)</param>
    /// <param name="modifiedDate">Filters items by the date last modified (optional)</param>
    /// <param name="lastActivityDate">Filters items by the last activity date. This includes commenting on the abstract item (optional)</param>
    /// <param name="contains">Filters abstract items by the keyword entered in the abstract item name and description. Case insensitive. (optional)</param>
    /// <param name="sortBy">Sorts the returned abstract items by the designated field (optional)</param>
    /// <param name="startAt">The index of abstract item that should be the first item. Can be used for pagination.  (optional, default to 0)</param>
    /// <param name="includeWildcard">Add this and set to true to only return Valuation, Attribute of Interest and Criterion. Optionally use contains param with this. (optional, default to false)</param>
    /// <param name="maxResults">The maximum number of results that the API will retrieve. Can be used for pagination.  (optional, default to 20)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (ItemDataListWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<ItemDataListWrapper>> GetAbstractItemsWithHttpInfoAsync(List<int> project = null, List<int> itemType = null, List<string> documentKey = null, List<int> release = null, List<string> createdDate = null, List<string> modifiedDate = null, List<string> lastActivityDate = null, List<string> contains = null, List<string> sortBy = null, int? startAt = null, bool? includeWildcard = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Item API allows users to view the latest version of any Abstract Item.  The ID returned refers to the ID of the abstract items&#39; latest version.
    /// </summary>
    /// <param name="id">ID of the item</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of AbstractItemDataWrapper</returns>
    System.Threading.Tasks.Task<AbstractItemDataWrapper> GetItemAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Item API allows users to view the latest version of any Abstract Item.  The ID returned refers to the ID of the abstract items&#39; latest version.
    /// </summary>
    /// <param name="id">ID of the item</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (AbstractItemDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<AbstractItemDataWrapper>> GetItemWithHttpInfoAsync(int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Item Version API allows a user to fetch a specific Abstract Item. If the abstract item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item.
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="id">ID of the item.</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of VersionDataWrapper</returns>
    System.Threading.Tasks.Task<VersionDataWrapper> GetVersionOnItemAsync(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Item Version API allows a user to fetch a specific Abstract Item. If the abstract item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item.
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="id">ID of the item.</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (VersionDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<VersionDataWrapper>> GetVersionOnItemWithHttpInfoAsync(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Versioned Abstract Item API allows a user to fetch a specific Abstract Item. If the abstract item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item. 
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="id">ID of the item.</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of AbstractVersionedItemDataWrapper</returns>
    System.Threading.Tasks.Task<AbstractVersionedItemDataWrapper> GetVersionedItemAsync(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Versioned Abstract Item API allows a user to fetch a specific Abstract Item. If the abstract item goes through multiple revisions, a user can fetch a specific version. The ID returned refers to the Unique ID of that revision of the item. 
    /// </summary>
    /// <param name="versionNum">The version number of the item to be fetched.</param>
    /// <param name="id">ID of the item.</param>
    /// <param name="include">Identifies associated resources that should be included in API response (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (AbstractVersionedItemDataWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<AbstractVersionedItemDataWrapper>> GetVersionedItemWithHttpInfoAsync(int versionNum, int id, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Versioned Item Downstream Relationships API allows a user to fetch both Upstream and Downstream Relationships. However, the request can only be fetched at an individual level, not by Project. Versioned items have the capability to be associated to other items in a Downstream and Upstream Relationship. Versioned items will, however, only have relationships impacted if one of the relationships is true. i.e. Because we version Upstream Items, only the Upstream items are relevant. 
    /// </summary>
    /// <param name="id">ID of the item</param>
    /// <param name="timestamp">Timestamp of the Related Item</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50, max of 50. (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response.  (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of VersionedRelationshipDataListWrapper</returns>
    System.Threading.Tasks.Task<VersionedRelationshipDataListWrapper> GetVersionedRelationshipsAsync(int id, string timestamp, int? startAt = null, int? maxResults = null, List<string> include = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Versioned Item Downstream Relationships API allows a user to fetch both Upstream and Downstream Relationships. However, the request can only be fetched at an individual level, not by Project. Versioned items have the capability to be associated to other items in a Downstream and Upstream Relationship. Versioned items will, however, only have relationships impacted if one of the relationships is true. i.e. Because we version Upstream Items, only the Upstream items are relevant. 
    /// </summary>
    /// <param name="id">ID of the item</param>
    /// <param name="timestamp">Timestamp of the Related Item</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50, max of 50. (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response.  (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (VersionedRelationshipDataListWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<VersionedRelationshipDataListWrapper>> GetVersionedRelationshipsWithHttpInfoAsync(int id, string timestamp, int? startAt = null, int? maxResults = null, List<string> include = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Item Versions API allows a user to retrieve all versions of the single Abstract Item. An Item that has been revised can return one more more versions based on each revision.
    /// </summary>
    /// <param name="id">ID of the item.</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50, max of 50. (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of VersionDataListWrapper</returns>
    System.Threading.Tasks.Task<VersionDataListWrapper> GetVersionsOnItemAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch Abstract Item Versions API allows a user to retrieve all versions of the single Abstract Item. An Item that has been revised can return one more more versions based on each revision.
    /// </summary>
    /// <param name="id">ID of the item.</param>
    /// <param name="startAt">The index of the first result relative to the total results found. Defaults to 0. (optional)</param>
    /// <param name="maxResults">The maximum number of results to return per page. Defaults to 50, max of 50. (optional)</param>
    /// <param name="include">Identifies associated resources that should be included in API response. (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">Boolean to return all date fields in ISO 8601, default to false. User can identify all date fields to return in ISO 8601 when this header set to true. (optional)</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task of ApiResponse (VersionDataListWrapper)</returns>
    System.Threading.Tasks.Task<ApiResponse<VersionDataListWrapper>> GetVersionsOnItemWithHttpInfoAsync(int id, int? startAt = null, int? maxResults = null, List<string> include = null, bool? xJamaDateFieldsWithTime = null, System.Threading.CancellationToken cancellationToken = default);
}
