/*
 * Provides read-only access to a remote server's REST interface: users, collections, documents,
 * document spaces and work item types, plus probes for server metadata, server version and REST
 * availability. Most methods build a request from path segments and a field selector through
 * GetFlurlRequestAsync. They then send it through the shared call limiter or through
 * LoadListPagedAsync, and map the reply or any failure into an OperationResultItem or
 * OperationResultList. Each method logs on entry and logs again in a finally block. Shared JSON
 * options and a static MemoryCache are set up once per process, and the constructor clears that
 * cache when caching is off.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Web;
using Flurl;
using Flurl.Http;
using Flurl.Http.Configuration;
using AlraNex.Connect.Common;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.VisualBasic;
using Nito.AsyncEx;
using Enum = System.Enum;
using JsonOptions = System.Text.Json.JsonSerializerOptions;

namespace AlraNex.Connect.Polarion.Components.RestApi
{
    public partial class PolarionRestClient : IPolarionRestClient
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A second logger looked up by a fixed name rather than by class, so NLog configuration
        /// can route its output separately from the class logger.
        /// </summary>
        private static readonly NLog.Logger _extendedApilogger = NLog.LogManager.GetLogger("ExtendedApiLogger");

        /// <summary>
        /// This value is returned as an error message, and it is also searched for
        /// case-insensitively in 408/502/503 response bodies to recognise a timeout reported by the
        /// server.
        /// </summary>
        public const string ERRORMESSAGE_CONNECTION_TIMEOUT = "Connection timed out";
        public const string ERRORMESSAGE_SERVERDOWN = "Polarion server is down";

        /// <summary>
        /// Property names and dictionary keys are written in camelCase, read-only properties are
        /// skipped, and unknown JSON members are ignored when reading. Enums are written as lower
        /// snake_case strings, so a member InProgress becomes "in_progress"; the true argument also
        /// lets integer enum values be read.
        /// </summary>
        public static readonly JsonOptions SerializerOptions = new JsonOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            DictionaryKeyPolicy = JsonNamingPolicy.CamelCase,
            IgnoreReadOnlyProperties = true,
            UnmappedMemberHandling = JsonUnmappedMemberHandling.Skip,
            Converters = { new JsonStringEnumConverter(JsonNamingPolicy.SnakeCaseLower, true) }
        };

        /// <summary>
        /// Flurl serializer wrapping SerializerOptions, public so that other code can serialize
        /// with exactly the same rules.
        /// </summary>
        public static readonly DefaultJsonSerializer PolarionJsonSerializer = new DefaultJsonSerializer(SerializerOptions);

        /// <summary>
        /// The copy constructor takes over every setting of SerializerOptions, including the enum
        /// converter. It then adds WhenWritingNull, so null properties are left out of the payload
        /// instead of being sent as null.
        /// </summary>
        private static readonly JsonOptions SerializerOptionsIgnoreNull = new JsonOptions(SerializerOptions)
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        private static readonly DefaultJsonSerializer PolarionJsonSerializerIgnoreNull = new DefaultJsonSerializer(SerializerOptionsIgnoreNull);

        /// <summary>
        /// Static, so one cache is shared by every client instance in the process. Expired entries
        /// are scanned for once per second, and any instance built with useCache false clears it
        /// for all instances.
        /// </summary>
        private static MemoryCache _memoryCache = new MemoryCache(new MemoryCacheOptions { ExpirationScanFrequency = TimeSpan.FromSeconds(1) });

        /// <summary>
        /// Format placeholders: {0} is the project id, {1} is the module folder and {2} is the
        /// module id. The query selects the work items whose module matches all three values.
        /// </summary>
        private const string SQL_QUERY_BY_MODULE = "SQL:(SELECT * FROM workitem INNER JOIN project ON project.C_URI = workitem.FK_URI_PROJECT INNER JOIN module ON workitem.FK_URI_MODULE = module.C_URI WHERE project.C_ID = '{0}' AND module.C_MODULEFOLDER = '{1}' AND module.C_ID = '{2}')";
        /// <summary>
        /// Uses the same placeholder meaning as SQL_QUERY_BY_MODULE, even though {2} appears before
        /// {1} in the text. A work item is selected when a REL_MODULE_WORKITEM row links it to the
        /// matching module.
        /// </summary>
        private const string SQL_QUERY_REFERENCED_ITEMS = "SQL:(SELECT item.* FROM POLARION.WORKITEM item, POLARION.MODULE mod, POLARION.PROJECT proj WHERE proj.C_ID = '{0}' AND mod.FK_PROJECT = proj.C_PK AND mod.C_ID = '{2}' AND mod.C_MODULEFOLDER = '{1}' AND EXISTS (SELECT rel1.* FROM POLARION.REL_MODULE_WORKITEM rel1 WHERE rel1.FK_URI_MODULE = mod.C_URI AND rel1.FK_URI_WORKITEM = item.C_URI))";

        #region Constructors, MemberValues and other common values

        // default public constructor usages: cli, tests
        // DONT TOUCH unless these projects are maintained as well
        public PolarionRestClient( IPolarionRestApiSetting polarionCommonSettings,
                                   IAuthenticationProvider authProvider ) 
                                      : this( polarionCommonSettings, authProvider, useCache: false, callLimiter: null )
        {}


        /// <summary>
        /// A null callLimiter is replaced by a PolarionApiCallLimiter built from the same settings.
        /// The two-argument constructor passes useCache false, so using it always clears the shared
        /// cache.
        /// </summary>
        public PolarionRestClient( IPolarionRestApiSetting polarionCommonSettings, 
                                   IAuthenticationProvider authProvider,
                                   bool useCache,
                                   IApiCallLimiter? callLimiter )
        {
            _useCache          = useCache;
            if(!useCache )
            {
               // Clearing here empties the static cache for every live instance, not just this
               // one.
               _memoryCache.Clear();
            }
            _moveWorkItemLock         = new AsyncLock();
            _polarionCommonSettings = polarionCommonSettings;
            _authProvider           = authProvider;
            _restServerUrl          = new Url(authProvider.ApiUrl).Root.AppendPathSegments(RestApiConstants.REST_API_ROUTE);
            // Every request in this class that goes through ExecuteAsync shares this limiter
            // instance.
            _callLimiter            = callLimiter ?? new PolarionApiCallLimiter(polarionCommonSettings);
        }


        // indicates whether responses should be cached or not
        private readonly bool                         _useCache;
        /// <summary>
        /// Nito.AsyncEx AsyncLock, which allows only one holder at a time and can be held across
        /// awaits. It is created per instance, so it does not coordinate separate clients.
        /// </summary>
        private readonly AsyncLock _moveWorkItemLock;
        // alias names for external enumeration fields
        private readonly HashSet<string> _enumFieldNames = new HashSet<string>() { "severity", "priority", "resolution", "status" };

        /// <summary>
        /// Three-minute lifetime value for cache entries.
        /// </summary>
        private readonly TimeSpan _absoluteCacheExpirationTime = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Per-instance AsyncLock, separate from _moveWorkItemLock.
        /// </summary>
        private readonly AsyncLock _lockAddItems = new AsyncLock();
        #endregion

        // instantiation
        private readonly IApiCallLimiter _callLimiter;
        private readonly IPolarionRestApiSetting _polarionCommonSettings;
        /// <summary>
        /// Declared nullable, but the constructor dereferences ApiUrl unconditionally, so a null
        /// provider fails during construction.
        /// </summary>
        private readonly IAuthenticationProvider? _authProvider;

        /// <summary>
        /// Base URL built once in the constructor from the provider's ApiUrl.
        /// </summary>
        private readonly Url _restServerUrl;

        /// <summary>
        /// Never lets an exception escape. Every failure, including cancellation caught by the
        /// final catch, is turned into an error result whose code is an HTTP status or a substitute
        /// value.
        /// </summary>
        public async Task<OperationResultItem<Model.Metadata>> GetServerMetadataAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.Info("GetServerMetadataAsync() - entering...");
            
            try
            {
                // Requests the "metadata" resource with every metadata field selected.
                var request = await GetFlurlRequestAsync(
                                                         cancellationToken: cancellationToken,
                                                         customFields: RestFieldSelector.FIELDS_METADATA_ALL,
                                                         "metadata").ConfigureAwait(false);

                // The call goes through the limiter, and the token is passed both to the limiter
                // and to the HTTP call.
                var response = await _callLimiter.ExecuteAsync(() => request.GetAsync(cancellationToken: cancellationToken), cancellationToken).ConfigureAwait(false);

                return await ReadFromResponseAsync<Model.Metadata>(response).ConfigureAwait(false);
            }
            catch (FlurlHttpTimeoutException)
            {
                // This catch must stay before the FlurlHttpException catch, because the timeout
                // exception derives from it. The code -1 marks a timeout that has no HTTP status.
                _logger.Error("GetServerMetadataAsync() - Connection timed out.");
                return OperationResultItem<Model.Metadata>.Error(ERRORMESSAGE_CONNECTION_TIMEOUT, -1);
            }
            catch (FlurlHttpException httpEx)
            {
                // No response message means the failure happened before any HTTP reply, for
                // example when the name could not be resolved, the connection was refused or the
                // TLS handshake failed. The innermost exception tells which.
                if (httpEx.Call.HttpResponseMessage == null)
                {
                    var ex = httpEx.GetBaseException();

                    if (ex is SocketException socketException)
                    {
                        var code = socketException.SocketErrorCode;
                        // The socket error name, such as ConnectionRefused, becomes the message,
                        // reported with 503.
                        return OperationResultItem<Model.Metadata>.Error(code.ToString(), 503);
                    }

                    if(ex is AuthenticationException)
                    {
                        // TLS authentication failures return the whole Flurl exception, so the
                        // caller keeps its full details.
                        return OperationResultItem<Model.Metadata>.Error(httpEx);
                    }

                    // Any other transport failure is also reported as 503, with the innermost
                    // exception's message.
                    return OperationResultItem<Model.Metadata>.Error(ex.Message, 503);
                }

                switch ((HttpStatusCode) httpEx.Call.HttpResponseMessage.StatusCode)
                {
                    // A 404 on the metadata route is read as the REST interface being absent or
                    // disabled.
                    case HttpStatusCode.NotFound:
                    {
                        _logger.Error(
                                      $"GetServerMetadataAsync() - Rest-API is not supported/enabled (V25.12 or newer is required) ({httpEx.Call.Response.StatusCode}).");
                        return OperationResultItem<Model.Metadata>.Error(
                                                                            "Rest-API is not supported/enabled (V25.12 or newer is required).",
                                                                            httpEx.Call.Response.StatusCode);
                    }
                    // For 408, 502 and 503, the body is inspected first, because a gateway or
                    // proxy can answer with these codes for very different causes.
                    case HttpStatusCode.RequestTimeout:
                    case HttpStatusCode.BadGateway:
                    case HttpStatusCode.ServiceUnavailable:
                    {
                        try
                        {
                            // check if we have an html server is down error
                               // receive response as a combination of status code AND content
                            var responseContent = await httpEx.Call.Response.GetStringAsync() ?? string.Empty;

                            // An HTML document body here comes from an intermediary rather than
                            // from the REST service, and is taken to mean the server behind it is
                            // down.
                            if (responseContent.StartsWith("<!DOCTYPE HTML PUBLIC"))
                            {
                                _logger.Error(
                                              $"GetServerMetadataAsync() - Polarion server is down ({httpEx.Call.Response.StatusCode}).");
                                return OperationResultItem<Model.Metadata>.Error(
                                                                                    ERRORMESSAGE_SERVERDOWN,
                                                                                    httpEx.Call.Response.StatusCode);
                            }

                            if (responseContent.Contains(ERRORMESSAGE_CONNECTION_TIMEOUT, StringComparison.OrdinalIgnoreCase))
                            {
                                _logger.Error(
                                              $"GetServerMetadataAsync() - Connection timed out ({httpEx.Call.Response.StatusCode}).");
                                return OperationResultItem<Model.Metadata>.Error(
                                                                                    ERRORMESSAGE_CONNECTION_TIMEOUT,
                                                                                    httpEx.Call.Response.StatusCode);
                            }
                            
                            // check for invalid server Url (Url is valid, but not a polarion server)
                            var content = await LoadWebPageContentAsync(_authProvider.WebUrl, cancellationToken);

                            // Loading the configured web URL returns nothing, so the address is
                            // treated as not pointing at a valid server at all.
                            if (string.IsNullOrEmpty(content))
                            {
                                _logger.Error(
                                              $"GetServerMetadataAsync() - Invalid server Url ({httpEx.Call.Response.StatusCode}).");
                                return OperationResultItem<Model.Metadata>.Error(
                                                                                    "Invalid server Url.",
                                                                                    httpEx.Call.Response.StatusCode);
                            }

                            // The web page loads but the REST call failed, so the server is
                            // reachable and the REST interface is reported as unsupported.
                            _logger.Error(
                                          $"GetServerMetadataAsync() - Rest-API is not supported/enabled (V25.12 or newer is required) ({httpEx.Call.Response.StatusCode}).");
                            return OperationResultItem<Model.Metadata>.Error(
                                                                                "Rest-API is not supported/enabled (V25.12 or newer is required).",
                                                                                httpEx.Call.Response.StatusCode);
                        }
                        catch(Exception e)
                        {
                            // Covers failures while reading the error body or loading the web
                            // page. The original HTTP status is still reported.
                            _logger.Error(e, $"GetServerMetadataAsync() - Exception getting response error ({httpEx.Call.Response.StatusCode})");
                            return OperationResultItem<Model.Metadata>.Error("Exception getting response error", httpEx.Call.Response.StatusCode);
                        }
                    }
                    default: break;
                }

                // Any status not handled above, such as 400, 401 or 500, falls through to here,
                // and the details are extracted from the response body.
                var errorDetails = await GetErrorDetailsAsync(httpEx.Call.Response).ConfigureAwait(false);
                    
                _logger.Error($"GetServerMetadataAsync() - Error loading metadata: {errorDetails} ({httpEx.Call.Response.ResponseMessage.StatusCode})");
                return OperationResultItem<Model.Metadata>.Error(errorDetails, httpEx.Call.Response.StatusCode);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetServerMetadataAsync(request) - error.");
                // This catch has no filter, so an OperationCanceledException also ends up here as
                // an error result instead of propagating.
                return OperationResultItem<Model.Metadata>.Error(ex);
            }
            finally
            {
                _logger.Info("GetServerMetadataAsync(request) - exit.");
            }
        }

        // the polarion server version is visible on the main polarion page
        public static async Task<OperationResultItem<Version>> GetServerVersionAsync(string url, CancellationToken token = new CancellationToken())
        {
            // Static, so it needs no client instance. It takes the version from the content of the
            // page at url, and ExtractVersion returns either a version or an error text.
            _logger.Info("GetServerVersionAsync() - entering...");
            
            // Declared outside the try block so the finally log can show it. It stays null on
            // every failure path.
            Version version = null;

            try
            {
                var content = await LoadWebPageContentAsync(url, token);

                if(string.IsNullOrEmpty(content))
                {
                    return OperationResultItem<Version>.Error("Cannot load website url " + url);
                }

                var (parsedVersion, versionError) = ExtractVersion(content);

                // Success is decided by the error text being empty, not by the parsed version
                // being non-null.
                if (string.IsNullOrEmpty(versionError))
                {
                    version = parsedVersion;
                    return OperationResultItem<Version>.Success(parsedVersion);
                }
                return OperationResultItem<Version>.Error(versionError);

            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                // Cancellation is excluded by the filter, so it reaches the caller, while every
                // other exception becomes an error result.
                _logger.Error(e, "GetServerVersionAsync() - error");
                return OperationResultItem<Version>.Error(e);
            }
            finally
            {
                _logger.Info($"GetServerVersionAsync() - exit - version: {version}");
            }
        }

        public async Task<bool> IsRestApiAvailableAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.Info("IsRestApiAvailableAsync() - entering...");
            var isRestAvailable = false;

            try
            {
                // Uses a plain URL string built from ApiUrl plus "projects", not
                // GetFlurlRequestAsync, so no request setup from that helper applies.
                // AllowAnyHttpStatus keeps non-2xx replies from throwing, which lets the status
                // check below run.
                var response = await _callLimiter.ExecuteAsync( () => _authProvider.ApiUrl.AppendPathSegments("projects")
                                                    .AllowAnyHttpStatus()
                                                    .GetAsync(), cancellationToken).ConfigureAwait(false);

                var status = (HttpStatusCode)response.StatusCode;

                // anonymous access (401) or unauthorized (403) means the server is up and running and we are connected to
                // the polarion server REST api endpoint.
                // --> in terms of Polarion "Rest API is available"

                if (status == HttpStatusCode.Unauthorized || status == HttpStatusCode.Forbidden)
                {
                    isRestAvailable = true;
                }

                // Any other status, including 200 and 404, leaves the result false.
                return isRestAvailable;
            }
            catch( Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, "IsRestApiAvailableAsync() - error");
                // Unlike the other methods, failures are rethrown after logging, so transport
                // errors reach the caller as exceptions.
                throw;
            }
            finally
            {
                _logger.Info($"IsRestApiAvailableAsync() - exit - isRestAvailable: {isRestAvailable}");
            }
        }
        
        /// <summary>
        /// There is no catch here, so exceptions from building or loading the request propagate to
        /// the caller; the exit is still logged.
        /// </summary>
        public async Task<OperationResultList<UserItem>> GetUsersAsync( CancellationToken cancellationToken = default)
        {
            _logger.Info("GetUsersAsync() - entering...");

            try
            {
                var flurlRequest = await GetFlurlRequestAsync(
                                                              cancellationToken: cancellationToken,
                                                              customFields: RestFieldSelector.FIELDS_USER_ALL,
                                                              "users").ConfigureAwait(false);

                // The result of the paged loader is returned unchanged.
                return await LoadListPagedAsync<UserItem>(flurlRequest, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _logger.Info("GetUsersAsync() - exit.");
            }
        }
        
        public async Task<OperationResultList<CollectionItem>> GetCollectionsByProjectAsync( string projectId, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetCollectionsByProjectAsync({projectId}) - entering...");
            // The check runs before the try block, so a null or empty id throws ArgumentException
            // instead of becoming an error result.
            ArgumentException.ThrowIfNullOrEmpty(projectId);
                        
                
            try
            {
                var flurlRequest = await GetFlurlRequestAsync(
                                                              cancellationToken: cancellationToken,
                                                              customFields: RestFieldSelector.FIELDS_COLLECTION_SIMPLE,
                                                              "projects",
                                                              projectId,
                                                              "collections").ConfigureAwait(false);

                return await LoadListPagedAsync<CollectionItem>(flurlRequest, cancellationToken).ConfigureAwait(false);
            }
            catch( Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, $"GetCollectionsByProjectAsync({projectId}) - error.");
                return OperationResultList<CollectionItem>.Error(e);
            }
            finally
            {
                _logger.Info($"GetCollectionsByProjectAsync({projectId}) - exit.");
            }
        }

        public async Task<OperationResultList<DocumentItem>> GetDocumentsByCollectionAsync(string collectionKey, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetDocumentsByCollectionAsync({collectionKey}) - entering...");
            ArgumentException.ThrowIfNullOrEmpty(collectionKey);

            try
            {
                // The project id and the collection id are both taken from the composite
                // collection key.
                var projectId  = KeyUtility.ExtractIdFromKey(UriPartType.Project, collectionKey);
                var collection = KeyUtility.ExtractIdFromKey(UriPartType.ProjectItem, collectionKey);

                var flurlRequest = await GetFlurlRequestAsync(
                                                              cancellationToken: cancellationToken,
                                                              customFields: RestFieldSelector.FIELDS_COLLECTION_DOCUMENTS,
                                                              "projects",
                                                              projectId,
                                                              "collections",
                                                              collection,
                                                              "relationships",
                                                              "documents").ConfigureAwait(false);

                // Relationship entries are read as raw JSON objects, because only their id and
                // revision are needed.
                var opResult = await LoadListPagedAsync<JsonObject>(flurlRequest, cancellationToken).ConfigureAwait(false);

                if(opResult.State == OperationResultState.Error)
                {
                    // A load error is returned as an empty successful list, and its message is
                    // dropped, so callers see the same result as for a collection without
                    // documents.
                    return OperationResultList<DocumentItem>.EmtpySuccess();
                }

                // Each entry must carry "id", otherwise the lookup throws and the catch turns it
                // into an error result. The revision may be missing and then stays null.
                return OperationResultList<DocumentItem>
                    .Success(opResult.Items
                                     .Select(i => new DocumentItem(i["id"].ToString(), i["revision"]?.ToString(), true)).ToList());

            }
            catch( Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, $"GetDocumentsByCollectionAsync({collectionKey}) - error.");
                return OperationResultList<DocumentItem>.Error(e);
            }
            finally
            {
                _logger.Info($"GetDocumentsByCollectionAsync({collectionKey}) - exit.");
            }
        }

        public async Task<OperationResultList<string>> GetDocumentSpacesByProjectAsync( string projectId, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetDocumentSpacesByProjectAsync({projectId}) - entering...");
            ArgumentException.ThrowIfNullOrEmpty(projectId);
 
            try
            {
                // no need to load the title - this is loaded correctly by the metadata attribute call
                var flurlRequest = await GetFlurlRequestAsync(
                                                              cancellationToken: cancellationToken,
                                                              "projects",
                                                              projectId,
                                                              "documents").ConfigureAwait(false);

                // Every document of the project is loaded, and only its id is used. The second
                // part of each id is taken, and the HashSet removes duplicates, so ten documents
                // in two spaces produce two entries.
                var opResult = await LoadListPagedAsync<JsonObject>(flurlRequest, cancellationToken).ConfigureAwait(false);

                if(opResult.State == OperationResultState.Error)
                {
                    _logger.Error($"GetDocumentSpacesByProjectAsync({projectId}) - error loading document spaces: {opResult.ErrorMessage}");
                    // As in GetDocumentsByCollectionAsync, a load error becomes an empty success,
                    // but here it is logged first.
                    return OperationResultList<string>.EmtpySuccess();
                }

                // return the found spaces
                return OperationResultList<string>
                        .Success(opResult.Items
                                         .Select(i => KeyUtility.ExtractPartFromKey(IdPart.Second, i["id"].ToString()))
                                         .ToHashSet()
                                         .ToArray());
            }
            catch( Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, $"GetDocumentSpacesByProjectAsync({projectId}) - error.");
                return OperationResultList<string>.Error(e);
            }
            finally
            {
                _logger.Info($"GetDocumentSpacesByProjectAsync({projectId}) - exit.");
            }
        }
        
        public async Task<OperationResultList<DocumentItem>> GetDocumentsByProjectAndSpaceAsync(string projectId, string space, bool showRevision, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetDocumentsByProjectAndSpaceAsync({projectId}, {space}) - entering...");
            ArgumentException.ThrowIfNullOrEmpty(projectId);
            ArgumentException.ThrowIfNullOrEmpty(space);

            try
            {
                // no need to load the title - this is loaded correctly by the metadata attribute call
                var flurlRequest = await GetFlurlRequestAsync(
                                                              cancellationToken: cancellationToken,
                                                              "projects",
                                                              projectId,
                                                              "documents").ConfigureAwait(false);

                // Filtering by space happens after loading every project document. The prefix
                // includes the trailing slash, so with space "Spec" the id "P/Spec/A" matches but
                // "P/Specs/A" does not. The revision is always null here, and showRevision is
                // passed through unchanged.
                var opResult = await LoadListPagedAsync<JsonObject>(flurlRequest, cancellationToken).ConfigureAwait(false);

                if(opResult.State == OperationResultState.Error)
                {
                    _logger.Error($"GetDocumentsByProjectAndSpaceAsync({projectId}, {space}) - error loading document spaces: {opResult.ErrorMessage}");
                    return OperationResultList<DocumentItem>.EmtpySuccess();
                }

                // return the documents of the space
                return OperationResultList<DocumentItem>
                        .Success(opResult.Items
                                         .Select(i => i["id"].ToString())
                                         .Where(i => i.StartsWith($"{projectId}/{space}/"))
                                         .Select(id => new DocumentItem(id, null, showRevision))
                                         .ToArray());
            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, $"GetDocumentsByProjectAndSpaceAsync({projectId}, {space}) - error.");
                return OperationResultList<DocumentItem>.Error(e);
            }
            finally
            {
                _logger.Info($"GetDocumentsByProjectAndSpaceAsync({projectId}, {space}) - exit.");
            }
        }

        public async Task<OperationResultList<RestWorkItemType>> GetProjectWorkitemTypesAsync(string projectId, IConnectorProgress connectorProgress,
                                                                            CancellationToken cancellationToken = default )
        {
            // Delegates to the combined loader and discards the enum part of its result.
            var (workItemTypes, _) = await GetProjectWorkitemTypesAndEnumsAsync(projectId, connectorProgress, cancellationToken);
            return workItemTypes;
        }
        
    }
}
