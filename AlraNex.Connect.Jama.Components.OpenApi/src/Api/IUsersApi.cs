/*
 * Declares the user endpoints of the Jama REST client: the current user, one user by id and a
 * filtered user list. Each call has a WithHttpInfo twin that returns the same body inside
 * ApiResponse.
 */
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api;

/// <summary>
/// Endpoints of UsersApi.
/// </summary>
public interface IUsersApi : IApiAccessor
{
    System.Threading.Tasks.Task<UserDataWrapper> GetCurrentUserAsync(List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<UserDataWrapper>> GetCurrentUserWithHttpInfoAsync(List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Reads one user by its numeric id; include and xJamaDateFieldsWithTime are optional, as in
    /// the other calls.
    /// </summary>
    System.Threading.Tasks.Task<UserDataWrapper> GetUserAsync(int userId, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<UserDataWrapper>> GetUserWithHttpInfoAsync(int userId, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Every filter is optional and defaults to null, so a call with no arguments sets no filter.
    /// includeInactive is a nullable bool that stays unset by default, and startAt with maxResults
    /// page the list the same way as the project calls.
    /// </summary>
    System.Threading.Tasks.Task<UserDataListWrapper> GetUsers1Async(int? project = default, string username = default, string email = default, string firstName = default, string lastName = default, string licenseType = default, bool? includeInactive = default, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<ApiResponse<UserDataListWrapper>> GetUsers1WithHttpInfoAsync(int? project = default, string username = default, string email = default, string firstName = default, string lastName = default, string licenseType = default, bool? includeInactive = default, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default);
}
