using System;
using System.Collections.Generic;
using System.Net;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class UsersApi : IUsersApi, IApiAccessor
    {
        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory ExceptionFactory
        {
            // Reading the factory throws when the stored delegate combines more than one handler,
            // because only one exception could be returned. This check runs on each request.
            get
            {
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            // Any value is accepted here. A multicast delegate only fails on the next read, and
            // null skips the status check entirely.
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Gets the current user moderated resource.    For moderator users, returns the details of the moderated users resource created for the given service account if present.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - group - appSentryId  (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>UserDataWrapper</returns>
      public async System.Threading.Tasks.Task<UserDataWrapper> GetCurrentUserAsync(List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This returns only the payload, so the status code is lost. Whether a failed status
            // throws or gives null data depends on the factory in use.
            ApiResponse<UserDataWrapper> localVarResponse = await GetCurrentUserWithHttpInfoAsync(include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Gets the current user moderated resource.    For moderator users, returns the details of the moderated users resource created for the given service account if present.
        /// </summary>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - group - appSentryId  (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (UserDataWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<UserDataWrapper>> GetCurrentUserWithHttpInfoAsync(List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // create path and map variables
            var localVarPath = "/users/current";
            // The path has no placeholders, so this map stays empty, but it is still passed to the
            // client call.
            var localVarPathParams = new Dictionary<string, string>();

            // query params
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Default headers are copied per request, so the additions below never change the
            // configuration. A default header named Accept or x-jama-date-fields-with-time makes
            // the Add calls below throw.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;
            var localVarContentTypes = new string[] { };
            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType(localVarContentTypes);

            var localVarAccepts = new string[] { "application/json" };
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(localVarAccepts);
            if (localVarAccept != null)
                localVarHeaderParams.Add("Accept", localVarAccept);

            // The "multi" format repeats the key, so ["group","appSentryId"] becomes
            // include=group&include=appSentryId. An empty list adds nothing.
            if (include != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi" /* multi */, "include", include));
            if (xJamaDateFieldsWithTime != null) localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            // Basic credentials are set when either part is non-empty, so an empty password still
            // yields "user:".
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            // This is applied second, so a non-empty token replaces any Basic header.
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;


            // make the HTTP request
            var localVarResponse = await this.Configuration.ApiClient.CallApiAsync<UserDataWrapper>(localVarPath,
                RestSharp.Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, 
                localVarFileParams, localVarPathParams, localVarContentType, cancellationToken);


            // Unlike the release and user-list calls, this call does not log the status or the
            // result.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name lets the factory label which call failed.
                Exception exception = ExceptionFactory("GetCurrentUser", localVarResponse);
                if (exception != null) throw exception;
            }

            // The headers slot is null, so response headers are not exposed.
            return new ApiResponse<UserDataWrapper>(localVarStatusCode, null, localVarResponse.Data) ;
        }

        /// <summary>
        /// Gets the details of a user.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The ID of the user.</param>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - group - appSentryId  (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>UserDataWrapper</returns>
      public async System.Threading.Tasks.Task<UserDataWrapper> GetUserAsync(int userId, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This returns only the data. A failed status throws or yields null depending on the
            // factory.
            ApiResponse<UserDataWrapper> localVarResponse = await GetUserWithHttpInfoAsync(userId, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Gets the details of a user.
        /// </summary>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The ID of the user.</param>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - group - appSentryId  (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (UserDataWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<UserDataWrapper>> GetUserWithHttpInfoAsync(int userId, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // create path and map variables
            var localVarPath = "/users/{userId}";
            // This map fills the {userId} placeholder in the path.
            var localVarPathParams = new Dictionary<string, string>();

            // query params
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Default headers are copied per request. A default Accept or date header would make
            // the later Add calls throw on the duplicate key.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;
            var localVarContentTypes = new string[] { };
            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType(localVarContentTypes);

            var localVarAccepts = new string[] { "application/json" };
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(localVarAccepts);
            if (localVarAccept != null)
                localVarHeaderParams.Add("Accept", localVarAccept);
            // The key must match the {userId} placeholder exactly; otherwise the literal braces
            // stay in the path.
            localVarPathParams.Add("userId", Configuration.ApiClient.ParameterToString(userId)); // path parameter

            // Each value is sent as its own include pair. A null list sends none, so the server
            // omits all references.
            if (include != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi" /* multi */, "include", include));
            if (xJamaDateFieldsWithTime != null) localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            // Either non-empty part triggers Basic authentication, with an empty string standing
            // in for the missing part.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            // A non-empty token overwrites Basic because it is assigned later.
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;


            // make the HTTP request
            var localVarResponse = await this.Configuration.ApiClient.CallApiAsync<UserDataWrapper>(localVarPath,
                RestSharp.Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, 
                localVarFileParams, localVarPathParams, localVarContentType, cancellationToken);


            // This call does not log the status or the result.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies the call to the factory.
                Exception exception = ExceptionFactory("GetUser", localVarResponse);
                if (exception != null) throw exception;
            }

            // The headers slot is null, so callers get no response headers.
            return new ApiResponse<UserDataWrapper>(localVarStatusCode, null, localVarResponse.Data) ;
        }

        /// <summary>
        /// Gets a list of users.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">Filters the result set by users with appropriate project specific role (optional)</param>
        /// <param name="username">Filters the result set by the specified username value. (optional)</param>
        /// <param name="email">Filters the result set by the specified email value. (optional)</param>
        /// <param name="firstName">Filters the result set by the specified first name value. (optional)</param>
        /// <param name="lastName">Filters the result set by the specified last name value. (optional)</param>
        /// <param name="licenseType">Filters the result set by the specified license type value. Valid values are: - CORE - PREMIER - COMMUNITY - REVIEWER - READ_ONLY - ADMIN - ADMIN_COMMUNITY (optional)</param>
        /// <param name="includeInactive">Determines whether inactive users should be included in the results set. Defaults to &#x60;true&#x60;. (optional)</param>
        /// <param name="startAt">The 0-based offset of the first result to return. (optional)</param>
        /// <param name="maxResults">The max number of results to return in this set. (optional, default to 20)</param>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - group - appSentryId  (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>UserDataListWrapper</returns>
      public async System.Threading.Tasks.Task<UserDataListWrapper> GetUsers1Async(int? project = default, string username = default, string email = default, string firstName = default, string lastName = default, string licenseType = default, bool? includeInactive = default, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only the data is returned. Every filter is optional, so a call with no arguments
            // lists users without any filter.
            ApiResponse<UserDataListWrapper> localVarResponse = await GetUsers1WithHttpInfoAsync(project, username, email, firstName, lastName, licenseType, includeInactive, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Gets a list of users.
        /// </summary>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">Filters the result set by users with appropriate project specific role (optional)</param>
        /// <param name="username">Filters the result set by the specified username value. (optional)</param>
        /// <param name="email">Filters the result set by the specified email value. (optional)</param>
        /// <param name="firstName">Filters the result set by the specified first name value. (optional)</param>
        /// <param name="lastName">Filters the result set by the specified last name value. (optional)</param>
        /// <param name="licenseType">Filters the result set by the specified license type value. Valid values are: - CORE - PREMIER - COMMUNITY - REVIEWER - READ_ONLY - ADMIN - ADMIN_COMMUNITY (optional)</param>
        /// <param name="includeInactive">Determines whether inactive users should be included in the results set. Defaults to &#x60;true&#x60;. (optional)</param>
        /// <param name="startAt">The 0-based offset of the first result to return. (optional)</param>
        /// <param name="maxResults">The max number of results to return in this set. (optional, default to 20)</param>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - group - appSentryId  (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (UserDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<UserDataListWrapper>> GetUsers1WithHttpInfoAsync(int? project = default, string username = default, string email = default, string firstName = default, string lastName = default, string licenseType = default, bool? includeInactive = default, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // create path and map variables
            var localVarPath = "/users";
            // The path has no placeholders, so this map stays empty.
            var localVarPathParams = new Dictionary<string, string>();

            // query params
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Default headers are copied per request. A duplicate Accept or date header from the
            // defaults would make the Add calls throw.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;
            var localVarContentTypes = new string[] { };
            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType(localVarContentTypes);

            var localVarAccepts = new string[] { "application/json" };
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(localVarAccepts);
            if (localVarAccept != null)
                localVarHeaderParams.Add("Accept", localVarAccept);

            // Each filter is sent only when it is non-null. An empty string is not null, so it is
            // sent as an empty value such as username=.
            if (project != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "project", project));
            if (username != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "username", username));
            if (email != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "email", email));
            if (firstName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "firstName", firstName));
            if (lastName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "lastName", lastName));
            if (licenseType != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "licenseType", licenseType));
            // When this is left null, nothing is sent, so the server default decides whether
            // inactive users are included.
            if (includeInactive != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "includeInactive", includeInactive));
            if (startAt != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "startAt", startAt));
            // When this is null, no limit is sent and the server returns its default page size.
            if (maxResults != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "maxResults", maxResults));
            // The "multi" format sends one include pair per list entry. An empty list adds none.
            if (include != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi" /* multi */, "include", include));
            if (xJamaDateFieldsWithTime != null) localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            // Either non-empty part triggers Basic authentication, using "user:password" with an
            // empty part left blank.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            // The token is assigned after Basic, so a non-empty token always takes precedence.
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;


            // make the HTTP request
            var localVarResponse = await this.Configuration.ApiClient.CallApiAsync<UserDataListWrapper>(localVarPath,
                RestSharp.Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, 
                localVarFileParams, localVarPathParams, localVarContentType, cancellationToken);


            // The status is logged before the factory runs, so a failing status still appears in
            // the debug log. Unlike the release call, the result itself is not logged.
            int localVarStatusCode = (int)localVarResponse.StatusCode;
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {localVarStatusCode}");
            }

            if (ExceptionFactory != null)
            {
                // The operation name passed here is "GetUsers1", matching the method name rather
                // than the endpoint, and exceptions are labelled with it.
                Exception exception = ExceptionFactory("GetUsers1", localVarResponse);
                if (exception != null) throw exception;
            }

            // The headers slot is null, so response headers are dropped.
            return new ApiResponse<UserDataListWrapper>(localVarStatusCode, null, localVarResponse.Data) ;
    
        }

        /// <summary>
        /// This default lets every status pass. The constructor replaces it with the
        /// configuration's default factory.
        /// </summary>
        private AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersApi"/> class
        /// using the given configuration merged with the default one.
        /// </summary>
        /// <param name="configuration">An instance of the configuration</param>
        public UsersApi(IOpenApiConfiguration configuration = null)
        {
            // The parameter defaults to null, yet null is rejected, so a configuration is always
            // required.
            ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));
            // Caller settings are merged over the shared defaults, so any field left unset takes
            // the default value.
            Configuration = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.MergeConfigurationsOpenApi(AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.Default, configuration);
            ExceptionFactory = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// A single logger is shared by every instance. It uses the extended API logger name, so
        /// its debug output can be toggled separately.
        /// </summary>
        private static readonly NLog.Logger _apiLogger = NLog.LogManager.GetLogger(AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.EXTENDED_API_LOGGER_NAME);

    }
}
