using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Channels;
using Flurl.Http;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient
{
    /// <summary>
    /// Loads the project's work item types and, in parallel, the field definitions that feed an
    /// enum option loader over a bounded channel. Returns the types keyed by id and the loader's
    /// options by name; on failure the dictionary part is null.
    /// </summary>
    public async Task<(OperationResultList<RestWorkItemType> WorkItemTypes, IReadOnlyDictionary<string, EnumOption[]> EnumOptions)>
        GetProjectWorkitemTypesAndEnumsAsync(string projectId, IConnectorProgress? connectorProgress, CancellationToken cancellationToken=default)
    {
        _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);

        connectorProgress ??= new ConnectorProgress(null);
        // The scope is sized for 6 steps, but only the project lookup advances it here.
        using var globalScope = connectorProgress.CreateScope("Types and Enums", 6);
        var sw = Stopwatch.StartNew();
        // Set once the type configuration has loaded; the field listing waits on it so it starts
        // only after the types exist.
        var typesLoadedEvent = new Nito.AsyncEx.AsyncManualResetEvent();
        try
        {
            // The project is checked first so a missing or unreachable project ends the call
            // before any parallel work starts.
            var projectResult = await GetProjectByIdAsync(projectId).ConfigureAwait(false);
            if (!projectResult.IsSuccess)
            {
                return (OperationResultList<RestWorkItemType>.Error(projectResult, nameof(GetProjectWorkitemTypesAndEnumsAsync)), null!);
            }
            globalScope.IncreaseProgress(1);

            var typeDictionary = new Dictionary<string, RestWorkItemType>();
            // Capacity 4 with Wait mode makes producers pause while the enum loader is busy, so
            // field definitions never pile up in memory.
            var boundedChannel = Channel.CreateBounded<(string TypeId, RestWorkItemTypeField Field)>(new BoundedChannelOptions(4) { FullMode = BoundedChannelFullMode.Wait });
            var enumOptionLoader = new RestEnumOptionLoader(this, projectId, boundedChannel.Reader);
            // The consumer starts before any producer writes, otherwise the first four writes
            // would fill the channel and block.
            var loadingEnumTask = Task.Run(enumOptionLoader.LoadProjectEnumOptionsAsync);


            // Each producer returns silently on a failed load, so a missing field group only
            // leaves its entries out of the enum result.
            var task1 = Task.Run(async () =>
            {
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_CUSTOMFIELD, ["projects", projectId, "fields", "workitems", "~"]).ConfigureAwait(false);
                var result = await LoadCustomFieldsAsync(flurlRequest, cancellationToken).ConfigureAwait(false);
                if (!result.IsSuccess)
                {
                    return;
                }
                var item = result.Item;
                await boundedChannel.Writer.WriteAsync(("Global", new RestWorkItemTypeField(item.Attributes.Label, item.Attributes.Description, item.Attributes.Dataformat.GetRestWorkItemTypeFieldDataFormat(),
                    item.Attributes.Dataformat.PlainText, item.Attributes.Dataformat.Multiline, item.Attributes.Dataformat.Subject, null)), cancellationToken).ConfigureAwait(false);
            }, cancellationToken);

            // This task is not awaited; if it fails the event is never set, and the field listing
            // task waits on it indefinitely.
            _ = Task.Run(async () =>
            {
                var result = await GetWorkitemTypeFieldsConfigurationAsync(projectId);
                if (!result.IsSuccess)
                {
                    return;
                }
                // Replaces the empty dictionary; if this task never gets here, an empty type list
                // is returned.
                typeDictionary = result.Items.ToDictionary(t => t.Id, t => t);
                typesLoadedEvent.Set();
            });
            var task3 = Task.Run(async () =>
            {
                await typesLoadedEvent.WaitAsync().ConfigureAwait(false);
                // Eight identical requests run concurrently, each writing every field it finds, so
                // the consumer can receive the same field up to eight times.
                var tasks = Enumerable.Range(0, 8).Select(async _ =>
                {
                    var flurlRequest = await GetFlurlRequestAsync(cancellationToken, ["data", "attributes.datetime", "visible_in", "URL"], ["fields"]).ConfigureAwait(false);
                    var fieldResult = await this.LoadListPagedAsync<RestCustomFieldType>(flurlRequest, cancellationToken).ConfigureAwait(false);
                    if (!fieldResult.IsSuccess)
                    {
                        return;
                    }
                    foreach (var fieldItem in fieldResult.Items)
                    {
                        if (fieldItem.Id.StartsWith(Constants.CUSTOMFIELD_KEY_WORKITEM))
                        {
                            await boundedChannel.Writer.WriteAsync(
                                (Constants.CUSTOMFIELD_KEY_WORKITEM,
                                new RestWorkItemTypeField(fieldItem.Attributes.Name, fieldItem.Attributes.Description, RestWorkItemTypeFieldDataFormat.None,
                                false, false, false, null)), cancellationToken).ConfigureAwait(false);
                        }
                        // Fields with no linked work item types are only written under the work
                        // item key, if they match it, and are skipped otherwise.
                        if (fieldItem.Relationships?.WorkItemTypes?.Data == null)
                        {
                            continue;
                        }
                        foreach (var data in (fieldItem.Relationships?.WorkItemTypes?.Data).EmptyIfNull())
                        {
                            if (data.Id == null)
                            {
                                continue;
                            }
                            // Each linked type gets its own entry, keyed by project and type id.
                            var workitemFieldKey = KeyUtility.CreateKey(projectId, data.Id);
                            await boundedChannel.Writer.WriteAsync(
                               (workitemFieldKey,
                               new RestWorkItemTypeField(fieldItem.Attributes.Name, fieldItem.Attributes.Description, RestWorkItemTypeFieldDataFormat.None,
                               false, false, false, null)), cancellationToken).ConfigureAwait(false);
                        }
                    }
                }).ToArray();
                await Task.WhenAll(tasks).ConfigureAwait(false);
            }, cancellationToken);
            var task4 = Task.Run(async () =>
            {
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_HEADINGFIELD, ["projects", projectId, "fields", "headings"]).ConfigureAwait(false);
                var result = await LoadCustomFieldsAsync(flurlRequest, cancellationToken).ConfigureAwait(false);
                if (!result.IsSuccess)
                {
                    return;
                }
                var item = result.Item;
                await boundedChannel.Writer.WriteAsync((Constants.CUSTOMFIELD_KEY_WORKITEM_HEADING,
                    new RestWorkItemTypeField(item.Attributes.Label, item.Attributes.Description,
                    item.Attributes.Dataformat.GetRestWorkItemTypeFieldDataFormat(), false, false, false, null)), cancellationToken).ConfigureAwait(false);
            }, cancellationToken);
            var task5 = Task.Run(async () =>
            {
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_LINKEDWORKITEMFIELD, ["projects", projectId, "fields", "linkedworkitems"]).ConfigureAwait(false);
                var result = await LoadCustomFieldsAsync(flurlRequest, cancellationToken).ConfigureAwait(false);
                if (!result.IsSuccess)
                {
                    return;
                }
                var item = result.Item;
                await boundedChannel.Writer.WriteAsync((Constants.CUSTOMFIELD_KEY_WORKITEM_LINKEDFIELD,
                    new RestWorkItemTypeField(item.Attributes.Label, item.Attributes.Description,
                    item.Attributes.Dataformat.GetRestWorkItemTypeFieldDataFormat(), false, false, false, null)), cancellationToken).ConfigureAwait(false);
            }, cancellationToken);
            // The channel may be completed only after every producer that writes to it has
            // finished; the type loader is not among these.
            await Task.WhenAll(task1, task3, task4, task5).ConfigureAwait(false);
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - custom fields loaded. ({sw.Elapsed.TotalSeconds:0.0} s)");
            // Completing the writer lets the enum loader's reader drain and finish, so the await
            // below can return.
            boundedChannel.Writer.Complete();
            await loadingEnumTask.ConfigureAwait(false);
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - enum data loaded and fields updated. ({sw.Elapsed.TotalSeconds:0.0} s)");

            return (OperationResultList<RestWorkItemType>.Success(typeDictionary.Values.ToArray()), enumOptionLoader.AllEnumOptionsByName);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetProjectWorkitemTypesAsync({projectId}) - error.");
            return (OperationResultList<RestWorkItemType>.Error(ex, nameof(GetProjectWorkitemTypesAndEnumsAsync)), null!);
        }
        finally
        {
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Loads a single custom field definition and wraps a failed load in an error result tagged
    /// with this method's name.
    /// </summary>
    private async Task<OperationResultItem<CustomFieldDefinition>> LoadCustomFieldsAsync(IFlurlRequest request, CancellationToken cancellationToken)
    {
        _logger.Info($"LoadCustomFieldsAsync({request.Url.Path}) - entering...");
        ArgumentNullException.ThrowIfNull(request);
        var sw = Stopwatch.StartNew();
        try
        {
            var result = await this.LoadItemAsync<CustomFieldDefinition>(request, cancellationToken).ConfigureAwait(false);
            return result.IsSuccess
                ? result
                : OperationResultItem<CustomFieldDefinition>.Error(result, nameof(LoadCustomFieldsAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"LoadCustomFieldsAsync({request.Url.Path}) - error.");
            return OperationResultItem<CustomFieldDefinition>.Error(ex, nameof(LoadCustomFieldsAsync));
        }
        finally
        {
            _logger.Info($"LoadCustomFieldsAsync({request.Url.Path}) - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
}
