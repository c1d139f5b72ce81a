/*
 * Loads one project by id with all its fields and returns the loader's result unchanged, whether
 * it succeeded or failed. Any exception other than cancellation becomes an error result, and
 * entry, exit and elapsed time are logged.
 */
using System.Diagnostics;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient
{
    public async Task<OperationResultItem<ProjectItem>> GetProjectByIdAsync(string projectId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetProjectByIdAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);

        var sw = Stopwatch.StartNew();
        try
        {
            // The request path is projects/{projectId}, with the full project field selection.
            var url = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_PROJECT_ALL, "projects", projectId).ConfigureAwait(false);
            var item = await this.LoadItemAsync<ProjectItem>(url, cancellationToken).ConfigureAwait(false);
            return item;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetProjectByIdAsync({projectId}) - error.");
            return OperationResultItem<ProjectItem>.Error(ex, nameof(GetProjectByIdAsync));
        }
        finally
        {
            _logger.Info($"GetProjectByIdAsync({projectId}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
}
