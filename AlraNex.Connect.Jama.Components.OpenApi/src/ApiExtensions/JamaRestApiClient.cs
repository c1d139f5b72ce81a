using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Flurl;
using Flurl.Http;
using Flurl.Http.Content;
using Flurl.Http.Configuration;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Jama.Components.OpenApi.ApiCall;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.JsonConverter;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.RestApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using NLog;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;

/// <summary>
/// Implements an API client to get access and read data from items in your Jama project.
/// </summary>
/// <remarks>
/// To get the access token, client id and client secret, log in to the Jama instance, click Account Settings > API Credentials.
/// </remarks>
public class JamaRestApiClient : IJamaRestApiClient
{
    /// <summary>
    /// Api base route on Jama server
    /// </summary>
    public const string REST_ROUTE_API_BASE = "rest/";

    /// <summary>
    /// Api route on Jama server
    /// </summary>
    public const string REST_ROUTE_API = "rest/v1/";

    /// <summary>
    /// Oauth route on Jama server
    /// </summary>
    public const string REST_ROUTE_OAUTH = "rest/oauth/token/";

    /// <summary>
    /// Api route on Jama server as collection of segements
    /// </summary>
    public static readonly string[] REST_ROUTE_API_SEGMENTS = ["rest", "v1"];

    /// <summary>
    /// Oauth route on Jama server as collection of segements
    /// </summary>
    public static readonly string[] REST_ROUTE_OAUTH_SEGMENTS = ["rest", "oauth", "token"];

    private const string QUERYPARAM_PROJECT = "project";
    private const string QUERYPARAM_MAXRESULTS = "maxResults";

    /// <summary>
    /// Default page size for queryparam (max results per page - e.g. maxResult=1000)
    /// </summary>
    public const int QUERYPARAM_DEFAULTPAGESIZE = 50;

    /// <summary>
    /// Default page size for queryparam (max results per page - e.g. maxResult=1000)
    /// </summary>
    public const int QUERYPARAM_DEFAULTPAGESIZE_RELATION = 1000;

    /// <summary>
    /// Maximum defined for relations endpoint
    /// </summary>
    public const int MAXPAGESIZE_RELATIONS = 1000;

    private const string QUERYPARAM_STARTAT = "startAt";
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    private static readonly Logger _apiLogger = LogManager.GetLogger(Client.ApiClient.EXTENDED_API_LOGGER_NAME);
    private readonly IJamaAuthenticationProvider _authProvider;

