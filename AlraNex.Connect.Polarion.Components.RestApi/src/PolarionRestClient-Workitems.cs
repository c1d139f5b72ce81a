/*
 * Loads every work item of one project, with all work item fields, through the paged work item
 * loader and passes an optional progress scope along. Any exception other than cancellation
 * becomes an error result, and entry, exit and elapsed time are logged.
 */
using System.Diagnostics;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient
{
    public async Task<OperationResultList<WorkItem>> GetWorkItemsByProjectIdAsync(string projectId, ConnectorProgressScope? itemScope = null, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetWorkItemsByProjectIdAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);

        var sw = Stopwatch.StartNew();
        try
        {
            var url = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_WORKITEM_ALL, "projects", projectId, "workitems").ConfigureAwait(false);
            // itemScope may be null. It is handed to LoadWorkItemsPagedAsync unchanged, and a
            // failed result from that loader is returned as is.
            var items = await LoadWorkItemsPagedAsync(url, itemScope, cancellationToken).ConfigureAwait(false);
            return items;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetWorkItemsByProjectIdAsync({projectId}) - error.");
            return OperationResultList<WorkItem>.Error(ex, nameof(GetWorkItemsByProjectIdAsync));
        }
        finally
        {
            _logger.Info($"GetWorkItemsByProjectIdAsync({projectId}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
}
