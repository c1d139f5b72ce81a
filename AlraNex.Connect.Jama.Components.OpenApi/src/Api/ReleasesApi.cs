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
    public class ReleasesApi : IReleasesApi, IApiAccessor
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
            // because only one exception could be returned. This check runs on every request, not
            // when the value is assigned.
            get
            {
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            // Any delegate is accepted here, including a multicast one or null. A multicast value
            // fails later on the next read, and null turns off the status check in each call.
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Gets the details of a release.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">The ID of the project.</param>
        /// <param name="startAt">The 0-based offset of the first requested item in the result set. Use this to skip items in the result set. (optional)</param>
        /// <param name="maxResults">Specifies the number of items to retrieve in this returned result set. Use this in conjunction with the &#x60;startAt&#x60; parameter to paginate through the collection of items. Must be 1-50. (optional, default to 20)</param>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - attachments - downstreamTraces - downstreamItems - downstreamTestRuns - upstreamTraces - upstreamItems (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>ReleaseDataListWrapper</returns>
      public async System.Threading.Tasks.Task<ReleaseDataListWrapper> GetReleasesAsync(int project, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This returns only the payload, so the status code is lost. The default factory set
            // in the constructor decides whether a failed status throws or yields null data.
            ApiResponse<ReleaseDataListWrapper> localVarResponse = await GetReleasesWithHttpInfoAsync(project, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Gets the details of a release.
        /// </summary>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">The ID of the project.</param>
        /// <param name="startAt">The 0-based offset of the first requested item in the result set. Use this to skip items in the result set. (optional)</param>
        /// <param name="maxResults">Specifies the number of items to retrieve in this returned result set. Use this in conjunction with the &#x60;startAt&#x60; parameter to paginate through the collection of items. Must be 1-50. (optional, default to 20)</param>
        /// <param name="include">List of comma-separated related fields to be included as shallow object references. Absence of this parameter causes all references to be omitted.Valid values: - attachments - downstreamTraces - downstreamItems - downstreamTestRuns - upstreamTraces - upstreamItems (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Returns Jama style UTC Date Time strings rather than the older US style format. Setting this to true will return in the yyyy-MM-ddTHH:mm:ss.SSSSZ format. The default value is false. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (ReleaseDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ReleaseDataListWrapper>> GetReleasesWithHttpInfoAsync(int project, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // create path and map variables
            var localVarPath = "/releases";
            // The path has no placeholders, so this map stays empty. It is still passed because
            // the client call takes every parameter collection.
            var localVarPathParams = new Dictionary<string, string>();

            // query params
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // This copies the configured default headers, so headers added for one request never
            // leak into the shared configuration. Because later Add calls throw on duplicate keys,
            // a default header named Accept or x-jama-date-fields-with-time makes this request
            // fail.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;
            var localVarContentTypes = new string[] { };
            // An empty list is passed because a GET sends no body.
            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType(localVarContentTypes);

            var localVarAccepts = new string[] { "application/json" };
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(localVarAccepts);
            if (localVarAccept != null)
                localVarHeaderParams.Add("Accept", localVarAccept);

            // The project is always sent because it is the only required filter. The optional
            // values that follow are left out when null, so the server applies its own defaults;
            // for example, maxResults falls back to 20.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "project", project));
            if (startAt != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "startAt", startAt));
            if (maxResults != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* form explode */, "maxResults", maxResults));
            // The "multi" format repeats the key for each value, so
            // ["attachments","upstreamItems"] becomes include=attachments&include=upstreamItems.
            // An empty list adds no pairs.
            if (include != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi" /* multi */, "include", include));
            if (xJamaDateFieldsWithTime != null) localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            // Basic credentials are set when either part is non-empty, so a user name with an
            // empty password still sends "user:".
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            // This runs after the Basic branch and overwrites the same key, so a non-empty access
            // token always wins over a user name and password.
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;


            // make the HTTP request
            var localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ReleaseDataListWrapper>(localVarPath,
                RestSharp.Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, 
                localVarFileParams, localVarPathParams, localVarContentType, cancellationToken);


            // The status is read before the factory runs, so it is logged even when the call then
            // throws.
            int localVarStatusCode = (int)localVarResponse.StatusCode;
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {localVarStatusCode}");
            }

            if (ExceptionFactory != null)
            {
                // The operation name is passed so the created exception can say which call failed.
                Exception exception = ExceptionFactory("GetReleases", localVarResponse);
                if (exception != null) throw exception;
            }

            // The headers slot is passed as null, so callers of this method never see response
            // headers.
            ApiResponse<ReleaseDataListWrapper> apiResult = new ApiResponse<ReleaseDataListWrapper>(localVarStatusCode, null, localVarResponse.Data) ;
            // The whole result is serialized only when debug is on, which avoids the cost of
            // serialization otherwise.
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenAPI] ApiResult: {Newtonsoft.Json.JsonConvert.SerializeObject(apiResult, Newtonsoft.Json.Formatting.None)}");
            }
                
            return apiResult;
   
        }

        /// <summary>
        /// This default returns no exception, so every status passes. The constructor replaces it
        /// with the configuration's default factory.
        /// </summary>
        private AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReleasesApi"/> class
        /// using the given configuration merged with the default one.
        /// </summary>
        /// <param name="configuration">An instance of the configuration</param>
        public ReleasesApi(IOpenApiConfiguration configuration = null)
        {
            // The parameter defaults to null, yet null is rejected here, so a configuration must
            // always be supplied.
            ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));
            // Caller values are merged over the shared defaults, so unset fields take the default
            // settings.
            Configuration = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.MergeConfigurationsOpenApi(AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.Default, configuration);
            ExceptionFactory = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// One logger is shared by every instance and every call. Its name is the extended API
        /// logger's, so its debug output can be switched on separately from other logging.
        /// </summary>
        private static readonly NLog.Logger _apiLogger = NLog.LogManager.GetLogger(AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.EXTENDED_API_LOGGER_NAME);

    }
}
