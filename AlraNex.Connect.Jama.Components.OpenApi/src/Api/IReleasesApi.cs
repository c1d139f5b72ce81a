/*
 * Declares the release listing of the Jama REST client for one project, as a paged call and its
 * WithHttpInfo form that returns the same list inside ApiResponse.
 */
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api;

/// <summary>
/// Endpoints of ReleasesApi.
/// </summary>
public interface IReleasesApi : IApiAccessor
{
    /// <summary>
    /// Only the project is required; startAt and maxResults stay unset unless given.
    /// </summary>
    System.Threading.Tasks.Task<ReleaseDataListWrapper> GetReleasesAsync(int project, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<ReleaseDataListWrapper>> GetReleasesWithHttpInfoAsync(int project, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
}
