/*
 * Declares the project endpoints of the Jama REST client: the item types of a project, one
 * project, the project list and attachment upload. Each call comes in two forms, one giving the
 * decoded body and one, named with WithHttpInfo, giving that body inside ApiResponse. All are
 * asynchronous and take a cancellation token.
 */
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api;

/// <summary>
/// Endpoints of ProjectsApi.
/// </summary>
public interface IProjectsApi : IApiAccessor
{
    /// <summary>
    /// Paged by startAt and maxResults. The set reader in this document starts at 0, asks for 50
    /// and moves on by the count returned until it reaches TotalResults, so 120 item types take
    /// calls at 0, 50 and 100. The result is declared nullable, and a null page ends that reader's
    /// loop.
    /// </summary>
    System.Threading.Tasks.Task<ItemTypeDataListWrapper?> GetItemTypesInProjectAsync(int projectId, int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<ItemTypeDataListWrapper?>> GetItemTypesInProjectWithHttpInfoAsync(int projectId, int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ProjectDataWrapper?> GetProjectAsync(int projectId, List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<ProjectDataWrapper?>> GetProjectWithHttpInfoAsync(int projectId, List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ProjectDataListWrapper?> GetProjectsAsync(int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<ProjectDataListWrapper?>> GetProjectsWithHttpInfoAsync(int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<CreatedResponse?> PostAttachmentAsync(int projectId, RequestAttachment body, CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<CreatedResponse?>> PostAttachmentWithHttpInfoAsync(int projectId, RequestAttachment body, CancellationToken cancellationToken = default);
}
