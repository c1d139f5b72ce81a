using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using RestSharp;

using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using NLog;
using AlraNex.Connect.Common.Authentication.Api;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class AbstractitemsApi : IAbstractitemsApi, IApiAccessor
    {
        /// <summary>
        /// Static and shared by every instance; debug output from all calls goes to the extended
        /// API logger name defined on ApiClient.
        /// </summary>
        private static readonly NLog.Logger _apiLogger = LogManager.GetLogger(ApiClient.EXTENDED_API_LOGGER_NAME);
        /// <summary>
        /// Starts as a factory that always returns null, meaning no response is treated as an error
        /// until a real factory is assigned.
        /// </summary>
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public Client.Configuration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public Client.ExceptionFactory ExceptionFactory
        {
            get
            {
                // A multicast delegate would run every handler but return only the last result, so
                // an exception produced by an earlier handler would be lost; the getter refuses
                // that case instead.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractitemsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public AbstractitemsApi(IOpenApiConfiguration configuration = null)
        {
            // The parameter defaults to null but is rejected when null, so callers must always
            // pass a configuration; the default only keeps the signature optional for callers that
            // name later arguments.
            ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));

            // Values from the caller's configuration are merged over Client.Configuration.Default,
            // so anything the caller leaves unset falls back to the shared default.
            Configuration = Client.Configuration.MergeConfigurationsOpenApi(
                Client.Configuration.Default,
                configuration
            );
            // Replaces the field initializer's no-op factory, which always returns null and so
            // would never turn a failed response into an exception.
            ExceptionFactory = Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Retrieves a list of Items.  This includes all item types (COMPONENT, USER_STORY, TEST_CASE, etc), plus information about any miscellaneous items and folder types attached to any project(s) anywhere in Jama.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">Limit results to a list of projects (optional)</param>
        /// <param name="itemType">Limit results to a list of itemTypes (optional)</param>
        /// <param name="documentKey">Limit results to a list of document keys (i.e. REQ-95, TST-4775) (optional)</param>
        /// <param name="release">Limit results to a list of releases (optional)</param>
        /// <param name="createdDate">Limit results to items created before or after a certain date (optional)</param>
        /// <param name="modifiedDate">Limit results to items modified before or after a certain date (optional)</param>
        /// <param name="lastActivityDate">Limit results to items whose last activity occurred before or after a certain date (optional)</param>
        /// <param name="contains">Limit results to items whose name contains any of the listed items (optional)</param>
        /// <param name="sortBy">ID of the field used for sorting, and the direction (+ or -) the data is sorted.  Supported sort fields: documentKey, id. (optional)</param>
        /// <param name="startAt">Starting record offset, zero-based (optional)</param>
        /// <param name="includeWildcard">Include items based on IDs.  If an id of 1M is included and this parameter is true, this returns items 1M-1M99.  If this parameter is false, only item 1M is returned. (optional)</param>
        /// <param name="maxResults">Maximum number of records to return (optional)</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ItemDataListWrapper</returns>
        public async System.Threading.Tasks.Task<ItemDataListWrapper> GetAbstractItemsAsync(System.Collections.Generic.List<int> project = default, System.Collections.Generic.List<int> itemType = default, System.Collections.Generic.List<string> documentKey = default, System.Collections.Generic.List<int> release = default, System.Collections.Generic.List<string> createdDate = default, System.Collections.Generic.List<string> modifiedDate = default, System.Collections.Generic.List<string> lastActivityDate = default, System.Collections.Generic.List<string> contains = default, System.Collections.Generic.List<string> sortBy = default, int? startAt = default, bool? includeWildcard = default, int? maxResults = default, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            // Returns only the deserialized body; use the WithHttpInfo variant to read the status
            // code as well.
            var localVarResponse = await GetAbstractItemsWithHttpInfoAsync(project, itemType, documentKey, release, createdDate, modifiedDate, lastActivityDate, contains, sortBy, startAt, includeWildcard, maxResults, include, xJamaDateFieldsWithTime, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of Items.  This includes all item types (COMPONENT, USER_STORY, TEST_CASE, etc), plus information about any miscellaneous items and folder types attached to any project(s) anywhere in Jama.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">Limit results to a list of projects (optional)</param>
        /// <param name="itemType">Limit results to a list of itemTypes (optional)</param>
        /// <param name="documentKey">Limit results to a list of document keys (i.e. REQ-95, TST-4775) (optional)</param>
        /// <param name="release">Limit results to a list of releases (optional)</param>
        /// <param name="createdDate">Limit results to items created before or after a certain date (optional)</param>
        /// <param name="modifiedDate">Limit results to items modified before or after a certain date (optional)</param>
        /// <param name="lastActivityDate">Limit results to items whose last activity occurred before or after a certain date (optional)</param>
        /// <param name="contains">Limit results to items whose name contains any of the listed items (optional)</param>
        /// <param name="sortBy">ID of the field used for sorting, and the direction (+ or -) the data is sorted.  Supported sort fields: documentKey, id. (optional)</param>
        /// <param name="startAt">Starting record offset, zero-based (optional)</param>
        /// <param name="includeWildcard">Include items based on IDs.  If an id of 1M is included and this parameter is true, this returns items 1M-1M99.  If this parameter is false, only item 1M is returned. (optional)</param>
        /// <param name="maxResults">Maximum number of records to return (optional)</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ItemDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemDataListWrapper>> GetAbstractItemsWithHttpInfoAsync(System.Collections.Generic.List<int> project = default, System.Collections.Generic.List<int> itemType = default, System.Collections.Generic.List<string> documentKey = default, System.Collections.Generic.List<int> release = default, System.Collections.Generic.List<string> createdDate = default, System.Collections.Generic.List<string> modifiedDate = default, System.Collections.Generic.List<string> lastActivityDate = default, System.Collections.Generic.List<string> contains = default, System.Collections.Generic.List<string> sortBy = default, int? startAt = default, bool? includeWildcard = default, int? maxResults = default, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {

            // The parameter string is built only when debug logging is on, so normal calls pay
            // nothing for it. documentKey, release and the date filters are not logged.
            if (_apiLogger.IsDebugEnabled)
            {
                string debugParams = "";
                if (project != null) { debugParams += "project:" + string.Join(", ", project) + ", "; }
                if (itemType != null) { debugParams += "itemType:" + string.Join(", ", itemType) + ", "; }
                if (sortBy != null) { debugParams += "sortBy:" + string.Join(", ", sortBy) + ", "; }
                if (contains != null) { debugParams += "contains:" + string.Join(", ", contains) + ", "; }
                // Nullable values are always appended; an unset value shows as an empty string,
                // for example "startAt:, ".
                debugParams += "includeWildcard:" + includeWildcard + ", ";
                debugParams += "startAt:" + startAt + ", ";
                debugParams += "maxResults:" + maxResults + ", ";
                if (include != null) { debugParams += "include:" + string.Join(", ", include) + ", "; }
                debugParams += "xJamaDateFieldsWithTime:" + xJamaDateFieldsWithTime + ", ";

                // Strips the trailing ", " left by the last appended entry; every path appends at
                // least the fixed entries, so the string is never shorter than two characters
                // here.
                if (debugParams.Length >= 2) { debugParams = debugParams.Substring(0, debugParams.Length - 2); }

                _apiLogger.Debug("[OpenAPI] AbstractItemsApi.GetAbstractItemsAsync(" + debugParams + ");");
            }


            var localVarPath = "/abstractitems";
            
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Copied from the configured default headers so per-call headers never change the
            // shared dictionary; Add below throws if a default header already uses the same name.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] { };
            // The GET request has no body, so the content-type list is empty and the result
            // depends only on how SelectHeaderContentType treats an empty list.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            // Only JSON is requested; the Accept header is skipped when the selector returns null.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Each filter list is sent only when non-null; "multi" turns a list into one key/value
            // pair per element, so project [1, 2] gives project=1&project=2. An empty list adds no
            // pairs.
            if (project != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "project", project)); // query parameter
            }
            if (itemType != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "itemType", itemType)); // query parameter
            }
            if (documentKey != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "documentKey", documentKey)); // query parameter
            }
            if (release != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "release", release)); // query parameter
            }
            if (createdDate != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "createdDate", createdDate)); // query parameter
            }
            if (modifiedDate != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "modifiedDate", modifiedDate)); // query parameter
            }
            if (lastActivityDate != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "lastActivityDate", lastActivityDate)); // query parameter
            }
            if (contains != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "contains", contains)); // query parameter
            }
            if (sortBy != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "sortBy", sortBy)); // query parameter
            }
            // Scalar paging values use an empty collection format and give a single pair each;
            // startAt is a zero-based offset and maxResults a page size.
            if ((startAt != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt)); // query parameter
            }
            if ((includeWildcard != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "includeWildcard", includeWildcard)); // query parameter
            }
            if ((maxResults != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults)); // query parameter
            }
            if (include != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include)); // query parameter
            }
            if (xJamaDateFieldsWithTime != null)
            {
                // Sent as a header, not a query parameter; it is only added when the caller sets
                // it, leaving the server's default date format otherwise.
                localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Basic credentials are "user:password" Base64-encoded; with user "a" and password
                // "b" the header is "Basic YTpi". Either part alone is enough to send the header,
                // so an empty password still yields "a:".
                localVarHeaderParams["Authorization"] = "Basic " + Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // authentication (OAuth2) required
            // oauth required
            if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                // Runs after the Basic step and overwrites the same key, so when an access token
                // is set it always wins over username and password.
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }


            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<ItemDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType, cancellationToken);

            // The status code is kept before the exception factory runs so it can go into the
            // returned ApiResponse.
            int localVarStatusCode = (int)localVarResponse.StatusCode;
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {localVarStatusCode}");
            }

            // Reading ExceptionFactory goes through the getter, so a multicast factory throws
            // InvalidOperationException here, after the request has already been sent.
            if (ExceptionFactory != null)
            {
                // The operation name lets the factory build a message naming the failed call; a
                // null result means the response is accepted and its data returned.
                Exception exception = ExceptionFactory("GetAbstractItems", localVarResponse);
                if (exception != null) throw exception;
            }


            // The header map passed here is null, so callers of the WithHttpInfo variants get the
            // status code and data but no response headers.
            var result = new ApiResponse<ItemDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
            // Serializes the whole result on each debug-level call, which can be large for big
            // item lists; it runs only when debug logging is on.
            if (_apiLogger.IsDebugEnabled) { _apiLogger.Debug("[OpenAPI] ApiResult: " + Newtonsoft.Json.JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.None)); }
            return result;
        }
        /// <summary>
        /// Retrieves a single item, including all Jama content and user-defined field values.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractItemDataWrapper</returns>
        public async System.Threading.Tasks.Task<AbstractItemDataWrapper> GetItemAsync(int id, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarResponse = await GetItemWithHttpInfoAsync(id, include, xJamaDateFieldsWithTime, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a single item, including all Jama content and user-defined field values.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractItemDataWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AbstractItemDataWrapper>> GetItemWithHttpInfoAsync(int id, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarPath = "/abstractitems/{id}";
            
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] { };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
            // The "id" key must match the {id} placeholder in the path template for substitution
            // to happen.
            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include)); // query parameter
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // authentication (OAuth2) required
            // oauth required
            if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }


            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<AbstractItemDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType, cancellationToken);

            // Unlike the list call, this method logs neither its parameters nor its status code or
            // result.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItem", localVarResponse);
                if (exception != null) throw exception;
            }


            return new ApiResponse<AbstractItemDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Retrieves a specific version of a single item's metadata, including all Jama content and user-defined field values.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionDataWrapper</returns>
        public async System.Threading.Tasks.Task<VersionDataWrapper> GetVersionOnItemAsync(int versionNum, int id, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarResponse = await GetVersionOnItemWithHttpInfoAsync(versionNum, id, include, xJamaDateFieldsWithTime, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a specific version of a single item's metadata, including all Jama content and user-defined field values.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionDataWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VersionDataWrapper>> GetVersionOnItemWithHttpInfoAsync(int versionNum, int id, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarPath = "/abstractitems/{id}/versions/{versionNum}";
            
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] { };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
            // Both keys must match the {versionNum} and {id} placeholders in the path; the order
            // they are added in does not matter.
            localVarPathParams.Add("versionNum", Configuration.ApiClient.ParameterToString(versionNum)); // path parameter
            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include)); // query parameter
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // authentication (OAuth2) required
            // oauth required
            if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }


            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<VersionDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetVersionOnItem", localVarResponse);
                if (exception != null) throw exception;
            }


            return new ApiResponse<VersionDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Retrieves a specific version of a single item, including all Jama content and user-defined field values; includes type data.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AbstractVersionedItemDataWrapper</returns>
        public async System.Threading.Tasks.Task<AbstractVersionedItemDataWrapper> GetVersionedItemAsync(int versionNum, int id, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarResponse = await GetVersionedItemWithHttpInfoAsync(versionNum, id, include, xJamaDateFieldsWithTime, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a specific version of a single item, including all Jama content and user-defined field values; includes type data.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum"></param>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AbstractVersionedItemDataWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AbstractVersionedItemDataWrapper>> GetVersionedItemWithHttpInfoAsync(int versionNum, int id, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarPath = "/abstractitems/{id}/versions/{versionNum}/versioneditem";
            
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] { };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
            // Same placeholder keys as the version lookup; only the trailing "versioneditem"
            // segment differs, and it returns the item with its type data.
            localVarPathParams.Add("versionNum", Configuration.ApiClient.ParameterToString(versionNum)); // path parameter
            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include)); // query parameter
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // authentication (OAuth2) required
            // oauth required
            if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }


            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<AbstractVersionedItemDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetVersionedItem", localVarResponse);
                if (exception != null) throw exception;
            }


            return new ApiResponse<AbstractVersionedItemDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Retrieves a specific version of an item&#x27;s relationships.  The timestamp configures what the state of the relationship was at a given datetime.  The timestamp indicates a cut-off time - nothing after the timestamp will be returned.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="timestamp">ISO-8601 formatted datetime. This parameter will return a version of the item as seen at the given timestamp</param>
        /// <param name="startAt">Starting record offset, zero-based (optional)</param>
        /// <param name="maxResults">Maximum number of records to return (optional)</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionedRelationshipDataListWrapper</returns>
        public async System.Threading.Tasks.Task<VersionedRelationshipDataListWrapper> GetVersionedRelationshipsAsync(int id, string timestamp, int? startAt = default, int? maxResults = default, System.Collections.Generic.List<string> include = default, CancellationToken cancellationToken = default)
        {
            var localVarResponse = await GetVersionedRelationshipsWithHttpInfoAsync(id, timestamp, startAt, maxResults, include, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a specific version of an item&#x27;s relationships.  The timestamp configures what the state of the relationship was at a given datetime.  The timestamp indicates a cut-off time - nothing after the timestamp will be returned.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="timestamp">ISO-8601 formatted datetime. This parameter will return a version of the item as seen at the given timestamp</param>
        /// <param name="startAt">Starting record offset, zero-based (optional)</param>
        /// <param name="maxResults">Maximum number of records to return (optional)</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionedRelationshipDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VersionedRelationshipDataListWrapper>> GetVersionedRelationshipsWithHttpInfoAsync(int id, string timestamp, int? startAt = default, int? maxResults = default, System.Collections.Generic.List<string> include = default, CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'timestamp' is set
            if (timestamp == null)
                throw new ApiException(400, "Missing required parameter 'timestamp' when calling AbstractitemsApi->GetVersionedRelationships");

            // The rejection of a null timestamp happens before any header or request work, so a
            // missing timestamp never reaches the server and fails with an ApiException carrying
            // code 400.
            var localVarPath = "/abstractitems/{id}/versionedrelationships";

            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] { };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Always true here because null was already rejected above; timestamp is sent exactly
            // as given, so the caller supplies the ISO-8601 text.
            if (timestamp != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timestamp", timestamp)); // query parameter
            }
            if ((startAt != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt)); // query parameter
            }
            if ((maxResults != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults)); // query parameter
            }
            if (include != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include)); // query parameter
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // authentication (OAuth2) required
            // oauth required
            if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }


            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<VersionedRelationshipDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetVersionedRelationships", localVarResponse);
                if (exception != null) throw exception;
            }


            return new ApiResponse<VersionedRelationshipDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Retrieves a list of an item&#x27;s historical versions.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="startAt">Starting record offset, zero-based (optional)</param>
        /// <param name="maxResults">Maximum number of records to return (optional)</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of VersionDataListWrapper</returns>
        public async System.Threading.Tasks.Task<VersionDataListWrapper> GetVersionsOnItemAsync(int id, int? startAt = default, int? maxResults = default, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarResponse = await GetVersionsOnItemWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves a list of an item&#x27;s historical versions.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Item being requested</param>
        /// <param name="startAt">Starting record offset, zero-based (optional)</param>
        /// <param name="maxResults">Maximum number of records to return (optional)</param>
        /// <param name="include">Deprecated (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Specifies whether date fields should use date only format or date with time (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (VersionDataListWrapper)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VersionDataListWrapper>> GetVersionsOnItemWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, System.Collections.Generic.List<string> include = default, bool? xJamaDateFieldsWithTime = default, CancellationToken cancellationToken = default)
        {
            var localVarPath = "/abstractitems/{id}/versions";
            
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] { };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // startAt and maxResults page through the version list; leaving either null lets the
            // server apply its own defaults.
            if ((startAt != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt)); // query parameter
            }
            if ((maxResults != null))
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults)); // query parameter
            }
            if (include != null)
            {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include)); // query parameter
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // authentication (OAuth2) required
            // oauth required
            if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + Configuration.AccessToken;
            }


            // make the HTTP request
            var localVarResponse = await Configuration.ApiClient.CallApiAsync<VersionDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetVersionsOnItem", localVarResponse);
                if (exception != null) throw exception;
            }


            return new ApiResponse<VersionDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }
    }
}
