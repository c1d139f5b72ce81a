using System;
using System.Collections.Generic;
using NLog;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Common.Authentication.Api;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class BaselinesApi : IBaselinesApi, AlraNex.Connect.Jama.Components.OpenApi.Client.IApiAccessor
    {
        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory ExceptionFactory
        {
            // A delegate combined from several handlers is rejected on read, so every call site
            // gets a single exception or null and never a merged result.
            get
            {
                // Only the invocation count matters here. A null factory passes through, and each
                // request method then skips the error check entirely.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// This starts as a factory that never produces an exception. The constructor replaces it
        /// with the configured default before any request can run.
        /// </summary>
        private AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaselinesApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public BaselinesApi(IOpenApiConfiguration configuration = null)
        {
            // The parameter defaults to null, yet null is rejected, so a configuration must always
            // be passed explicitly.
            if (configuration == null)
                throw new ArgumentNullException("configuration");
            // The caller's configuration is merged over the shared default, so settings the caller
            // leaves unset fall back to the default values.
            this.Configuration = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.MergeConfigurationsOpenApi(AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.Default, configuration);
            // This goes through the property setter. Assigning a multicast delegate here is not
            // caught until the first request reads the property.
            ExceptionFactory = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// This logger is resolved once per process under the extended API logger name shared with
        /// the client.
        /// </summary>
        private static readonly Logger _apiLogger = LogManager.GetLogger(ApiClient.EXTENDED_API_LOGGER_NAME);

        /// <summary>
        /// Gets Baseline. Returns the requested baseline.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId">Baseline ID</param>
        /// <param name="include">Additional parameter to retrieve more information about the project (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineDataWrapper</returns>
        public async System.Threading.Tasks.Task<BaselineDataWrapper> GetBaselineAsync(int baselineId, List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Only the payload is returned. The status code is dropped, so callers who need it
            // should use the WithHttpInfo variant.
            Client.ApiResponse<BaselineDataWrapper> localVarResponse = await GetBaselineWithHttpInfoAsync(baselineId, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Baseline. Returns the requested baseline.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId">Baseline ID</param>
        /// <param name="include">Additional parameter to retrieve more information about the project (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineDataWrapper)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<BaselineDataWrapper>> GetBaselineWithHttpInfoAsync(int baselineId, List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The path placeholder name must match the key added to pathParams below, or the
            // placeholder is left unresolved.
            String _path = "/baselines/{baselineId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Each request copies the configured default headers, so the additions below never
            // change the shared configuration. Headers added with Add throw on a duplicate key if
            // the default headers already contain "Accept" or the date header.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;

            // The endpoint sends no body, so no content type is offered.
            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType([]);
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(["application/json"]);
            // Accept is sent only when the client picks a value from the offered list.
            if (localVarAccept != null)
            {
                headerParams.Add("Accept", localVarAccept);
            }

            // path parameters
            pathParams.Add("baselineId", Configuration.ApiClient.ParameterToString(baselineId)); // path parameter
            // A null include list sends no include parameter. The "multi" format sends one
            // include=value pair per entry.
            if (include != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            // The header is sent only when the caller gives a value. Without it, the server uses
            // its default date-only format.
            if (xJamaDateFieldsWithTime != null)
            {
                headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }

            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials are sent when either the user name or the password is
                // non-empty. A missing half is concatenated as empty, so "user" with no password
                // is encoded as "user:".
                headerParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // authentication (OAuth) required
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
            {
                // This is assigned after the Basic header, so a configured access token always
                // replaces Basic credentials. Bearer wins when both are set.
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }
            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<BaselineDataWrapper>(_path,
                RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                localVarContentType, cancellationToken);

            // The status is captured before the exception check so the factory and the returned
            // response see the same response.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The factory decides which status codes count as failures. When it returns null, the
            // response is returned even for an error status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetBaseline", localVarResponse);
                // A non-null result is thrown as is, so callers see whatever exception type the
                // factory builds.
                if (exception != null) throw exception;
            }

            // Response headers are not carried over. Only the status code and the deserialized
            // data reach the caller.
            return new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<BaselineDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Gets Baselines from Project. Returns a list of baselines for the requested Project. Requires a valid Project ID as a path parameter.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">Project Id representing the project whose baselines should be returned.</param>
        /// <param name="createdBy">Passing the userid of the user in the optional parameter, CreatedBy, will return only baselines made by that userid. If not specified, the userid of the user owning the API key will be used to return all of your baselines on the given project ID. (optional)</param>
        /// <param name="source">Passing an itemid in the source parameter will cause the endpoint to return all baselines that were made from the passed artifactid. (optional)</param>
        /// <param name="startAt">The index of the first result that will be returned. Use in conjunction with maxresults query parameter to retrieve all results from the endpoint. An input of 0 is equivalent to not including this parameter. **Any input less than 0 will throw a 400 error. (optional, default to 0)</param>
        /// <param name="maxResults">Max amount of results to return per request. **Maxresults has a limit of 50. An input of 0 or greater than 50 will throw a 400 error. (optional, default to 20)</param>
        /// <param name="include">Additional parameter to retrieve more information about the project (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineDataListWrapper</returns>
        public async System.Threading.Tasks.Task<BaselineDataListWrapper> GetBaselinesAsync(int project, int? createdBy = default(int?), int? source = default(int?), int? startAt = default(int?), int? maxResults = default(int?), List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The status code is discarded here. Paging callers who need more than the list should
            // call the WithHttpInfo variant.
            Client.ApiResponse<BaselineDataListWrapper> localVarResponse = await GetBaselinesWithHttpInfoAsync(project, createdBy, source, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Baselines from Project. Returns a list of baselines for the requested Project. Requires a valid Project ID as a path parameter.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">Project Id representing the project whose baselines should be returned.</param>
        /// <param name="createdBy">Passing the userid of the user in the optional parameter, CreatedBy, will return only baselines made by that userid. If not specified, the userid of the user owning the API key will be used to return all of your baselines on the given project ID. (optional)</param>
        /// <param name="source">Passing an itemid in the source parameter will cause the endpoint to return all baselines that were made from the passed artifactid. (optional)</param>
        /// <param name="startAt">The index of the first result that will be returned. Use in conjunction with maxresults query parameter to retrieve all results from the endpoint. An input of 0 is equivalent to not including this parameter. **Any input less than 0 will throw a 400 error. (optional, default to 0)</param>
        /// <param name="maxResults">Max amount of results to return per request. **Maxresults has a limit of 50. An input of 0 or greater than 50 will throw a 400 error. (optional, default to 20)</param>
        /// <param name="include">Additional parameter to retrieve more information about the project (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<BaselineDataListWrapper>> GetBaselinesWithHttpInfoAsync(int project, int? createdBy = default(int?), int? source = default(int?), int? startAt = default(int?), int? maxResults = default(int?), List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The project is sent as a query parameter, not as a path segment, so this path has no
            // placeholders and pathParams stays empty.
            String _path = "/baselines";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;

            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType([]);
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(["application/json"]);
            if (localVarAccept != null)
            {
                headerParams.Add("Accept", localVarAccept);
            }

            // The project ID is always sent because it is a non-nullable int, so a 0 value goes
            // out as project=0.
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "project", project)); // query parameter
            // The optional filters are sent only when they are non-null, which leaves the server
            // defaults in place. Without createdBy, the results are filtered by the API key owner.
            if (createdBy != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "createdBy", createdBy)); // query parameter
            }
            if (source != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "source", source)); // query parameter
            }
            // Paging values are passed through without range checks. Per the parameter docs,
            // startAt below 0, or maxResults of 0 or above 50, comes back from the server as a 400
            // error.
            if (startAt != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt)); // query parameter
            }
            if (maxResults != null)
            {
                // For example, startAt=40 with maxResults=20 asks for results 40 through 59.
                // Advancing startAt by maxResults pages through the full list.
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults)); // query parameter
            }
            if (include != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }

            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The same precedence applies as in the other requests: this Basic header is
                // overwritten below if an access token is set.
                headerParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // authentication (OAuth) required
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
            {
                // A non-empty access token replaces any Basic header set above.
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }
            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<BaselineDataListWrapper>(_path,
                RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the exception factory.
                Exception exception = ExceptionFactory("GetBaselines", localVarResponse);
                if (exception != null) throw exception;
            }

            return new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<BaselineDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Gets Relationships for Versioned Item from Baseline. If the versioned item leads another versioned item (the arrowhead of the relationship points away from versioned item), the [downstream releationship](https://help.jamasoftware.com/display/JCS/Doc+Hierarchies#DocHierarchies-RelationshipFlow) for the versioned item is the relationship to that other item. Returns a list of downstream relationships for the requested item. Requires a valid Baseline ID and Item ID as path parameters, with an **optional** Relationship Direction, **default** value is Downstream.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">The ID of the item.</param>
        /// <param name="baselineId">The ID of the baseline.</param>
        /// <param name="startAt">The index of the first result that will be returned. Use in conjunction with maxresults query parameter to retrieve all results from the endpoint. An input of 0 is equivalent to not including this parameter. **Any input less than 0 will throw a 400 error. (optional, default to 0)</param>
        /// <param name="maxResults">Max amount of results to return per request. **Maxresults has a limit of 50. An input of 0 or greater than 50 will throw a 400 error. (optional, default to 20)</param>
        /// <param name="include">Additional parameter to retrieve more information about the Versioned Item Relationship (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionedRelationshipDataListWrapper</returns>
        public async System.Threading.Tasks.Task<VersionedRelationshipDataListWrapper> GetRelationshipsForVersionAsync(int itemId, int baselineId, int? startAt = default(int?), int? maxResults = default(int?), List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            Client.ApiResponse<VersionedRelationshipDataListWrapper> localVarResponse = await GetRelationshipsForVersionWithHttpInfoAsync(itemId, baselineId, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Relationships for Versioned Item from Baseline. If the versioned item leads another versioned item (the arrowhead of the relationship points away from versioned item), the [downstream releationship](https://help.jamasoftware.com/display/JCS/Doc+Hierarchies#DocHierarchies-RelationshipFlow) for the versioned item is the relationship to that other item. Returns a list of downstream relationships for the requested item. Requires a valid Baseline ID and Item ID as path parameters, with an **optional** Relationship Direction, **default** value is Downstream.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">The ID of the item.</param>
        /// <param name="baselineId">The ID of the baseline.</param>
        /// <param name="startAt">The index of the first result that will be returned. Use in conjunction with maxresults query parameter to retrieve all results from the endpoint. An input of 0 is equivalent to not including this parameter. **Any input less than 0 will throw a 400 error. (optional, default to 0)</param>
        /// <param name="maxResults">Max amount of results to return per request. **Maxresults has a limit of 50. An input of 0 or greater than 50 will throw a 400 error. (optional, default to 20)</param>
        /// <param name="include">Additional parameter to retrieve more information about the Versioned Item Relationship (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionedRelationshipDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<VersionedRelationshipDataListWrapper>> GetRelationshipsForVersionWithHttpInfoAsync(int itemId, int baselineId, int? startAt = default(int?), int? maxResults = default(int?), List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Both placeholders must match the pathParams keys added below. Their order in the
            // dictionary does not matter.
            String _path = "/baselines/{baselineId}/versioneditems/{itemId}/versionedrelationships";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;

            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType([]);
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(["application/json"]);
            if (localVarAccept != null)
            {
                headerParams.Add("Accept", localVarAccept);
            }

            // path parameters
            pathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // Both IDs are non-nullable ints, so they are always sent, including 0.
            pathParams.Add("baselineId", Configuration.ApiClient.ParameterToString(baselineId)); // path parameter
            if (startAt != null)
            {
                // These paging rules match the baseline list: startAt must be 0 or above, and
                // maxResults must be between 1 and 50, or the server answers 400.
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt)); // query parameter
            }
            if (maxResults != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults)); // query parameter
            }
            if (include != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }

            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials apply when either part is non-empty. A non-empty access token
                // below takes precedence over them.
                headerParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // authentication (OAuth) required
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
            {
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }
            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<VersionedRelationshipDataListWrapper>(_path,
                RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the exception factory.
                Exception exception = ExceptionFactory("GetRelationshipsForVersion", localVarResponse);
                if (exception != null) throw exception;
            }

            return new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<VersionedRelationshipDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Gets a review link for a baseline based on the ID. Summary: Gets a review link for a baseline based on the ID.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId">Baseline ID</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractRestResponse</returns>
        public async System.Threading.Tasks.Task<MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse> GetReviewLinkAsync(int baselineId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            Client.ApiResponse<MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse> localVarResponse = await GetReviewLinkWithHttpInfoAsync(baselineId, cancellationToken);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets a review link for a baseline based on the ID. Summary: Gets a review link for a baseline based on the ID.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId">Baseline ID</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractRestResponse)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse>> GetReviewLinkWithHttpInfoAsync(int baselineId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // This endpoint takes no query, include or date-header options, so only the path
            // parameter and the auth headers are set.
            String _path = "/baselines/{baselineId}/reviewlink";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;

            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType([]);
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(["application/json"]);
            if (localVarAccept != null)
            {
                headerParams.Add("Accept", localVarAccept);
            }

            // path parameters
            pathParams.Add("baselineId", Configuration.ApiClient.ParameterToString(baselineId)); // path parameter

            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials apply when either part is non-empty. A non-empty access token
                // below overwrites them.
                headerParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // authentication (OAuth) required
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
            {
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }
            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse>(_path,
                RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the exception factory.
                Exception exception = ExceptionFactory("GetReviewLink", localVarResponse);
                if (exception != null) throw exception;
            }

            // Only the status code and the deserialized body are kept. The response headers are
            // not copied.
            return new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Gets Versioned Item. If the baseline ID and item ID are valid, the versioned item for the requested item will be returned.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">Item ID</param>
        /// <param name="baselineId">Baseline ID</param>
        /// <param name="include">Additional parameter to retrieve more information about the item (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineItemDataWrapper</returns>
        public async System.Threading.Tasks.Task<BaselineItemDataWrapper> GetVersionedItem2Async(int itemId, int baselineId, List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            Client.ApiResponse<BaselineItemDataWrapper> localVarResponse = await GetVersionedItem2WithHttpInfoAsync(itemId, baselineId, include, xJamaDateFieldsWithTime, cancellationToken);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Versioned Item. If the baseline ID and item ID are valid, the versioned item for the requested item will be returned.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">Item ID</param>
        /// <param name="baselineId">Baseline ID</param>
        /// <param name="include">Additional parameter to retrieve more information about the item (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineItemDataWrapper)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<BaselineItemDataWrapper>> GetVersionedItem2WithHttpInfoAsync(int itemId, int baselineId, List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The item ID is resolved within the given baseline, so the same item ID can return
            // different content under different baselines.
            String _path = "/baselines/{baselineId}/versioneditems/{itemId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;

            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType([]);
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(["application/json"]);
            if (localVarAccept != null)
            {
                headerParams.Add("Accept", localVarAccept);
            }

            // path parameters
            pathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // Both IDs are always sent as path values, even when they are 0.
            pathParams.Add("baselineId", Configuration.ApiClient.ParameterToString(baselineId)); // path parameter
            if (include != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }

            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials apply when either part is non-empty. A non-empty access token
                // below overwrites them.
                headerParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // authentication (OAuth) required
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
            {
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }
            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<BaselineItemDataWrapper>(_path,
                RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the exception factory.
                Exception exception = ExceptionFactory("GetVersionedItem2", localVarResponse);
                if (exception != null) throw exception;
            }

            return new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<BaselineItemDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Gets Versioned Items. Returns a list of versioned items for the requested Baseline. Requires a valid Baseline ID as a path parameter.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId">The ID of the baseline whose versioned items should be returned.</param>
        /// <param name="startAt">The index of the first result that will be returned. Use in conjunction with maxresults query parameter to retrieve all results from the endpoint. An input of 0 is equivalent to not including this parameter. **Any input less than 0 will throw a 400 error. (optional, default to 0)</param>
        /// <param name="maxResults">Max amount of results to return per request. **Maxresults has a limit of 50. An input of 0 or greater than 50 will throw a 400 error. (optional, default to 20)</param>
        /// <param name="include">Additional parameter to retrieve more information about the Versioned Item (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="categories">A boolean param that determines whether to search for item categories in all versioned items. When set to true, the list of items that is returned include only those that can be used as categories. The parameter must be false to return a list that includes any other type of item or set.  If the parameter is omitted, no search is performed and no List is returned. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BaselineItemDataListWrapper</returns>
        public async System.Threading.Tasks.Task<BaselineItemDataListWrapper> GetVersionedItemsAsync(int baselineId, int? startAt = default(int?), int? maxResults = default(int?), List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), bool? categories = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            Client.ApiResponse<BaselineItemDataListWrapper> localVarResponse = await GetVersionedItemsWithHttpInfoAsync(baselineId, startAt, maxResults, include, xJamaDateFieldsWithTime, categories, cancellationToken);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Versioned Items. Returns a list of versioned items for the requested Baseline. Requires a valid Baseline ID as a path parameter.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="baselineId">The ID of the baseline whose versioned items should be returned.</param>
        /// <param name="startAt">The index of the first result that will be returned. Use in conjunction with maxresults query parameter to retrieve all results from the endpoint. An input of 0 is equivalent to not including this parameter. **Any input less than 0 will throw a 400 error. (optional, default to 0)</param>
        /// <param name="maxResults">Max amount of results to return per request. **Maxresults has a limit of 50. An input of 0 or greater than 50 will throw a 400 error. (optional, default to 20)</param>
        /// <param name="include">Additional parameter to retrieve more information about the Versioned Item (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">The \&quot;x-jama-date-fields-with-time\&quot; header is an optional header specifying the output format of DateTime and Lastactivitydate fields. The default display format for the fields are \&quot;yyyy-MM-dd\&quot;, to include the time use the header \&quot;x-jama-date-fields-with-time: true\&quot;, the output format will now be displayed as \&quot;yyyy-MM-dd’T’HH:mm:ss.SSSZ\&quot; for example \&quot;2016-08-20T18:09:20.846+0000\&quot; (optional)</param>
        /// <param name="categories">A boolean param that determines whether to search for item categories in all versioned items. When set to true, the list of items that is returned include only those that can be used as categories. The parameter must be false to return a list that includes any other type of item or set.  If the parameter is omitted, no search is performed and no List is returned. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BaselineItemDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<BaselineItemDataListWrapper>> GetVersionedItemsWithHttpInfoAsync(int baselineId, int? startAt = default(int?), int? maxResults = default(int?), List<string> include = default(List<string>), bool? xJamaDateFieldsWithTime = default(bool?), bool? categories = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Only the baseline ID goes into the path. Paging, include and categories travel as
            // query parameters.
            String _path = "/baselines/{baselineId}/versioneditems";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;

            var localVarContentType = Configuration.ApiClient.SelectHeaderContentType([]);
            var localVarAccept = Configuration.ApiClient.SelectHeaderAccept(["application/json"]);
            if (localVarAccept != null)
            {
                headerParams.Add("Accept", localVarAccept);
            }

            // path parameters
            pathParams.Add("baselineId", Configuration.ApiClient.ParameterToString(baselineId)); // path parameter
            // Each optional query value is added only when it is non-null, so leaving one out
            // keeps the server default.
            if (startAt != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt)); // query parameter
            }
            if (maxResults != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults)); // query parameter
            }
            if (include != null)
            {
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            // The categories flag is sent only when it is set, so false is sent explicitly rather
            // than being omitted. Per the parameter docs, omitting it and sending false give
            // different results.
            if (categories != null)
            {
                // The boolean is converted by the client's parameter formatter, not by a fixed
                // literal here.
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "categories", categories)); // query parameter
            }
            if (xJamaDateFieldsWithTime != null)
            {
                // The date header is added after the query parameters. The order has no effect,
                // because headers and query are separate collections.
                headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }

            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials apply when either part is non-empty. A non-empty access token
                // below overwrites them.
                headerParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // authentication (OAuth) required
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
            {
                // This is the last write to Authorization, so the token wins whenever it is
                // non-empty.
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }
            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<BaselineItemDataListWrapper>(_path,
                RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the exception factory.
                Exception exception = ExceptionFactory("GetVersionedItems", localVarResponse);
                if (exception != null) throw exception;
            }

            return new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<BaselineItemDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

    }
}
