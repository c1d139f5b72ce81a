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
#if OTHER_VERSION // first version: needs RestEnumOptionLoader.LoadProjectEnumOptionsAsync, GetWorkitemTypeFieldsConfigurationAsync, RestCustomFieldType, Constants.CUSTOMFIELD_KEY_*, RestFieldSelector.FIELDS_CUSTOMFIELD/_HEADINGFIELD/_LINKEDWORKITEMFIELD, a 7-argument RestWorkItemTypeField; built: the version below with the loaders of PolarionRestClient.TypeAndFieldLoaders.cs/.ProjectTypeFieldLoader.cs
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
            _ = loadingEnumTask.ContinueWith(t => boundedChannel.Writer.TryComplete(t.Exception), TaskContinuationOptions.OnlyOnFaulted);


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

            // The event is set however this task ends, so the field listing task does not wait
            // on it indefinitely.
            var task2 = Task.Run(async () =>
            {
                try
                {
                    var result = await GetWorkitemTypeFieldsConfigurationAsync(projectId);
                    if (!result.IsSuccess)
                    {
                        return;
                    }
                    // Replaces the empty dictionary; if this task never gets here, an empty type list
                    // is returned.
                    typeDictionary = result.Items.ToDictionary(t => t.Id, t => t);
                }
                finally
                {
                    typesLoadedEvent.Set();
                }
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
            // finished; the type loader is awaited with them so its errors are reported.
            await Task.WhenAll(task1, task2, task3, task4, task5).ConfigureAwait(false);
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
#else
    // State of one GetProjectWorkitemTypesAndEnumsAsync run, shared by its loaders in
    // PolarionRestClient.TypeAndFieldLoaders.cs and .ProjectTypeFieldLoader.cs; _typesLock lets one run use it at a time.
    private readonly Nito.AsyncEx.AsyncLock _typesLock = new();
    private IConnectorProgress connectorProgress;
    private string projectId;
    private CancellationToken cancellationToken;
    private Dictionary<string, RestWorkItemType> typeDictionary;
    private Nito.AsyncEx.AsyncManualResetEvent typesLoadedEvent;
    private Channel<(string, RestWorkItemTypeField)> boundedChannel;
    private ConnectorProgressScope globalScope;
    private Stopwatch sw;

    /// <summary>
    /// Loads the project's work item types and, in parallel, their fields of every definition
    /// level; enum fields go over a bounded channel to the enum option loader, which fills their
    /// options. Returns the types and the options by enum name; on failure the dictionary part is
    /// null.
    /// </summary>
    public async Task<(OperationResultList<RestWorkItemType>, IReadOnlyDictionary<string, EnumOption[]>)>
        GetProjectWorkitemTypesAndEnumsAsync(string projectId, IConnectorProgress? connectorProgress, CancellationToken cancellationToken=default)
    {
        _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);

        using var runLock = await _typesLock.LockAsync(cancellationToken).ConfigureAwait(false);
        this.connectorProgress = connectorProgress ?? new ConnectorProgress(null);
        this.projectId = projectId;
        this.cancellationToken = cancellationToken;
        // One step for the project lookup and one for each of the five loaders.
        using var scope = this.connectorProgress.CreateScope("Types and Enums", 6);
        globalScope = scope;
        sw = Stopwatch.StartNew();
        typesLoadedEvent = new Nito.AsyncEx.AsyncManualResetEvent();
        typeDictionary = new Dictionary<string, RestWorkItemType>();
        // Capacity 4 with Wait mode makes producers pause while the enum loader is busy.
        boundedChannel = Channel.CreateBounded<(string, RestWorkItemTypeField)>(new BoundedChannelOptions(4) { FullMode = BoundedChannelFullMode.Wait });
        try
        {
            // The project is checked first so a missing or unreachable project ends the call
            // before any parallel work starts.
            var projectResult = await GetProjectByIdAsync(projectId, cancellationToken).ConfigureAwait(false);
            if (!projectResult.IsSuccess)
            {
                return (OperationResultList<RestWorkItemType>.Error(projectResult, nameof(GetProjectWorkitemTypesAndEnumsAsync)), null!);
            }
            globalScope.IncreaseProgress(1);

            // All enumerations are loaded before the first enum field is read from the channel.
            var enumOptionLoader = new RestEnumOptionLoader(this, projectId, boundedChannel.Reader);
            var loadingEnumTask = Task.Run(async () =>
            {
                await enumOptionLoader.LoadEnumsAsync(cancellationToken).ConfigureAwait(false);
                await enumOptionLoader.FillEnumOptionsAsync(cancellationToken).ConfigureAwait(false);
            }, cancellationToken);
            var writer = boundedChannel.Writer;
            _ = loadingEnumTask.ContinueWith(t => writer.TryComplete(t.Exception), TaskContinuationOptions.OnlyOnFaulted);

            await Task.WhenAll(LoadTypesAndFieldsAsync(), LoadGlobalFieldsAsync(), LoadGlobalTypeFieldsAsync(),
                LoadProjectFieldsAsync(), LoadWorkItemTypeFieldsAsync()).ConfigureAwait(false);
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - custom fields loaded. ({sw.Elapsed.TotalSeconds:0.0} s)");
            // Completing the writer lets the enum loader's reader drain and finish.
            boundedChannel.Writer.TryComplete();
            await loadingEnumTask.ConfigureAwait(false);
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - enum data loaded and fields updated. ({sw.Elapsed.TotalSeconds:0.0} s)");

            return (OperationResultList<RestWorkItemType>.Success(typeDictionary.Values.ToArray(), nameof(GetProjectWorkitemTypesAndEnumsAsync)), enumOptionLoader.AllEnumOptionsByName);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetProjectWorkitemTypesAsync({projectId}) - error.");
            return (OperationResultList<RestWorkItemType>.Error(ex, nameof(GetProjectWorkitemTypesAndEnumsAsync)), null!);
        }
        finally
        {
            boundedChannel.Writer.TryComplete();
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
#endif

    /// <summary>
    /// Adds the global fields of one work item type (GlobalType level) to it; a failed load only
    /// leaves them out.
    /// </summary>
    private async ValueTask LoadGlobalFieldsOfTypeAsync(RestWorkItemType type, CancellationToken ct)
    {
        var request = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_CUSTOMFIELDS_ALL, "customfields", "workitems", type.Id).ConfigureAwait(false);
        var result = await LoadCustomFieldsAsync(request, cancellationToken).ConfigureAwait(false);
        if (!result.IsSuccess)
        {
            return;
        }
        foreach (var customField in result.Item!.Attributes.Fields)
        {
            var field = type.AddField(customField, MetadataDefinitionLevel.GlobalType);
            if (field.IsEnum)
            {
                await boundedChannel.Writer.WriteAsync((type.Id, field), cancellationToken).ConfigureAwait(false);
            }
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
