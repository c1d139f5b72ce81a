using System.Collections.Immutable;
using System.Diagnostics;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

using Flurl;
using Flurl.Http;
using AlraNex.Connect.Common;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using Microsoft.Extensions.Caching.Memory;

using Nito.AsyncEx;

using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient : IPolarionRestClient
{
    /// <summary>
    /// Creates one work item in the project, then reads it back by the id the server returns so the
    /// caller gets the full server-side state. Failures other than cancellation come back as an
    /// error result instead of an exception.
    /// </summary>
    public async Task<OperationResultItem<WorkItem>> PostWorkItemAsync(string projectId, PostWorkItem postWorkItem, CancellationToken cancellationToken)
    {
        _logger.Info($"PostWorkItemAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentNullException.ThrowIfNull(postWorkItem, nameof(postWorkItem));
        var sw = Stopwatch.StartNew();

        try
        {
            // The segments are combined into the route "projects/{projectId}/workitems" below the
            // REST base path.
            var request = await GetFlurlRequestAsync(cancellationToken, "projects", projectId, "workitems");

            var postData = new Dictionary<string, object>();
            // The body is sent as {"data": [ ... ]}, an array even for a single item, so the call
            // posts a one-element batch.
            postData.Add("data", new[] { postWorkItem });

            // The request goes through the call limiter, which caps concurrent calls to the
            // server. The default token means a cancellation of this method does not abort the
            // send itself.
            IFlurlResponse postResponse = await _callLimiter.ExecuteAsync( () => request.SendJsonAsync(HttpMethod.Post, postData), default).ConfigureAwait(false);

            // The status is checked explicitly; ApiException thrown here is caught below and
            // turned into an error result.
            if (!postResponse.ResponseMessage.IsSuccessStatusCode)
            {
                var details = await GetErrorDetailsAsync(postResponse);
                _logger.Error($"PostWorkItemAsync({projectId}) - Error posting workitems: {details}");
                throw new ApiException(postResponse.ResponseMessage.StatusCode, $"Error creating workitem: {details}");
            }

            var responseJson = await postResponse.GetJsonAsync<JsonObject>();
            // Only the first returned entry is used. A missing "data" array or an empty array
            // yields an empty id.
            var id = responseJson["data"]?.AsArray().FirstOrDefault()?["id"].ToString() ?? string.Empty;
            if (string.IsNullOrEmpty(id))
            {
                // When the server returns no id, the result is a success without an item rather
                // than an error.
                return OperationResultItem<WorkItem>.EmtpySuccess(nameof(PostWorkItemAsync));
            }

            return await GetWorkItemByKeyAsync((KeyWorkItem)id, null, cancellationToken);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"PostWorkItemAsync({projectId}) - error.");
            return OperationResultItem<WorkItem>.Error(ex, nameof(PostWorkItemAsync));
        }
        finally
        {
            _logger.Info($"PostWorkItemAsync({projectId}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

#if POLARION_READ_FROM_JSON // same member as in PolarionRestClient.RequestHelpers.cs, which its callers use
    /// <summary>
    /// Reads a {"data": ...} envelope. Missing data yields a success result carrying null, not an
    /// error.
    /// </summary>
    private static async Task<OperationResultItem<T>> ReadFromResponseAsync<T>(IFlurlResponse flurlResponse, CancellationToken cancellationToken) where T : class
    {
        try
        {
            var resultData = await flurlResponse.ResponseMessage.Content.ReadFromJsonAsync<ResultItem<T>>(SerializerOptions, cancellationToken).ConfigureAwait(false);
            return OperationResultItem<T>.Success(resultData?.Data ?? (T)default!, nameof(ReadFromResponseAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"{nameof(ReadFromResponseAsync)}() - Error reading workitem server response");
            return OperationResultItem<T>.Error(ex, nameof(ReadFromResponseAsync));
        }
    }
#endif
}
