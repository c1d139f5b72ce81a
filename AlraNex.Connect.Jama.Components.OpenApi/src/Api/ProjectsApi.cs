using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using NLog;
using AlraNex.Connect.Common.Authentication.Api;
using System.Diagnostics;
using Newtonsoft.Json;
using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
[SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
public class ProjectsApi : IProjectsApi, IApiAccessor
{
    //## CUSTOM IMPLEMENTATION: BEGIN Extensions ---------------------------------------------------------------------
    private static readonly Logger _apiLogger = LogManager.GetLogger(ApiClient.EXTENDED_API_LOGGER_NAME);
    //## CUSTOM IMPLEMENTATION: END Extensions -----------------------------------------------------------------------

    /// <summary>
    /// Gets or sets the configuration object
    /// </summary>
    /// <value>An instance of the Configuration</value>
    public Configuration Configuration { get; set; }

    /// <summary>
    /// Provides a factory method hook for the creation of exceptions.
    /// </summary>
    public Client.ExceptionFactory ExceptionFactory
    {
        get
        {
            // Only a single-target delegate is accepted, since a multicast invocation would return
            // only the last exception. The check runs on every read, so a combined delegate
            // assigned through the setter fails at the next API call rather than at assignment.
            if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
            {
                throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
            }
            return _exceptionFactory;
        }
        set { _exceptionFactory = value; }
    }

    /// <summary>
    /// The default returns null for every response, which means "do not throw". The constructor
    /// replaces it with the configuration's default factory.
    /// </summary>
    private Client.ExceptionFactory _exceptionFactory = (name, response) => null;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectsApi"/> class using Configuration object
    /// </summary>
    /// <param name="configuration">An instance of Configuration</param>
    public ProjectsApi(IOpenApiConfiguration? configuration = null)
    {

        // Despite the optional default, a null configuration always throws here, so callers must
        // pass one.
        ArgumentNullException.ThrowIfNull(configuration);
        // The supplied configuration is merged over the shared default, giving the values the
        // passed instance sets priority in the merge.
        Configuration = Client.Configuration.MergeConfigurationsOpenApi(
            Client.Configuration.Default,
            configuration);
        ExceptionFactory = Client.Configuration.DefaultExceptionFactory;


    }

    /// <summary>
    /// Get Item Types in Project
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="projectId"></param>
    /// <param name="startAt"> (optional)</param>
    /// <param name="maxResults"> (optional)</param>
    /// <param name="include">Related entities to include in the response body, any combination of:
    ///         * allFieldsAndTab
    ///         * allFieldsAndTabWoDetails
    ///         * attachment
    ///         * attachmentData
    ///         * attachmentItem
    ///         * attachmentData64Encoded
    ///         * attachmentVersion
    ///         * attachmentVersionData
    ///         * attachmentVersionData64Encoded
    ///         * filterResult
    ///         * includedFieldDetails
    ///         * picklistOption
    ///         * picklistOptionDetailsOnly
    ///         * fieldsOnly
    ///         * referenced_relationshipType
    ///         * status
    ///         * tab
    ///         * unDef comma-separated</param>
    /// <param name="xJamaDateFieldsWithTime">If true, date fields will display timestamps.  (optional, default to false)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ItemTypeDataListWrapper</returns>
    public async System.Threading.Tasks.Task<ItemTypeDataListWrapper?> GetItemTypesInProjectAsync(int projectId, int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default)
    {
        // This returns only the deserialized data and discards the status code. Use the
        // WithHttpInfo variant when the status is needed.
        ApiResponse<ItemTypeDataListWrapper?> localVarResponse = await GetItemTypesInProjectWithHttpInfoAsync(projectId, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken);
        return localVarResponse.Data;

    }

    /// <summary>
    /// Get Item Types in Project
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="projectId"></param>
    /// <param name="startAt"> (optional)</param>
    /// <param name="maxResults"> (optional)</param>
    /// <param name="include">Related entities to include in the response body, any combination of:
    ///         * allFieldsAndTab
    ///         * allFieldsAndTabWoDetails
    ///         * attachment
    ///         * attachmentData
    ///         * attachmentItem
    ///         * attachmentData64Encoded
    ///         * attachmentVersion
    ///         * attachmentVersionData
    ///         * attachmentVersionData64Encoded
    ///         * filterResult
    ///         * includedFieldDetails
    ///         * picklistOption
    ///         * picklistOptionDetailsOnly
    ///         * fieldsOnly
    ///         * referenced_relationshipType
    ///         * status
    ///         * tab
    ///         * unDef comma-separated</param>
    /// <param name="xJamaDateFieldsWithTime">If true, date fields will display timestamps.  (optional, default to false)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (ItemTypeDataListWrapper)</returns>
    public async System.Threading.Tasks.Task<ApiResponse<ItemTypeDataListWrapper?>> GetItemTypesInProjectWithHttpInfoAsync(int projectId, int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default)
    {
        string path = "/projects/{projectId}/itemtypes";
        Dictionary<string, string> pathParams = new();
        List<KeyValuePair<string, string>> queryParams = new();
        // The headers start as a copy of the configured defaults, so per-call additions never
        // alter the shared DefaultHeader. Add would throw if the defaults already contain Accept
        // or x-jama-date-fields-with-time, because Add rejects a duplicate key.
        Dictionary<string, string?> headerParams = new(Configuration.DefaultHeader) { };
        Dictionary<string, string?> formParams = new();
        Dictionary<string, FileParameter> fileParams = new();
        object? postBody = null;

        string[] httpContentTypes = [];
        // With no content types listed, the selected content type depends on how
        // SelectHeaderContentType treats an empty array. GET requests carry no body here.
        string? httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        string[] acceptLocalVarHttpHeaderValues =
        [
            "application/json"
        ];
        var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(acceptLocalVarHttpHeaderValues);
        if (localVarHttpHeaderAccept != null)
        {
            headerParams.Add("Accept", localVarHttpHeaderAccept);
        }

        // The id replaces the {projectId} placeholder in the path template, so this key must match
        // the placeholder's name.
        pathParams.Add("projectId", Configuration.ApiClient.ParameterToString(projectId));
        if (startAt != null)
        {
            // Paging values are sent only when given. A null value leaves the page start to the
            // server.
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
        }

        if (maxResults != null)
        {
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
        }

        if (include != null)
        {
            // The "multi" format sends one include=value pair per list entry instead of a single
            // joined value. An empty list adds no pairs.
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
        }

        if (xJamaDateFieldsWithTime != null)
        {
            // The header is sent only when a value is given, so null and false are distinct: null
            // omits the header entirely.
            headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
        }

        // Basic credentials are sent when either the username or the password is non-empty, so a
        // password with an empty username still yields "Basic " plus the Base64 of ":password".
        if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
        {
            // http basic authentication required
            headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
        }
        // This check runs after the basic one and overwrites the same Authorization key, so a
        // non-empty access token always wins over username and password.
        if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // oauth required
            headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
        }

        RestResponse<ItemTypeDataListWrapper?> localVarResponse = await Configuration.ApiClient.CallApiAsync<ItemTypeDataListWrapper?>(path,
            RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType, cancellationToken);

        HttpStatusCode localVarStatusCode = localVarResponse.StatusCode;

        // The exception factory decides whether a status code is an error. When it returns null,
        // the response is returned even for non-success codes, and Data may then be null.
        if (ExceptionFactory != null)
        {
            Exception? exception = ExceptionFactory("GetItemTypesInProject", localVarResponse);
            if (exception != null)
            {
                throw exception;
            }
        }

        // Response headers are not copied into the result, so the headers argument is always null
        // here.
        return new ApiResponse<ItemTypeDataListWrapper?>((int)localVarStatusCode,
            null,
            localVarResponse.Data);
    }

    /// <summary>
    /// Get Project
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="projectId"></param>
    /// <param name="include">Related entities to include in the response body, any combination of:
    ///         * executionStatus
    ///         * permission
    ///         * unDef comma-separated</param>
    /// <param name="xJamaDateFieldsWithTime">If true, date fields will display timestamps.  (optional, default to false)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ProjectDataWrapper</returns>
    public async System.Threading.Tasks.Task<ProjectDataWrapper?> GetProjectAsync(int projectId, List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default)
    {
        // This returns only the deserialized data. It is null when the body could not be
        // deserialized and the exception factory did not throw.
        ApiResponse<ProjectDataWrapper?> localVarResponse = await GetProjectWithHttpInfoAsync(projectId, include, xJamaDateFieldsWithTime, cancellationToken);
        return localVarResponse.Data;

    }

    /// <summary>
    /// Get Project
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="projectId"></param>
    /// <param name="include">Related entities to include in the response body, any combination of:
    ///         * executionStatus
    ///         * permission
    ///         * unDef comma-separated</param>
    /// <param name="xJamaDateFieldsWithTime">If true, date fields will display timestamps.  (optional, default to false)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (ProjectDataWrapper)</returns>
    public async System.Threading.Tasks.Task<ApiResponse<ProjectDataWrapper?>> GetProjectWithHttpInfoAsync(int projectId, List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default)
    {
        string path = "/projects/{projectId}";
        Dictionary<string, string> pathParams = new();
        List<KeyValuePair<string, string>> queryParams = new();
        // The headers start as a copy of the configured defaults, so per-call additions never
        // alter the shared DefaultHeader. Add would throw if the defaults already contain Accept
        // or x-jama-date-fields-with-time.
        Dictionary<string, string?> headerParams = new(Configuration.DefaultHeader) { };
        Dictionary<string, string?> formParams = new();
        Dictionary<string, FileParameter> fileParams = new();
        object? postBody = null;

        string[] httpContentTypes = [];
        string? httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        string[] acceptLocalVarHttpHeaderValues =
        [
            "application/json"
        ];
        var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(acceptLocalVarHttpHeaderValues);
        if (localVarHttpHeaderAccept != null)
        {
            headerParams.Add("Accept", localVarHttpHeaderAccept);
        }

        pathParams.Add("projectId", Configuration.ApiClient.ParameterToString(projectId));
        if (include != null)
        {
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
        }

        if (xJamaDateFieldsWithTime != null)
        {
            headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
        }

        // Basic credentials are sent when either the username or the password is non-empty. A
        // non-empty access token below replaces them, because both write the same Authorization
        // key.
        if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
        {
            // http basic authentication required
            headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
        }
        if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // oauth required
            headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
        }

        RestResponse<ProjectDataWrapper?> localVarResponse = await Configuration.ApiClient.CallApiAsync<ProjectDataWrapper?>(path,
            RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType, cancellationToken);

        HttpStatusCode localVarStatusCode = localVarResponse.StatusCode;
        // This is logged before the exception factory runs, so failing calls still record their
        // status code.
        if (_apiLogger.IsDebugEnabled) _apiLogger.Debug($"[OpenApi] Api-StatusCode: {(int)localVarStatusCode}");
        if (ExceptionFactory != null)
        {

            Exception? exception = ExceptionFactory("GetProject", localVarResponse);
            if (exception != null)
            {
                throw exception;
            }
        }
        
        var apiResult = new ApiResponse<ProjectDataWrapper?>((int)localVarStatusCode,
            null,
            localVarResponse.Data);

        // The whole result is serialized only when debug logging is enabled, which avoids the JSON
        // cost otherwise. The logged payload includes all returned project data.
        if (_apiLogger.IsDebugEnabled) _apiLogger.Debug("[OpenAPI] ApiResult: " + JsonConvert.SerializeObject(apiResult, Formatting.None));

        return apiResult;
    }

    /// <summary>
    /// Get Projects
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="startAt"> (optional)</param>
    /// <param name="maxResults"> (optional)</param>
    /// <param name="include">Related entities to include in the response body, any combination of:
    ///         * executionStatus
    ///         * permission
    ///         * allFieldsAndTab
    ///         * allFieldsAndTabWoDetails
    ///         * includedFieldDetails
    ///         * tab
    ///         * fieldsOnly
    ///         * location
    ///         * status
    ///         * unDef
    ///         comma-separated (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">If true, date fields will display timestamps.  (optional, default to false)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ProjectDataListWrapper</returns>
    public async System.Threading.Tasks.Task<ProjectDataListWrapper?> GetProjectsAsync(int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default)
    {
        // This returns only the deserialized data. It is null when the body could not be
        // deserialized and the exception factory did not throw.
        ApiResponse<ProjectDataListWrapper?> localVarResponse = await GetProjectsWithHttpInfoAsync(startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken);
        return localVarResponse.Data;

    }

    /// <summary>
    /// Get Projects
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="startAt"> (optional)</param>
    /// <param name="maxResults"> (optional)</param>
    /// <param name="include">Related entities to include in the response body, any combination of:
    ///         * executionStatus
    ///         * permission
    ///         * allFieldsAndTab
    ///         * allFieldsAndTabWoDetails
    ///         * includedFieldDetails
    ///         * tab
    ///         * fieldsOnly
    ///         * location
    ///         * status
    ///         * unDef
    ///         comma-separated (optional)</param>
    /// <param name="xJamaDateFieldsWithTime">If true, date fields will display timestamps.  (optional, default to false)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (ProjectDataListWrapper)</returns>
    public async System.Threading.Tasks.Task<ApiResponse<ProjectDataListWrapper?>> GetProjectsWithHttpInfoAsync(int? startAt = default(int?), int? maxResults = default(int?), List<string>? include = default(List<string>?), bool? xJamaDateFieldsWithTime = default(bool?), CancellationToken cancellationToken = default)
    {
        string path = "/projects";
        Dictionary<string, string> pathParams = new();
        List<KeyValuePair<string, string>> queryParams = new();
        // The headers start as a copy of the configured defaults, so per-call additions never
        // alter the shared DefaultHeader. Add would throw if the defaults already contain Accept
        // or x-jama-date-fields-with-time.
        Dictionary<string, string?> headerParams = new(Configuration.DefaultHeader) { };
        Dictionary<string, string?> formParams = new();
        Dictionary<string, FileParameter> fileParams = new();
        object? postBody = null;

        string[] httpContentTypes = [];
        string? httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        string[] acceptLocalVarHttpHeaderValues =
        [
            "application/json"
        ];
        var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(acceptLocalVarHttpHeaderValues);
        if (localVarHttpHeaderAccept != null)
        {
            headerParams.Add("Accept", localVarHttpHeaderAccept);
        }

        if (startAt != null)
        {
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
        }

        if (maxResults != null)
        {
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
        }

        if (include != null)
        {
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
        }

        if (xJamaDateFieldsWithTime != null)
        {
            headerParams.Add("x-jama-date-fields-with-time", Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime)); // header parameter
        }

        // Basic credentials are sent when either the username or the password is non-empty. A
        // non-empty access token below replaces them, because both write the same Authorization
        // key.
        if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
        {
            // http basic authentication required
            headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
        }
        if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // oauth required
            headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
        }

        RestResponse<ProjectDataListWrapper?> localVarResponse = await Configuration.ApiClient.CallApiAsync<ProjectDataListWrapper?>(path,
            RestSharp.Method.Get, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType, cancellationToken);

        HttpStatusCode localVarStatusCode = localVarResponse.StatusCode;
        // This is logged before the exception factory runs, so failing calls still record their
        // status code.
        if (_apiLogger.IsDebugEnabled) _apiLogger.Debug($"[OpenApi] Api-StatusCode: {(int)localVarStatusCode}");
        
        if (ExceptionFactory != null)
        {
            Exception? exception = ExceptionFactory("GetProjects", localVarResponse);
            if (exception != null)
            {
                throw exception;
            }
        }

        var apiResult = new ApiResponse<ProjectDataListWrapper?>((int)localVarStatusCode,
            null,
            localVarResponse.Data);
        // The whole result is serialized only when debug logging is enabled, which avoids the JSON
        // cost otherwise.
        if (_apiLogger.IsDebugEnabled) _apiLogger.Debug("[OpenAPI] ApiResult: " + JsonConvert.SerializeObject(apiResult, Formatting.None));

        return apiResult;
    }

    /// <summary>
    /// Create Attachment
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="projectId"></param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of CreatedResponse</returns>
    public async System.Threading.Tasks.Task<CreatedResponse?> PostAttachmentAsync(int projectId, RequestAttachment body, CancellationToken cancellationToken = default)
    {
        // This returns only the created-response data, which is null if the body is empty and no
        // exception was raised.
        ApiResponse<CreatedResponse?> localVarResponse = await PostAttachmentWithHttpInfoAsync(projectId, body, cancellationToken);
        return localVarResponse.Data;

    }

    /// <summary>
    /// Create Attachment
    /// </summary>
    /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="projectId"></param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (CreatedResponse)</returns>
    public async System.Threading.Tasks.Task<ApiResponse<CreatedResponse?>> PostAttachmentWithHttpInfoAsync(int projectId, RequestAttachment body, CancellationToken cancellationToken = default)
    {
        // verify the required parameter 'body' is set
        if (body == null)
        {
            // A missing body fails locally with a 400-style ApiException, and no request is sent.
            throw new ApiException(400, "Missing required parameter 'body' when calling ProjectsApi->PostAttachment");
        }

        string path = "/projects/{projectId}/attachments";
        Dictionary<string, string> pathParams = new();
        List<KeyValuePair<string, string>> queryParams = new();
        // The headers start as a copy of the configured defaults, so per-call additions never
        // alter the shared DefaultHeader. Add would throw if the defaults already contain Accept.
        Dictionary<string, string?> headerParams = new(Configuration.DefaultHeader) { };
        Dictionary<string, string?> formParams = new();
        Dictionary<string, FileParameter> fileParams = new();
        object? postBody = null;

        string[] httpContentTypes =
        [
            "application/json"
        ];
        // The JSON content type is chosen because the attachment is sent as a serialized JSON
        // model, not as multipart file data.
        string? httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

        string[] acceptLocalVarHttpHeaderValues =
        [
            "application/json"
        ];
        var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(acceptLocalVarHttpHeaderValues);
        if (localVarHttpHeaderAccept != null)
        {
            headerParams.Add("Accept", localVarHttpHeaderAccept);
        }

        pathParams.Add("projectId", Configuration.ApiClient.ParameterToString(projectId));
        // Because body is typed as RequestAttachment, this condition always holds after the null
        // check above, and the model is always serialized with the client serializer.
        if (body != null && body.GetType() != typeof(byte[]))
        {
            postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
        }
        else
        {
            postBody = body; // byte array
        }

        // Basic credentials are sent when either the username or the password is non-empty. A
        // non-empty access token below replaces them, because both write the same Authorization
        // key.
        if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
        {
            // http basic authentication required
            headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
        }
        if (!string.IsNullOrEmpty(this.Configuration.AccessToken))
        {
            // oauth required
            headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;
        }

        RestResponse<CreatedResponse?> localVarResponse = await Configuration.ApiClient.CallApiAsync<CreatedResponse?>(path,
            RestSharp.Method.Post, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType, cancellationToken);

        HttpStatusCode localVarStatusCode = localVarResponse.StatusCode;

        if (ExceptionFactory != null)
        {
            Exception? exception = ExceptionFactory("PostAttachment", localVarResponse);
            if (exception != null)
            {
                throw exception;
            }
        }

        return new ApiResponse<CreatedResponse?>((int)localVarStatusCode,
            null,
            localVarResponse.Data);
    }

}