    private static readonly JsonSerializerOptions _jsonSerializerOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingDefault
    };
    private static readonly DefaultJsonSerializer _jamaJsonSerializer;
    private readonly IApiCallLimiter _callLimiter;
    public const int HTTPERROR_TIMEOUT = 408;
    private const int ACCESSTOKEN_THRESHOLD_IN_MINUTES = 3;
    private Nito.AsyncEx.AsyncLock _accessTokenLock = new Nito.AsyncEx.AsyncLock();
    private AccessTokenResponse? _lastAccessTokenResponse = null;
  
    /// <summary>
    /// Initializes a new instance of the <see cref="JamaRestApiClient"/> class.
    /// </summary>
    /// <param name="authProvider"></param>
    /// <param name="callLimiter">Function to be called every time before actual api call is executed. Gives a chance to throttle calls if necessary.</param>
    /// <remarks>
    /// To get the access token, client id and client secret, log in to the Jama instance, click Account Settings > API Credentials.
    /// </remarks>
    public JamaRestApiClient(IJamaAuthenticationProvider authProvider, IApiCallLimiter? callLimiter = null)
    {
        _authProvider = authProvider;
        _callLimiter = callLimiter ?? new JamaApiCallLimiter(new JamaDefaultApiLimiterSettings());
    }

    /// <summary>
    /// Returns the currently logged in user.
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiResult<UserData>> GetCurrentUserAsync(CancellationToken cancellationToken = default)
    {
        // Builds the users/current route from the provider's base API URL.
        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment("users", false)
            .AppendPathSegment("current", false);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetResultAsync<UserData>(requestUrl, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a restricted list of users within a given project. Note: Users can only access lists of users for which they have a project role. A client can only request one page of users at a time. Paging is available with the startAt and maxResult parameters.
    /// </summary>
    ///<param name="projectId">Identifies the project for which to return a list the users that are members.</param>
    /// <param name="startAt">Skips the specified number of results before beginning to return results.</param>
    /// <param name="maxResults">
    /// Max number of results per page. The maximum number of results a caller is allowed to request per page is 50.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiListResult<UserData>> GetUsersAsync(int projectId, int startAt = 0, int maxResults = QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default)
    {
        ArgumentOutOfRangeException.ThrowIfLessThanOrEqual(projectId, 0);
        maxResults = VerifyMaxResultArgument(maxResults);

        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment("users", false)
            .AppendQueryParam(QUERYPARAM_PROJECT, projectId, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_STARTAT, startAt, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_MAXRESULTS, maxResults, NullValueHandling.Remove);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetListResultAsync<UserData>(requestUrl, cancellationToken: cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a list of links between an item and other items.
    /// </summary>
    /// <param name="itemId">Identifies the item for which to return a list of associated links.</param>
    /// <param name="startAt">Skips the specified number of results before beginning to return results.</param>
    /// <param name="maxResults">
    /// Max number of results per page. The maximum number of results a caller is allowed to request per page is 50.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiListResult<LinkData>> GetItemLinksAsync(int itemId, int startAt = 0, int maxResults = QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default)
    {
        ArgumentOutOfRangeException.ThrowIfLessThanOrEqual(itemId, 0);
        maxResults = VerifyMaxResultArgument(maxResults);

        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment($"/items/{itemId}/links", false)
            .AppendQueryParam(QUERYPARAM_STARTAT, startAt, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_MAXRESULTS, maxResults, NullValueHandling.Remove);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetListResultAsync<LinkData>(requestUrl, true, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a list of items by guid.
    /// </summary>
    /// <param name="guid">Guid of item, e.g. 'D9348313-1C45-45A5-A1FB-B7A96AF6CC3F'.</param>
    /// <param name="projectId">Identifies the project in which to search for the items.</param>
    /// <param name="startAt">Skips the specified number of results before beginning to return results.</param>
    /// <param name="maxResults">
    /// Max number of results per page. The maximum number of results a caller is allowed to request per page is 50.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiListResult<ItemData>> GetAbstractItemByGuidAsync(int projectId, string guid, int startAt = 0, int maxResults = QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default)
    {
        ArgumentOutOfRangeException.ThrowIfLessThanOrEqual(projectId, 0);
        maxResults = VerifyMaxResultArgument(maxResults);

        // The guid is put into a quoted "contains" filter unencoded, so it is matched as a search
        // term inside the ea_guid text.
        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment("abstractitems", false)
            .AppendQueryParam("contains", "\"ea_guid: " + guid + "\"", false, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_PROJECT, projectId, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_STARTAT, startAt, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_MAXRESULTS, maxResults, NullValueHandling.Remove);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetListResultAsync<ItemData>(requestUrl, cancellationToken: cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns an item by its global id
    /// </summary>
    /// <param name="itemId"></param>
    public async Task<OperationResultItem<ItemData>> GetItemIdAsync(int itemId, CancellationToken cancellationToken)
    {
        _logger.Info($"GetItemByIdAsync({itemId}) - entering...");
        Stopwatch sw = Stopwatch.StartNew();
        try
        {
            // AppendPathSegments encodes the id as its own segment, giving for example items/42.
            Url requestUrl = _authProvider.ApiUrl.AppendPathSegments("items", itemId);

            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

            ApiResult<ItemData>? result = await GetResultAsync<ItemData>(requestUrl, cancellationToken).ConfigureAwait(false);
            // An ApiException is thrown before this point on HTTP errors, so the NotFound branch
            // is reached only when the deserialized result is null.
            if (result != null)
            {
                return OperationResultItem<ItemData>.Success(result.Data, nameof(GetItemIdAsync));
            }

            return OperationResultItem<ItemData>.NotFound(nameof(GetItemIdAsync));
        }
        finally
        {
            _logger.Info($"GetItemByIdAsync({itemId})) - exit ({sw.Elapsed.TotalSeconds:0}s).");
        }
    }

    /// <summary>
    /// Gets an array of items by their given IDs.<br />
    /// Note: If the items are of different itemTypes only the common fields will be returned; no custom fields will be included.
    /// </summary>
    /// <param name="idList">Array with ItemIds.</param>
    public async Task<Dictionary<int, ItemData>> GetItemsByIdListAsync(int[] idList, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetItemsByIdListAsync({idList.Length}) - entering...");
        Stopwatch sw = Stopwatch.StartNew();
        try
        {
            // An empty id list returns an empty dictionary without any server call, so no filter
            // with an empty "contains" value is ever sent.
            if (idList.Length == 0)
                return [];

            ConcurrentDictionary<int, IEnumerable<ItemData>> resultPages = new ();

            const int PAGESIZE = 30;
            const int MAX_PARALLELISM = 8;
            // Splits the id array into ranges of at most 30 ids; for 65 ids the ranges are 0-30,
            // 30-60 and 60-65, and each range key becomes the page index sent with the request.
            IEnumerable<KeyValuePair<long, Tuple<int, int>>> partitions = Partitioner.Create(0, idList.Length, PAGESIZE).GetOrderableDynamicPartitions();
            ParallelOptions poptions = new() { MaxDegreeOfParallelism = MAX_PARALLELISM, CancellationToken = cancellationToken };
            // At most eight pages are requested at once; every request still passes through the
            // call limiter, so throttling applies to each page on its own.
            await Parallel.ForEachAsync(partitions, poptions, async (partitionRange, ct) =>
            {
                long pageIndex = partitionRange.Key;
                int arrayStartIndex = partitionRange.Value.Item1;
                int arrayElementsInPage = partitionRange.Value.Item2 - partitionRange.Value.Item1;

                Url requestUrl = _authProvider.ApiUrl
                    .AppendPathSegment("abstractitems", false)
                    .AppendQueryParam("sortBy", "createdDate.asc", false, NullValueHandling.Remove)
                    .AppendQueryParam(QUERYPARAM_MAXRESULTS, PAGESIZE, NullValueHandling.Remove)
                    .AppendQueryParam("pageIndex", pageIndex, NullValueHandling.Remove);
                // Builds a filter such as id:5 OR id:9 OR id:12 that matches only the ids of this
                // range.
                IEnumerable<string> ids = idList.Skip(arrayStartIndex).Take(arrayElementsInPage).Select((id) => $"id:{id}");
                string filter = string.Join(" OR ", ids);
                requestUrl.AppendQueryParam("contains", "\"" + filter + "\"", false, NullValueHandling.Remove);

                if (_apiLogger.IsDebugEnabled)
                    _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

                ApiListResult<ItemData> items = await GetListResultAsync<ItemData>(requestUrl, cancellationToken: cancellationToken).ConfigureAwait(false);
                // Pages are keyed by their range index, and each key is produced once, so TryAdd
                // never meets a duplicate key here.
                _ = resultPages.TryAdd((int)pageIndex, items.Data);
            }).ConfigureAwait(false);

            // Page order is not kept, because a ConcurrentDictionary gives no enumeration order;
            // the result is keyed by item id, and ToDictionary throws if the server returns the
            // same id in two pages.
            return resultPages.Values.SelectMany((v) => v).ToDictionary((k) => k.Id);
        }
        finally
        {
            _logger.Info($"GetItemsByIdListAsync({idList.Length})) - exit ({sw.Elapsed.TotalSeconds:0}s).");
        }
    }

    /// <summary>
    /// Returns a list of items by sequence.
    /// </summary>
    /// <param name="projectId">Identifies the project for which to return a list of abstract items.</param>
    /// <param name="sequence">Sequence of item, usually in the form 'uid_#iid_#', e.g. 'D9348313-1C45-45A5-A1FB-B7A96AF6CC3F#1234#5678'.</param>
    /// <param name="startAt">Skips the specified number of results before beginning to return results.</param>
    /// <param name="maxResults">
    /// Max number of results per page. The maximum number of results a caller is allowed to request per page is 50.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiListResult<ItemData>> GetAbstractItemsAsync(int projectId, string sequence, int startAt = 0, int maxResults = QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default)
    {
        ArgumentOutOfRangeException.ThrowIfLessThanOrEqual(projectId, 0);
        maxResults = VerifyMaxResultArgument(maxResults);

        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment("abstractitems", false)
            .AppendQueryParam("contains", "\"sequence: " + sequence + "\"", false, NullValueHandling.Remove)
            .AppendQueryParam("sortBy", "Id.asc", false, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_PROJECT, projectId, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_STARTAT, startAt, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_MAXRESULTS, maxResults, NullValueHandling.Remove);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetListResultAsync<ItemData>(requestUrl, cancellationToken: cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a list of relationship rule sets.
    /// </summary>
    /// <param name="startAt">Skips the specified number of results before beginning to return results.</param>
    /// <param name="maxResults">
    /// Max number of results per page. The maximum number of results a caller is allowed to request per page is 50.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiListResult<RuleSet>> GetRelationshipRuleSetsAsync(int startAt = 0, int maxResults = QUERYPARAM_DEFAULTPAGESIZE, CancellationToken cancellationToken = default)
    {
        maxResults = VerifyMaxResultArgument(maxResults);

        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment("relationshiprulesets", false)
            .AppendQueryParam(QUERYPARAM_STARTAT, startAt, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_MAXRESULTS, maxResults, NullValueHandling.Remove);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetListResultAsync<RuleSet>(requestUrl, cancellationToken: cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns all existing relationships in a project
    /// </summary>
    /// <param name="projectId">Project Id</param>
    /// <param name="lastId">Return Relationships sibsequent to this id</param>
    /// <param name="omitCount">true consumes less resources(faster response time). In this case returns null to totalCount property</param>
    /// <param name="maxResults">
    /// Max number of results per page. The maximum number of results a caller is allowed to request per page is 1000.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async Task<ApiListResult<RelationShipItem>> LoadRelationShipsAsync(int projectId, int lastId, bool omitCount, int maxResults, CancellationToken cancellationToken = default)
    {
        // The relationships endpoint allows up to 1000 results per page, so the limit is raised
        // from the default of 50.
        maxResults = VerifyMaxResultArgument(maxResults, MAXPAGESIZE_RELATIONS);

        Url requestUrl = _authProvider.ApiUrl
            .AppendPathSegment("relationships", false)
            .AppendQueryParam(QUERYPARAM_PROJECT, projectId, NullValueHandling.Remove)
            .AppendQueryParam("lastId", lastId, NullValueHandling.Remove)
            .AppendQueryParam(QUERYPARAM_MAXRESULTS, maxResults, NullValueHandling.Remove)
            .AppendQueryParam("omitCount", omitCount, NullValueHandling.Remove);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {requestUrl}");

        return await GetListResultAsync<RelationShipItem>(requestUrl, cancellationToken: cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Creates new relationships
    /// </summary>
    public async Task<ApiResponse> CreateRelationshipAsync(int fromId, int toId, int relationTypeId, CancellationToken cancellationToken = default)
    {
        Url url = _authProvider.ApiUrl.AppendPathSegment("relationships", false);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {url}");

        var requestBody = new
        {
            fromItem = fromId,
            toItem = toId,
            relationshipType = relationTypeId
        };

        try
        {
            // The limiter wraps only the HTTP call, and the JSON body is read after the limiter
            // slot has been released.
            return await (await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(url, cancellationToken))
                .WithAutoRedirect(false)
                .PostJsonAsync(requestBody, HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false))
                .GetJsonAsync<ApiResponse>().ConfigureAwait(false);

        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during creating of relationship";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException flurEx)
        {
            if (flurEx.InnerException is OperationCanceledException)
            {
                throw flurEx.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
            string msg = "Error creating relationship: " + jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            throw new ApiException(flurEx.StatusCode ?? -1, msg);
        }
        catch (Exception e)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    /// <summary>
    /// Uploads an attachment to an item file.
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <param name="attachmentId">Id of attachment to upload the file to</param>
    /// <param name="filePath">Path of file to be uploaded as attachment</param>
    public async Task<ApiResponse> UploadAttachmentAsync(int attachmentId, string filePath, CancellationToken cancellationToken)
    {
        ArgumentOutOfRangeException.ThrowIfLessThanOrEqual(attachmentId, 0);

        Url url = _authProvider.ApiUrl.AppendPathSegment($"attachments/{attachmentId}/file", false);

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenApi] Request-Url: {url}");

        if (_apiLogger.IsDebugEnabled)
            _apiLogger.Debug($"[OpenAPI] AttachmentsApi.UploadAttachmentAsync({attachmentId}, {filePath});");
        try
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug($"[OpenApi] ResponseUrl: {url}");

            // A random boundary keeps the separator from appearing in the file data.
            string boundary = Guid.NewGuid().ToString("N");
            using MultipartFormDataContent? formContent = new MultipartFormDataContent(boundary);
            // set boundary text:
            formContent.Headers.Remove("Content-Type");
            formContent.Headers.TryAddWithoutValidation("Content-Type", "multipart/form-data; boundary=" + boundary);
            formContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { FileName = "\"" + Path.GetFileName(filePath) + "\"" };

            // The whole file is read into memory before upload, so memory use grows with the file
            // size.
            byte[]? fileData = await File.ReadAllBytesAsync(filePath, cancellationToken);
            formContent.Add(new StreamContent(new MemoryStream(fileData)), "file", Path.GetFileName(filePath));

            return await (await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(url, cancellationToken))
                .WithHeader("Accept", new MediaTypeWithQualityHeaderValue("application/json"))
                .PutAsync(formContent, HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false))
                .GetJsonAsync<ApiResponse>().ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during uploading of attachment";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException flurEx)
        {
            // Flurl can wrap a cancellation inside its own exception; unwrapping it lets callers
            // see the cancellation rather than an ApiException.
            if (flurEx.InnerException is OperationCanceledException)
            {
                throw flurEx.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
            string msg = "Error uploading attachment: " + jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            throw new ApiException(flurEx.StatusCode ?? -1, msg);
        }
        catch (Exception e)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    public async Task<List<ItemData>> GetAttachmentsByItemIdAsync(int itemId, CancellationToken cancellationToken = default)
    {
        ArgumentOutOfRangeException.ThrowIfLessThanOrEqual(itemId, 0);

        try
        {
            Url url = _authProvider.ApiUrl.AppendPathSegment($"items/{itemId}/attachments", false);

            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug($"[OpenApi] Request-Url: {url}");

            return await GetPagedListResultAsync<ItemData>(url, cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during loading of attachments";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException flurEx)
        {
            if (flurEx.InnerException is OperationCanceledException)
            {
                throw flurEx.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
            string msg = "Error loading attachments: " + jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            throw new ApiException(flurEx.StatusCode ?? -1, msg);
        }
        catch (Exception e)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    public async Task RemoveAttachmentByIdAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default)
    {
        try
        {
            Url removeAttachmentUrl = _authProvider.ApiUrl.AppendPathSegment($"items/{itemId}/attachments/{attachmentId}", false);

            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug($"[OpenApi] Request-Url: {removeAttachmentUrl}");

            _ = await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(removeAttachmentUrl))
                .AllowHttpStatus(404)
                .DeleteAsync(cancellationToken: cancellationToken), cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during removing of attachment";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException flurEx)
        {
            if (flurEx.InnerException is OperationCanceledException)
            {
                throw flurEx.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
            string msg = "Error removing attachment: " + jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            throw new ApiException(flurEx.StatusCode ?? -1, msg);
        }
        catch (Exception e)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    public async Task<int> RemoveAllAttachmentsAsync(int itemId, CancellationToken cancellationToken = default)
    {
        int removedAttachments = 0;
        // The attachments are listed first and then removed one at a time; the count only includes
        // removals that did not throw, and a failure stops the loop at that point.
        List<ItemData> attachments = await GetAttachmentsByItemIdAsync(itemId, cancellationToken);
        foreach (ItemData attachment in attachments)
        {
            await RemoveAttachmentByIdAsync(itemId, attachment.Id, cancellationToken);
            removedAttachments++;
        }
        return removedAttachments;
    }

  /// <summary>
  /// Updates an item on the server
  /// </summary>
  /// <param name="itemId">Item to be updated</param>
  /// <param name="patchData">Change instructions for the items fields</param>
  /// <param name="cancellationToken"></param>
  public async Task<OperationResult> PatchItemAsync(int itemId, List<RequestPatchOperation> patchData, CancellationToken cancellationToken = default)
  {
    ArgumentOutOfRangeException.ThrowIfLessThan(itemId, 1, nameof(itemId));
    ArgumentNullException.ThrowIfNull(patchData, nameof(patchData));

    try
    {
      Url patchItemUrl = _authProvider.ApiUrl.AppendPathSegment($"items/{itemId}", false);

      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug($"[OpenApi] Patch-Request-Url: {patchItemUrl}");

      _ = await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(patchItemUrl))
        .PatchJsonAsync(patchData, HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);

      return OperationResult.Success($"{nameof(PatchItemAsync)}");
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (FlurlHttpTimeoutException)
    {
      _logger.Error($"PatchItemAsync({itemId}) - timeout occured.");
      return OperationResult.Error("Connection timed out", HTTPERROR_TIMEOUT, $"{nameof(PatchItemAsync)}");
    }
    catch (Exception ex)
    {
      // Write methods report HTTP errors as a result value instead of throwing; only cancellation
      // is passed through.
      if (ex.InnerException is OperationCanceledException oce)
      {
        throw ex.InnerException;
      }
      _logger.Error(ex, $"PatchItemAsync({itemId}) - exception occured.");
      return await OperationResult.ReadErrorContentAsync<ResponseMessage<MetaData>>(ex, _jsonSerializerOptions, $"{nameof(PatchItemAsync)}");
    }
  }

  /// <summary>
  /// Updates an item on the server
  /// </summary>
  /// <param name="itemId">Item to be updated</param>
  /// <param name="item">Change instructions for the items fields</param>
  /// <param name="cancellationToken"></param>
  public async Task<OperationResult> PutItemAsync(int itemId, RequestItem item, CancellationToken cancellationToken = default)
  {
    ArgumentOutOfRangeException.ThrowIfLessThan(itemId, 1, nameof(itemId));
    ArgumentNullException.ThrowIfNull(item, nameof(item));

    try
    {
      Url putItemUrl = _authProvider.ApiUrl.AppendPathSegment($"items/{itemId}", false);

      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug($"[OpenApi] Put-Request-Url: {putItemUrl}");

      _ = await _callLimiter.ExecuteAsync(async () => await(await GetRequestWithAuthenticationAsync(putItemUrl))
        .PutJsonAsync(item, HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);

      return OperationResult.Success($"{nameof(PutItemAsync)}");
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (FlurlHttpTimeoutException)
    {
      _logger.Error($"PutItemAsync({itemId}) - timeout occured.");
      return OperationResult.Error("Connection timed out", HTTPERROR_TIMEOUT, $"{nameof(PutItemAsync)}");
    }
    catch (Exception ex)
    {
      if (ex.InnerException is OperationCanceledException oce)
      {
        throw ex.InnerException;
      }
      _logger.Error(ex, $"PutItemAsync({itemId}) - exception occured.");
      return await OperationResult.ReadErrorContentAsync<ResponseMessage<MetaData>>(ex, _jsonSerializerOptions, $"{nameof(PutItemAsync)}");
    }
  }

  /// <summary>
  /// Creates an item on the server
  /// </summary>
  /// <param name="postData">Define what item shall be create</param>
  /// <param name="cancellationToken"></param>
  /// <returns>Retrieve the new itemid</returns>
  public async Task<OperationResultItem<int>> PostItemAsync(RequestItem postData, CancellationToken cancellationToken = default)
  {
    ArgumentNullException.ThrowIfNull(postData, nameof(postData));

    try
    {
      Url postItemUrl = _authProvider.ApiUrl.AppendPathSegment($"items", false);

      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug($"[OpenApi] Post-Request-Url: {postItemUrl}");

      IFlurlResponse response = await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(postItemUrl))
        .PostJsonAsync(postData, HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);
      CreatedResponse? createdResponse = await response.ResponseMessage.Content.ReadFromJsonAsync<CreatedResponse>();
      // Created is the only state counted as success; any other state becomes an error result that
      // carries the server's reason phrase.
      if (createdResponse!.Status == Item.RESPONSE_STATE_CREATED)
      {
        return OperationResultItem<int>.Success(createdResponse.Id, nameof(PostItemAsync));
      }
      return OperationResultItem<int>.Error(createdResponse.StatusReasonPhrase, operationName: $"{nameof(PostItemAsync)}");
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (FlurlHttpTimeoutException)
    {
      _logger.Error($"PostItemAsync() - timeout occured (ItemType: {postData.ItemType}).");
      return OperationResultItem<int>.Error("Connection timed out", HTTPERROR_TIMEOUT, $"{nameof(PostItemAsync)}");
    }
    catch (Exception ex)
    {
      if (ex.InnerException is OperationCanceledException oce)
      {
        throw ex.InnerException;
      }
      _logger.Error(ex, $"PostItemAsync() - exception occured (ItemType: {postData.ItemType}).");
      return await OperationResultItem<int>.ReadErrorContentAsync<ResponseMessage<MetaData>>(ex, _jsonSerializerOptions, $"{nameof(PostItemAsync)}");
    }
  }

  /// <summary>
  /// Deletes an item on the server
  /// </summary>
  /// <param name="itemId">Identifies the item to be deleted.</param>
  /// <param name="cancellationToken"></param>
  public async Task<OperationResult> DeleteItemAsync(int itemId, CancellationToken cancellationToken = default)
  {
    try
    {
      Url deleteItemUrl = _authProvider.ApiUrl.AppendPathSegments("items", itemId);

      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug($"[OpenApi] Delete-Request-Url: {deleteItemUrl}");

      _ = await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(deleteItemUrl))
        .DeleteAsync(HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);
      return OperationResult.Success($"{nameof(DeleteItemAsync)}");
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (FlurlHttpTimeoutException)
    {
      _logger.Error($"DeleteItemAsync({itemId}) - timeout occured.");
      return OperationResult.Error("Connection timed out", HTTPERROR_TIMEOUT, $"{nameof(DeleteItemAsync)}");
    }
    catch (Exception ex)
    {
      if (ex.InnerException is OperationCanceledException oce)
      {
        throw ex.InnerException;
      }
      _logger.Error(ex, $"DeleteItemAsync({itemId}) - exception occured.");
      return await OperationResult.ReadErrorContentAsync<ResponseMessage<MetaData>>(ex, _jsonSerializerOptions, $"{nameof(DeleteItemAsync)}");
    }
  }

  /// <summary>
  /// Deletes a relationship on the server
  /// </summary>
  /// <param name="relationshipId">Identifies the relationship to be deleted.</param>
  /// <param name="cancellationToken"></param>
  public async Task<OperationResult> DeleteRelationshipAsync(int relationshipId, CancellationToken cancellationToken = default)
  {
    try
    {
      Url deleteRelationshipUrl = _authProvider.ApiUrl.AppendPathSegments("relationships", relationshipId);

      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug($"[OpenApi] Delete-Request-Url: {deleteRelationshipUrl}");

      _ = await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(deleteRelationshipUrl))
        .DeleteAsync(HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);
      return OperationResult.Success($"{nameof(DeleteRelationshipAsync)}");
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (FlurlHttpTimeoutException)
    {
      _logger.Error($"DeleteRelationshipAsync({relationshipId}) - timeout occured.");
      return OperationResult.Error("Connection timed out", HTTPERROR_TIMEOUT, $"{nameof(DeleteRelationshipAsync)}");
    }
    catch (Exception ex)
    {
      if (ex.InnerException is OperationCanceledException oce)
      {
        throw ex.InnerException;
      }
      _logger.Error(ex, $"DeleteRelationshipAsync({relationshipId}) - exception occured.");
      return await OperationResult.ReadErrorContentAsync<ResponseMessage<MetaData>>(ex, _jsonSerializerOptions, $"{nameof(DeleteRelationshipAsync)}");
    }
  }

  /// <summary>
  /// Checks the response if it is a jama error response
  /// </summary>
  /// <param name="jamaJsonError"></param>
  /// <param name="errorMetaData"></param>
  public static bool TryParseJamaApiError(string jamaJsonError, out ErrorResponse? errorMetaData)
    {
        // reset result
        errorMetaData = null;

        // empty response
        if (string.IsNullOrEmpty(jamaJsonError))
        {
            return false;
        }

        // parse jama error response (either authentication or other exception)
        try
        {
            // The error content is first read as the standard error shape; when it has no meta
            // block or no message, it is read again as the shape used for authentication errors.
            errorMetaData = _jamaJsonSerializer.Deserialize<ErrorResponse>(jamaJsonError);
            if (errorMetaData?.Meta == null ||
                errorMetaData?.Meta.Message == null)
            {
                UnauthorizedErrorResponse? unauthError = _jamaJsonSerializer.Deserialize<UnauthorizedErrorResponse>(jamaJsonError);
                errorMetaData = new ErrorResponse()
                {
                    Meta = new ErrorMetaData()
                    {
                        Message = unauthError!.Error ?? "",
                        Status = "Unauthorized",
                        Timestamp = DateTime.Now
                    }
                };
            }
            return errorMetaData != null;
        }
        catch (Exception ex)
        {
            // parsing error -> no jama error -> return original parameter
            _apiLogger.Error(ex, "Error parsing jama error response: '" + jamaJsonError + "'");
            // Any content that cannot be parsed as JSON ends here, and the caller falls back to an
            // error built from the exception itself.
            return false;
        }
    }

    private async Task<ErrorResponse> ParseJamaApiErrorAsync(FlurlHttpException httpException)
    {
        if (httpException == null)
        {
            throw new ArgumentNullException("httpException");
        }

        // A response can be missing, for example when the connection failed, and then there is no
        // content to read.
        if (httpException.Call.HttpResponseMessage != null)
        {
            string errorBody = await httpException.Call.HttpResponseMessage.Content.ReadAsStringAsync();
            if (TryParseJamaApiError(errorBody, out ErrorResponse? apiError))
            {
                // A true result from TryParseJamaApiError means the output is not null.
                return apiError!;
            }
        }

        // Used when there is no response or its content is not a recognizable error, so callers
        // always receive a value with Meta set.
        return new ErrorResponse(httpException);
    }

    #region Private Members

    private async Task<IFlurlRequest> GetRequestWithAuthenticationAsync(Url url, CancellationToken cancellationToken = default)
    {
        IFlurlRequest request;
        switch (_authProvider.AuthenticationType)
        {
            case AuthenticationType.HttpBasic:
                request = url.WithBasicAuth(_authProvider.ConfigUser.Username, _authProvider.ConfigUser.Password);
                break;

            case AuthenticationType.OAuth:
                // A token is renewed when it expires within the next three minutes, so a request
                // that starts just before expiry does not reach the server with a stale token.
                if (!IsAccessTokenStillValid(ACCESSTOKEN_THRESHOLD_IN_MINUTES))
                {
                    await GetAccessTokenAsync(cancellationToken);
                }
                request = url.WithOAuthBearerToken(_lastAccessTokenResponse!.AccessToken);
                break;

            default:
                throw new NotImplementedException($"{_authProvider.AuthenticationType}");
        }

        // Every request uses the named Flurl client that belongs to this provider, so the
        // connection settings of that client apply.
        request.Client = FlurlHttp.Clients.Get(_authProvider.RestClientId);
        // Asks the server to include the time part in date fields, because without this header
        // dates come back as date only.
        request.Headers.Add("x-jama-date-fields-with-time", "true"); // GET date and timestamp including time (with miliseconds). default is date only
        request.WithSettings(settings => settings.JsonSerializer = _jamaJsonSerializer);
       
        // The timeout is given in seconds, not in milliseconds.
        request.WithTimeout(_authProvider.HttpRequestTimeout); // HttpRequestTimeout set in seconds AND NOT IN MILLISECONDS

        return request;
    }

  private bool IsAccessTokenStillValid(int thresholdInMinutes)
  {
    // With no token, or a token without an expiry time, it counts as invalid and a new one is
    // requested.
    if (_lastAccessTokenResponse != null && _lastAccessTokenResponse.ExpiresOnUtc != null)
    {
      DateTime minValidExpireTime = DateTime.UtcNow.AddMinutes(thresholdInMinutes);
      return _lastAccessTokenResponse.ExpiresOnUtc > minValidExpireTime;
    }
    return false;
  }

  public async Task<AccessTokenResponse> GetAccessTokenAsync(CancellationToken cancellationToken = default)
  {
    try
    {
      // Only one renewal runs at a time; callers queued behind it check the cached token again
      // below and reuse it, instead of each requesting a new one.
      using (await _accessTokenLock.LockAsync().ConfigureAwait(false))
      {
        //// We have to lock because otherwise a lot of calls are waiting in par when a new 
        //// value is necessary. After the first finishes all other have to start anew.
        if (_lastAccessTokenResponse != null
            && _lastAccessTokenResponse.ExpiresOnUtc != null
            && _lastAccessTokenResponse.ExpiresOnUtc > DateTime.UtcNow.AddMinutes(2))
        {
          return _lastAccessTokenResponse;
        }

        // https://<server-name>:8443/rest/oauth/token
        IFlurlRequest req = _authProvider.ApiUrl.RemovePath()
          .AppendPathSegments(REST_ROUTE_OAUTH_SEGMENTS)
          .WithBasicAuth(_authProvider.ConfigApiCredential.ClientId, _authProvider.ConfigApiCredential.ClientSecret);
        req.Client = FlurlHttp.Clients.Get(_authProvider.RestClientId);
        if (_apiLogger.IsDebugEnabled)
          _apiLogger.Debug($"[OpenApi] Post-Request-Url: {req.Url}");

        AccessTokenResponse accessTokenResponse = await (await req.PostUrlEncodedAsync(
          new { grant_type = "client_credentials" }, HttpCompletionOption.ResponseContentRead, cancellationToken))
          .GetJsonAsync<AccessTokenResponse>().ConfigureAwait(false);

        // The cached response is replaced only after a successful call; on failure the earlier
        // token, if any, stays in place.
        _lastAccessTokenResponse = accessTokenResponse;
        return accessTokenResponse;
      }
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (FlurlHttpTimeoutException)
    {
      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

      string msg = $"Timeout occured getting access token";
      throw new ApiException(HTTPERROR_TIMEOUT, msg);
    }
    catch (FlurlHttpException flurEx)
    {
      if (flurEx.InnerException is OperationCanceledException)
      {
        throw flurEx.InnerException;
      }
      if (_apiLogger.IsDebugEnabled)
      {
        _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
        _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
        // Failures while reading the request for logging are swallowed, so the original HTTP error
        // is still turned into an ApiException below.
        try
        {
          // The Authorization header value is masked so that the client credentials do not appear
          // in the debug log.
          string headers = string.Join(";", flurEx.Call.HttpRequestMessage!.Headers.Select(h => h.Key + ":" + (string.Equals(h.Key, "Authorization", StringComparison.OrdinalIgnoreCase) ? "***" : string.Join("|", h.Value))));
          _apiLogger.Debug("[OpenApi] Api-Request Headers: " + headers);
          string requestBody = await flurEx.Call.HttpRequestMessage.Content!.ReadAsStringAsync();
          _apiLogger.Debug("[OpenApi] Api-Request Content: " + requestBody);
        }
        catch (Exception ex) { _apiLogger.Debug("[OpenApi] Api-Error: " + ex.Message); }

      }

      ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
      string msg = "Error getting access token: " + jamaError.Meta.Status + " - " + jamaError.Meta.Message;
      throw new ApiException(flurEx.StatusCode ?? -1, msg);
    }
    catch (Exception e)
    {
      // Log and re-throw
      if (_apiLogger.IsDebugEnabled)
        _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

      throw;
    }
  }


    #endregion

    #region GET generic

    private async Task<ApiResult<T>> GetResultAsync<T>(Url requestUrl, CancellationToken cancellationToken)
    {
        try
        {
            return await _callLimiter.ExecuteAsync(async () => await (await GetRequestWithAuthenticationAsync(requestUrl))
                .WithAutoRedirect(false)
                .GetJsonAsync<ApiResult<T>>(HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during loading list of {typeof(T).Name}";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException flurEx)
        {
            if (flurEx.InnerException is OperationCanceledException)
            {
                throw flurEx.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
            string msg = "Loading error: " + jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            // The base exception is attached so the lowest-level cause stays available to the
            // caller.
            throw new ApiException(flurEx.StatusCode ?? -1, msg, flurEx.GetBaseException());
        }
        catch (Exception e)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    private async Task<ApiListResult<T>> GetListResultAsync<T>(Url requestUrl, bool ignoreNotFound = false, CancellationToken cancellationToken = default)
    {
        try
        {
            return await _callLimiter.ExecuteAsync(async () =>
            {
                var req = (await GetRequestWithAuthenticationAsync(requestUrl))
                   .WithAutoRedirect(false);
                if (ignoreNotFound)
                {
                    req = req.AllowHttpStatus(404);
                }
                return await req.GetJsonAsync<ApiListResult<T>>(HttpCompletionOption.ResponseContentRead, cancellationToken);
            }, cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during loading list of {typeof(T).Name}";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException flurEx)
        {
            if (flurEx.InnerException is OperationCanceledException)
            {
                throw flurEx.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {flurEx.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + flurEx.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(flurEx);
            string msg = jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            throw new ApiException(flurEx.StatusCode ?? -1, msg);
        }
        catch (Exception e)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    private Task<List<T>> GetPagedListResultAsync<T>(Url requestUrl, CancellationToken cancellationToken)
    {
        return GetPagedListResultAsync<T>(requestUrl, QUERYPARAM_DEFAULTPAGESIZE, cancellationToken);
    }

    private async Task<List<T>> GetPagedListResultAsync<T>(Url requestUrl, int maxResult, CancellationToken cancellationToken)
    {
        var resultList = new List<T>();
        try
        {
            var firstPageTask = _callLimiter.ExecuteAsync(async () =>
            {
                IFlurlRequest firstRequest = await GetRequestWithAuthenticationAsync(requestUrl);
                // The first request always starts at 0 with the given page size, whatever startAt
                // the passed URL carries.
                firstRequest = firstRequest.WithAutoRedirect(false)
                    .SetQueryParam(QUERYPARAM_MAXRESULTS, maxResult, NullValueHandling.Remove)
                    .SetQueryParam(QUERYPARAM_STARTAT, 0, NullValueHandling.Remove);
                if (_apiLogger.IsDebugEnabled)
                    _apiLogger.Debug($"[OpenApi] Paged-Request-Url: {firstRequest.Url}");

                return await firstRequest.WithAutoRedirect(false).GetJsonAsync<ApiListResult<T>>(HttpCompletionOption.ResponseContentRead, cancellationToken);
            }, cancellationToken).ConfigureAwait(false);

            ApiListResult<T> page = await firstPageTask;
            resultList.AddRange(page.Data);

            var skip = 0;
            var loadNextPage = true;
            EvaluateNextPageLoading(page.Meta.PageInfo, out skip, out loadNextPage);

            // Get rest of the pages
            while (loadNextPage)
            {
                // Later pages reuse the URL from the caller, so the page size set on the first
                // request is not carried over; the server's default page size applies to these
                // pages.
                Url nextRequest = requestUrl.SetQueryParam(QUERYPARAM_STARTAT, skip, NullValueHandling.Remove);
                if (_apiLogger.IsDebugEnabled)
                    _apiLogger.Debug($"[OpenApi] Paged-Request-Url: {nextRequest}");

                var nextPageTask = _callLimiter.ExecuteAsync(async () => {
                    IFlurlRequest reQuest = await GetRequestWithAuthenticationAsync(nextRequest);
                    return await reQuest.WithAutoRedirect(false).GetJsonAsync<ApiListResult<T>>(HttpCompletionOption.ResponseContentRead, cancellationToken);
                }, cancellationToken).ConfigureAwait(false);
                page = await nextPageTask;

                resultList.AddRange(page.Data);
                EvaluateNextPageLoading(page.Meta.PageInfo, out skip, out loadNextPage);
            }
            return resultList;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (FlurlHttpTimeoutException)
        {
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: Timeout");

            string msg = $"Timeout occured during loading list of {typeof(T).Name}";
            throw new ApiException(HTTPERROR_TIMEOUT, msg);
        }
        catch (FlurlHttpException ex)
        {
            // A cancelled inner exception is rethrown so callers see the cancellation, as in the
            // other handlers.
            if (ex.InnerException is OperationCanceledException)
            {
                throw ex.InnerException;
            }
            if (_apiLogger.IsDebugEnabled)
            {
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {ex.StatusCode}");
                _apiLogger.Debug("[OpenApi] Api-Error: " + ex.Message);
            }

            ErrorResponse jamaError = await ParseJamaApiErrorAsync(ex);
            string msg = jamaError.Meta.Status + " - " + jamaError.Meta.Message;
            throw new ApiException(ex.StatusCode ?? -1, msg);
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // Log and re-throw
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug("[OpenApi] Api-Error: General exception - '" + e.Message + "'");

            throw;
        }
    }

    private static void EvaluateNextPageLoading(IPageInfo pageInfo, out int skip, out bool loadNextPage)
    {
        // Another page is loaded only while the results seen so far are fewer than the total; with
        // StartIndex 50, ResultCount 50 and TotalResults 120, skip becomes 100 and one more page
        // is fetched.
        loadNextPage = (pageInfo.StartIndex + pageInfo.ResultCount) < pageInfo.TotalResults;
        skip = pageInfo.StartIndex + pageInfo.ResultCount;
    }

    private static int VerifyMaxResultArgument(int maxResults, int defaultPageSize = QUERYPARAM_DEFAULTPAGESIZE)
    {
        // Values outside 1 through the limit are replaced by the limit itself instead of throwing;
        // for example 0 or 5000 with the default limit both become 50.
        if (maxResults < 1 || maxResults > defaultPageSize)
        {
            maxResults = defaultPageSize;
        }

        return maxResults;
    }

    #endregion

    /// <summary>
    /// Runs before any instance or static member is used, so the shared serializer always carries
    /// the date and item field converters; the converters must be added before the options are handed to the
    /// serializer, because System.Text.Json options become read-only once used.
    /// </summary>
    static JamaRestApiClient()
    {
        // Added here rather than in the field initializer so that the same options object,
        // converter included, backs both the request serializer and the error-content reader used
        // by the item write methods.
        _jsonSerializerOptions.Converters.Add(new DateTimeConverter());
        _jsonSerializerOptions.Converters.Add(new ObjectConverter());
        _jamaJsonSerializer = new(_jsonSerializerOptions);
    }
}
