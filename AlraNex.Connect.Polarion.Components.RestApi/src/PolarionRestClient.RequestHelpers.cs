/*
 * Loads Polarion REST resources through Flurl requests built by GetRequestFromUrlAsync, which
 * attaches the bearer token, the named client, the timeout and the JSON serializer. Work item
 * lists are paged: the calling task fetches pages one after another by following each page's next
 * link and writes them into a bounded channel. A separate task drains that channel, collects the
 * items and attaches the included comments. Single items are fetched with any HTTP status allowed,
 * so failures come back as result objects rather than exceptions. Smaller helpers parse a server
 * version from a web page and a resource id from an upload response, and nested classes model the
 * JSON envelopes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using Flurl;
using Flurl.Http;
using Flurl.Http.Configuration;
using HtmlAgilityPack;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;
using Nito.AsyncEx;

namespace AlraNex.Connect.Polarion.Components.RestApi
{
    public partial class PolarionRestClient
        : IPolarionRestClient
    {
        /// <summary>
        /// Returns all work items reachable from flurlRequest. The page size is set on the first
        /// request, and Links.Next is then followed until it is empty. Each next URL is rebuilt
        /// through GetRequestFromUrlAsync, so it carries the same auth and client settings.
        /// Failures other than cancellation become an Error result, while
        /// OperationCanceledException reaches the caller. Progress on itemScope starts at the first
        /// page's item count out of Meta.TotalCount.
        /// </summary>
        private async Task<OperationResultList<WorkItem>> LoadWorkItemsPagedAsync(IFlurlRequest flurlRequest, ConnectorProgressScope itemScope = null, CancellationToken cancellationToken = default)
        {
            // Thanks to the overall design, we need to read the pages sequentially.
            // But we can process the loaded pages in parallel (in a processing channel with its own task)

            _logger.Info("LoadWorkItemsPagedAsync() - entering...");

            var sw = Stopwatch.StartNew();

            try
            {
                // Capacity 4 with Wait mode makes the writer pause once four pages are queued and
                // unprocessed, so loading runs at most a few pages ahead of the consumer.
                var processingChannel = Channel.CreateBounded<ResultList<WorkItem>>(new BoundedChannelOptions(4) { FullMode = BoundedChannelFullMode.Wait });
                // The consumer starts before the first request, so it handles pages as soon as
                // they are written; its task yields the final list once the writer is completed.
                var processingWorkitemsTask = Task.Run(() => ProcessLoadedWorkitemsAsync(processingChannel, cancellationToken), cancellationToken);

                // Every HTTP call here goes through _callLimiter; NullValueHandling.Remove drops
                // the page-size parameter when the setting is null.
                var firstResponse = await _callLimiter.ExecuteAsync(
                    () => flurlRequest.SetQueryParam(RestApiConstants.QUERYPARAM_PAGESIZE, _polarionCommonSettings.PageSizeOnReading, NullValueHandling.Remove).GetJsonAsync<ResultList<WorkItem>>(HttpCompletionOption.ResponseContentRead, cancellationToken)
                    ,cancellationToken).ConfigureAwait(false);

                // If the consumer has already failed, it has completed the writer with its
                // exception, so this write throws ChannelClosedException and the catch below turns
                // that into an Error result.
                await processingChannel.Writer.WriteAsync(firstResponse, cancellationToken).ConfigureAwait(false);
                itemScope?.SetProgress(firstResponse.Data.Length, firstResponse.Meta.TotalCount);

                var pageIndex = 1;
                var nextPageUrl = firstResponse.Links.Next;
                while (!string.IsNullOrEmpty(nextPageUrl))
                {
                    // Checked between pages so a cancelled load issues no further request; the
                    // exception is not caught below.
                    cancellationToken.ThrowIfCancellationRequested();
                    _logger.Info($"LoadWorkItemsPagedAsync() - load page: {pageIndex} ({sw.Elapsed.TotalSeconds:0.00}s).");
                    var nextPageRequest = await GetRequestFromUrlAsync(nextPageUrl, cancellationToken).ConfigureAwait(false);

                    var nextPageResult = await _callLimiter.ExecuteAsync(
                        () => nextPageRequest.GetJsonAsync<ResultList<WorkItem>>(HttpCompletionOption.ResponseContentRead, cancellationToken)
                        ,cancellationToken).ConfigureAwait(false);
                    await processingChannel.Writer.WriteAsync(nextPageResult, cancellationToken).ConfigureAwait(false);

                    nextPageUrl = nextPageResult.Links.Next;
                    pageIndex++;
                    itemScope?.IncreaseProgress(firstResponse.Data.Length);
                }

                // Without this, ReadAllAsync in the consumer would never finish and awaiting
                // processingWorkitemsTask would not return.
                processingChannel.Writer.TryComplete(); // no more items added

                // Awaiting the consumer also rethrows any exception it raised, which the catch
                // converts into an Error result.
                return OperationResultList<WorkItem>.Success(await processingWorkitemsTask.ConfigureAwait(false), "LoadWorkItemsPagedAsync");
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, "LoadWorkItemsPagedAsync() - exception occured");
                return OperationResultList<WorkItem>.Error(ex, "LoadWorkItemsPagedAsync");
            }
            finally
            {
                _logger.Info($"LoadWorkItemsPagedAsync() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
            }
        }

        /// <summary>
        /// Consumer side of the paged load. It reads pages until the writer is completed and
        /// appends each page's Data to one list under _lockAddItems. It then links comments from
        /// that page's Included section to the work items of the same page, so ids are matched only
        /// within a page. On a failure other than cancellation, it completes the writer with the
        /// exception so the producer's next write fails instead of waiting on a full channel.
        /// </summary>
        internal async Task<List<WorkItem>> ProcessLoadedWorkitemsAsync(Channel<ResultList<WorkItem>> channelReader, CancellationToken cancellationToken)
        {
            var resultList = new List<WorkItem>();
            var sw = Stopwatch.StartNew();
            try
            {
                _logger.Info($"ProcessLoadedWorkitemsAsync() - entering...");

                await foreach (var serverResponse in channelReader.Reader.ReadAllAsync(cancellationToken).ConfigureAwait(false))
                {
                    using (var lockAddingElements = await _lockAddItems.LockAsync(cancellationToken).ConfigureAwait(false))
                        resultList.AddRange(serverResponse.Data);

                    // Example: an included entry of type PolarionTypes.WorkitemComments with id X
                    // is stored under X, and a work item whose comments relationship lists X then
                    // receives it. A duplicate id makes Add throw, which ends processing through
                    // the general catch.
                    var includedLookup = new Dictionary<string, IncludeData<CommentAttributes>>();
                    if (serverResponse.Included != null)
                    {
                        foreach (var item in serverResponse.Included)
                        {
                            if (item.Type == PolarionTypes.WorkitemComments)
                            {
                                // The extension data holds the JSON properties not bound to Id and
                                // Type, and these are read as the comment payload with the shared
                                // SerializerOptions.
                                var includeData = JsonSerializer.Deserialize<IncludeData<CommentAttributes>>(item.Included, SerializerOptions);
                                includedLookup.Add(item.Id, includeData);
                            }
                        }
                    }

                    foreach (var workitem in serverResponse.Data)
                    {
                        if (workitem.Relationships.Comments?.Data != null)
                        {
                            foreach (var comment in workitem.Relationships.Comments?.Data)
                            {
                                // Relationship ids with no matching included entry are skipped.
                                if (includedLookup.TryGetValue(comment.Id, out var includeData))
                                {
                                    workitem.Comments.Add(includeData);
                                }
                            }
                        }
                    }
                }

                return resultList;
            }
            catch (ChannelClosedException)
            {
                _logger.Error($"ProcessLoadedWorkitemsAsync() - Channel was closed");
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "ProcessLoadedWorkitemsAsync() - error loading enumerations");
                // On cancellation the writer is left as is; the producer observes the same token
                // itself.
                if (ex is not OperationCanceledException)
                    channelReader.Writer.TryComplete(ex);
                throw;
            }
            finally
            {
                _logger.Info($"ProcessLoadedWorkitemsAsync() - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// AllowAnyHttpStatus keeps Flurl from throwing on error statuses so they can be mapped
        /// here. 404 and 403 both become a NotFound result. Any other failure becomes an Error
        /// carrying the server's error details and status code, and a success is unwrapped from the
        /// data envelope.
        /// </summary>
        private async Task<OperationResultItem<WorkItem>> LoadWorkItemAsync(IFlurlRequest flurRequest, KeyWorkItem key, CancellationToken cancellationToken)
        {
            IFlurlResponse flurlResponse = await _callLimiter.ExecuteAsync(() => flurRequest.AllowAnyHttpStatus().GetAsync(HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);
            if (flurlResponse.ResponseMessage.IsSuccessStatusCode == false)
            {
                if (flurlResponse.ResponseMessage.StatusCode is HttpStatusCode.NotFound or HttpStatusCode.Forbidden)
                {
                    _logger.Warn($"LoadWorkItemAsync({key}) - {flurlResponse.ResponseMessage.StatusCode})");
                    return OperationResultItem<WorkItem>.NotFound("LoadWorkItemAsync");
                }

                var errorDetails = await GetErrorDetailsAsync(flurlResponse).ConfigureAwait(false);
                _logger.Error($"LoadWorkItemAsync({key}) - Error loading item: {errorDetails}");
                return OperationResultItem<WorkItem>.Error($"Error loading item '{key}': {errorDetails}", flurlResponse.StatusCode, "LoadWorkItemAsync");
            }

            return await ReadFromResponseAsync<WorkItem>(flurlResponse).ConfigureAwait(false);
        }

        /// <summary>
        /// Same flow as LoadWorkItemAsync, except that 404 and 403 produce an Error with the text
        /// "Not found" and the status code instead of a NotFound result. No server error details
        /// are read for those two statuses.
        /// </summary>
        private async Task<OperationResultItem<T>> LoadItemAsync<T>(IFlurlRequest flurRequest, CancellationToken cancellationToken) where T : class
        {
            IFlurlResponse flurlResponse = await _callLimiter.ExecuteAsync(() => flurRequest.AllowAnyHttpStatus().GetAsync(HttpCompletionOption.ResponseContentRead, cancellationToken), cancellationToken).ConfigureAwait(false);
            if (flurlResponse.ResponseMessage.IsSuccessStatusCode == false)
            {
                if (flurlResponse.ResponseMessage.StatusCode is not HttpStatusCode.NotFound and not HttpStatusCode.Forbidden)
                {
                    var errorDetails = await GetErrorDetailsAsync(flurlResponse).ConfigureAwait(false);
                    _logger.Error($"LoadItemAsync() - Error loading item: {errorDetails}");
                    return OperationResultItem<T>.Error($"Error loading item: {errorDetails}", flurlResponse.StatusCode, "LoadItemAsync");
                }

                return OperationResultItem<T>.Error($"Not found", flurlResponse.StatusCode, "LoadItemAsync");
            }

            return await ReadFromResponseAsync<T>(flurlResponse).ConfigureAwait(false);
        }

        /// <summary>
        /// Deserializes the body as a ResultItem envelope and returns only its Data; a malformed
        /// body becomes an Error result instead of an exception. The success result carries the
        /// label LoadItemAsync for both callers.
        /// </summary>
        private async Task<OperationResultItem<T>> ReadFromResponseAsync<T>(IFlurlResponse flurlResponse, CancellationToken cancellationToken = default) where T : class
        {
            try
            {
                var resultItem = await flurlResponse.GetJsonAsync<ResultItem<T>>().ConfigureAwait(false);
                return OperationResultItem<T>.Success(resultItem.Data, "LoadItemAsync");
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"ReadFromResponseAsync<T>() - error");
                return OperationResultItem<T>.Error(ex, "ReadFromResponseAsync");
            }
        }

        private Task<IFlurlRequest> GetFlurlRequestAsync(CancellationToken cancellationToken, params string[] pathSegments)
            => GetFlurlRequestAsync(cancellationToken, Array.Empty<string>(), pathSegments);

        /// <summary>
        /// Appends the query-parameters and the path segments to the base-address.
        /// </summary>
        private async Task<IFlurlRequest> GetFlurlRequestAsync(CancellationToken cancellationToken, IEnumerable<string> customFields, params string[] pathSegments)
        {
            // A null URL makes _restServerUrl the base; customFields go to SetQueryParams and
            // pathSegments are appended after them.
            return (await GetRequestFromUrlAsync(null, cancellationToken).ConfigureAwait(false))
                .SetQueryParams(customFields)
                .AppendPathSegments(pathSegments);
        }

        /// <summary>
        /// Builds a request for requestUrl, or for _restServerUrl when it is null. The OpenAPI
        /// configuration is fetched on every call, so each request, including every next-page
        /// request, gets the access token the provider returns at that moment. Only access-token
        /// authentication is accepted; any other type throws NotImplementedException.
        /// </summary>
        private async Task<IFlurlRequest> GetRequestFromUrlAsync(string requestUrl = null, CancellationToken cancellationToken = default)
        {
            var openApiConfiguration = await _authProvider.GetOpenApiConfigurationAsync(cancellationToken).ConfigureAwait(false);

            IFlurlRequest flurlRequest;
            if(_authProvider.AuthenticationType == AuthenticationType.AccessToken)
            {
                flurlRequest = (requestUrl ?? _restServerUrl).WithOAuthBearerToken(openApiConfiguration.AccessToken);
            }
            else
            {
                throw new NotImplementedException($"Polarion REST API does not support authentication type '{_authProvider.AuthenticationType}'");
            }

            // Requests use the Flurl client registered under the provider's RestClientId, and
            // PolarionJsonSerializer handles their JSON bodies.
            flurlRequest.Client = FlurlHttp.Clients.Get(_authProvider.RestClientId);
            flurlRequest = flurlRequest.WithTimeout(_authProvider.HttpRequestTimeout);
            flurlRequest.Settings.JsonSerializer = PolarionJsonSerializer;

            return flurlRequest;
        }

        /// <summary>
        /// Builds the error text in three tiers: the parsed ErrorResponse details; else the raw
        /// body with the status code when the body is not valid ErrorResponse JSON; else the bare
        /// status code. A JSON null body skips the string fallback and yields only the status code.
        /// </summary>
        private static async Task<string> GetErrorDetailsAsync(IFlurlResponse result)
        {
            try
            {
                var errorResponseData = await result.GetJsonAsync<ErrorResponse>();
                if (errorResponseData != null)
                {
                    return errorResponseData.GetErrorDetails();
                }
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                try
                {
                    var simpleString = await result.GetStringAsync();
                    return $"{simpleString} (StatusCode: {result.StatusCode})";
                }
                catch (Exception e)
                {
                    // A failure reading the body is only logged, and the status-only text below is
                    // returned instead.
                    _logger.Warn(e, "GetErrorDetailsAsync() - error reading string");
                }
            }
            return $"StatusCode: {result.StatusCode}";
        }

        /// <summary>
        /// Probably better to use a http-client, especially the flurl-client would cache the result an only the first time response it has got
        /// </summary>
        private static async Task<string> LoadWebPageContentAsync(string url, CancellationToken token = default)
        {
            // A new handler and client are created and disposed on each call, so nothing is shared
            // between calls.
            using var httpClientHandler = new HttpClientHandler();

            using var httpClient = new HttpClient(httpClientHandler);
            // Trim removes slashes at both ends of the URL.
            var httpMessage = new HttpRequestMessage(HttpMethod.Get, url.Trim('/'));
            // Send is the synchronous HttpClient call, so the calling thread blocks until the
            // response arrives; the token can still cancel it.
            var response = httpClient.Send(httpMessage, token);

            // Any non-success status yields null rather than an exception, so callers must check
            // for null.
            if (response.IsSuccessStatusCode == false)
                return null;

            var stream = await response.Content.ReadAsStreamAsync(token);
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return await streamReader.ReadToEndAsync(token);
            }
        }

        /// <summary>
        /// Takes the text between the marker class="info-version"&gt; and the next &lt;/div&gt; and
        /// skips the prefix "Version ". It then reads two characters as the major version and the
        /// next two as the minor version. Example: "Version 2310" gives "23" and "10", and so
        /// Version 23.10. A missing marker or closing tag returns Version 0.0 with an error
        /// message.
        /// </summary>
        private static (Version result, string errorDetails) ExtractVersion(string responseBody)
        {
            var responseSpan = responseBody.AsSpan();

            var versionStartIndex = responseSpan.IndexOf("class=\"info-version\">".AsSpan(), StringComparison.OrdinalIgnoreCase);
            var versionIndexOffset = versionStartIndex + "class=\"info-version\">".Length;
            // The end tag is searched only after the marker and only when the marker was found, so
            // no slice starts from an offset computed from -1.
            var versionEndIndex = versionStartIndex == -1 ? -1 : responseSpan[versionIndexOffset..].IndexOf("</div>".AsSpan(), StringComparison.OrdinalIgnoreCase);

            if (versionStartIndex == -1 || versionEndIndex == -1)
            {
                return (new Version(), "Cannot extract server version from loaded website, please check URL.");
            }

            ReadOnlySpan<char> versionSpan = responseSpan.Slice(versionIndexOffset + "Version ".Length, versionEndIndex);

            ReadOnlySpan<char> majorVersion = versionSpan.Slice(0, 2);
            ReadOnlySpan<char> minorVersion = versionSpan.Slice(2, 2);

            return (new Version($"{majorVersion}.{minorVersion}"), string.Empty);
        }

        /// <summary>
        /// Reads the id of an uploaded resource. It first looks for an "id" query parameter in the
        /// Content-Location header; otherwise it takes the first id element of the XML body.
        /// Returns null when the response has no ResponseMessage.
        /// </summary>
        private static async Task<string> GetResourceIdFromResponseAsync(IFlurlResponse uploadResponse)
        {
            var bodyString = await uploadResponse.GetStringAsync().ConfigureAwait(false);
            var responseMessage = uploadResponse.ResponseMessage;
            if (responseMessage != null)
            {
                var locationUrl = responseMessage.Content.Headers.ContentLocation;
                if (locationUrl != null)
                {
                    var uriBuilder = new UriBuilder(locationUrl);
                    var id = HttpUtility.ParseQueryString(uriBuilder.Query).Get("id");

                    if (id != null)
                    {
                        _logger.Info($"Library Record uploaded, new id: {id}");
                        return id;
                    }
                }
                var bodyXml = XDocument.Parse(bodyString);
                // XName.Get("id") has no namespace, so only id elements without a namespace match.
                var resourceId = bodyXml.Descendants(XName.Get("id")).FirstOrDefault().Value;
                _logger.Info($"Library Record uploaded, new id: {resourceId}");
                return resourceId;
            }
            return null;
        }

        #region deserialization

        /// <summary>
        /// Envelope for single-resource responses; Links defaults to an empty instance when the
        /// JSON omits it.
        /// </summary>
        internal class ResultItem<T>
        {
            public T Data { get; set; }
            public Links Links { get; set; } = new Links();            
        }

        /// <summary>
        /// Single-resource envelope that also keeps the included side resources.
        /// </summary>
        internal class ResultWorkItem<T>
        {
            public T Data { get; set; }
            public IncludedItem[] Included {  get; set; }
            public Links Links { get; set; } = new Links();
        }
        
        /// <summary>
        /// Envelope for one page of a collection. The defaults keep Data, Links and Meta non-null
        /// when those properties are absent, so the paging loop reads Links.Next and Data.Length
        /// without null checks. Included has no default, which is why the consumer checks it for
        /// null.
        /// </summary>
        internal class ResultList<T>
        {
            public IncludedItem[] Included { get; set; }
            public Links Links { get; set; } = new Links();
            public T[] Data { get; set; } = Array.Empty<T>();
            public ResultMeta Meta { get; set; } = new ResultMeta();
        }

        /// <summary>
        /// JsonExtensionData gathers every JSON property not mapped to another member into
        /// Included, which ProcessLoadedWorkitemsAsync later deserializes as comment data.
        /// </summary>
        internal class IncludedItem : ItemId
        {
            [JsonExtensionData]
            public JsonObject Included { get; set; }
        }

        internal class ResultMeta
        {
            /// <summary>
            /// Stays 0 when the response has no meta section; it serves as the progress total.
            /// </summary>
            public int TotalCount { get; set; }
        }

        /// <summary>
        /// Collection envelope without included resources or a meta count.
        /// </summary>
        internal class EnumResultList<T>
        {
            public Links Links { get; set; } = new Links();
            public T[] Data { get; set; } = Array.Empty<T>();
        }
        
        #endregion deserialization
    }
}
