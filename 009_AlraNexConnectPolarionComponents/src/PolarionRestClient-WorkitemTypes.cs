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
    // State of one GetProjectWorkitemTypesAndEnumsAsync run, shared by its loaders in
    // PolarionRestClient.6.cs and .7.cs; _typesLock lets one run use it at a time.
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

            await Task.WhenAll(LoadTypesAndFieldsAsync(), LoadGlobalFieldsAsync(), LoadGlobalTypeFieldsAsync(),
                LoadProjectFieldsAsync(), LoadWorkItemTypeFieldsAsync()).ConfigureAwait(false);
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - custom fields loaded. ({sw.Elapsed.TotalSeconds:0.0} s)");
            // Completing the writer lets the enum loader's reader drain and finish.
            boundedChannel.Writer.Complete();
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
