/*
 * Builds the work item type metadata for one project from four loaders that share typeDictionary,
 * typesLoadedEvent, the progress scopes and a stopwatch used in the log lines.
 * LoadTypesAndFieldsAsync reads the work item type enumeration into typeDictionary and then sets
 * typesLoadedEvent. The three field loaders start their custom field requests without waiting, but
 * block on that event before touching the dictionary. They then add the fields they received to
 * every type, tagged with a global or project definition level. Project fields that turn out to be
 * enums are also queued on boundedChannel as (projectId, field) pairs. When a loader finishes
 * successfully, it pauses the shared globalScope and adds one unit of progress.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi
{
    using CommunityToolkit.HighPerformance;
    using Contract;
    using Flurl;
    using Flurl.Http;
    using AlraNex.Connect.Common.ApiConnector;
    using AlraNex.Connect.Common.Authentication;
    using AlraNex.Connect.Common.Connector.Contract;
    using AlraNex.Connect.Common.Net;
    using AlraNex.Connect.Polarion.Components.RestApi.Model;
    using Microsoft.Extensions.Caching.Memory;
    using Nito.AsyncEx;
    using System.Collections.Concurrent;
    using System.Collections.Immutable;
    using System.Threading.Channels;

    public partial class PolarionRestClient : IPolarionRestClient
    {
        private async Task LoadTypesAndFieldsAsync()
        {
            try
            {
                using (ConnectorProgressScope typesScope = this.connectorProgress.CreateScope("Workitem Types"))
                {
                    OperationResultList<EnumOption> restTypes = await this.GetEnumerationOptionsAsync(this.projectId, RestApiConstants.ENUM_WORKITEM_TYPE, this.cancellationToken).ConfigureAwait(false);
                    // Failing here throws rather than returning, because no field loader can
                    // attach fields without any types.
                    if (!restTypes.IsSuccess)
                    {
                        _logger.Error($"GetProjectWorkitemTypesAsync({projectId}) - error loading project types: {restTypes.ErrorMessage}");
                        throw new ApiConnectorException($"Error loading types of project `{projectId}`: {restTypes.ErrorMessage}");
                    }

                    // Each enumeration option becomes one type, keyed by its Id.
                    foreach (EnumOption restType in restTypes.Items)
                    {
                        RestWorkItemType workItemType = new RestWorkItemType(restType);
                        this.typeDictionary.Add(workItemType.Id, workItemType);
                    }
                }

                // Progress is counted only after the inner scope is disposed and the pause
                // completes; an exception above skips both.
                await globalScope.PauseAsync(this.cancellationToken);
                globalScope.IncreaseProgress(1);
            }
            finally
            {
                // The event is set in finally so the waiting field loaders resume even if type
                // loading threw. They then see whatever types were added before the failure,
                // possibly none.
                typesLoadedEvent.Set();
                _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - loadAllTypesTask done . ({this.sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        private async Task LoadGlobalFieldsAsync()
        {
            try
            {
                using (ConnectorProgressScope globalFieldsScope = this.connectorProgress.CreateScope("Global fields"))
                {
                    // Requests the custom field definitions that are not scoped to a project,
                    // selecting all custom field attributes.
                    IFlurlRequest getGlobalCustomFieldsRequest = await this.GetFlurlRequestAsync(this.cancellationToken, RestFieldSelector.FIELDS_CUSTOMFIELDS_ALL, "customfields", "workitems", "~").ConfigureAwait(false);
                    OperationResultItem<CustomFieldDefinition> globalFieldsResult = await this.LoadCustomFieldsAsync(getGlobalCustomFieldsRequest, this.cancellationToken).ConfigureAwait(false);
                    // On failure this logs and returns, so types keep no global fields and no
                    // progress is added; the finally block still logs completion.
                    if (!globalFieldsResult.IsSuccess)
                    {
                        _logger.Error($"GetProjectWorkitemTypesAsync({projectId}) - error loading global custom fields per type: {globalFieldsResult.ErrorMessage}");
                        return;
                    }

                    // The request above overlaps with type loading; only the step that attaches
                    // fields waits for the type dictionary.
                    await typesLoadedEvent.WaitAsync().ConfigureAwait(false);
                    // One type is handled per parallel iteration and receives every global field
                    // in order. Concurrent AddField calls therefore target different types.
                    await Parallel.ForEachAsync(this.typeDictionary.Values, async (type, cancellationToken) =>
                    {
                        foreach (CustomField customField in globalFieldsResult.Item.Attributes.Fields)
                        {
                            type.AddField(customField, MetadataDefinitionLevel.Global);
                        }
                    });
                }

                await globalScope.PauseAsync(this.cancellationToken);
                globalScope.IncreaseProgress(1);
            }
            finally
            {
                _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - globalFieldTask done . ({this.sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        private async Task LoadGlobalTypeFieldsAsync()
        {
            try
            {
                // Waits first because the per-type loads enumerate typeDictionary.
                await typesLoadedEvent.WaitAsync().ConfigureAwait(false);
                using (ConnectorProgressScope globalTypeFieldsScope = this.connectorProgress.CreateScope("Global type fields"))
                {
                    // The method group is the loop body, so LoadGlobalFieldsOfTypeAsync receives
                    // each type together with the loop's cancellation token.
                    await Parallel.ForEachAsync(this.typeDictionary.Values, this.LoadGlobalFieldsOfTypeAsync);
                }

                await globalScope.PauseAsync(this.cancellationToken);
                globalScope.IncreaseProgress(1);
            }
            finally
            {
                _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - globalTypeFieldTask done . ({this.sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        private async Task LoadProjectFieldsAsync()
        {
            try
            {
                using (ConnectorProgressScope projectFieldsScope = this.connectorProgress.CreateScope("Project fields"))
                {
                    IFlurlRequest getProjectCustomFieldsRequest = await this.GetFlurlRequestAsync(this.cancellationToken, RestFieldSelector.FIELDS_CUSTOMFIELDS_ALL, "projects", this.projectId, "customfields", "workitems", "~").ConfigureAwait(false);
                    OperationResultItem<CustomFieldDefinition> projectFieldsResult = await this.LoadCustomFieldsAsync(getProjectCustomFieldsRequest, this.cancellationToken).ConfigureAwait(false);
                    // NotFound is treated as having no project-specific fields, and the loader
                    // continues; any other failure logs and returns without progress.
                    if (!projectFieldsResult.IsSuccess && projectFieldsResult.State != OperationResultState.NotFound)
                    {
                        _logger.Error($"GetProjectWorkitemTypesAsync({projectId}) - error loading project specific custom fields: {projectFieldsResult.ErrorMessage}");
                        return;
                    }

                    // Waiting after the request lets the fetch overlap type loading; the NotFound
                    // path also reaches here, so its progress is still counted.
                    await this.typesLoadedEvent.WaitAsync().ConfigureAwait(false);
                    if (projectFieldsResult.IsSuccess)
                    {
                        CustomField[] fields = projectFieldsResult.Item.Attributes.Fields;

                        // The outer loop runs over fields and the inner one over types. For
                        // example, 3 fields and 4 types give 12 AddField calls, each at Project
                        // level.
                        for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
                        {
                            CustomField customField = fields[fieldIndex];
                            foreach (RestWorkItemType type in typeDictionary.Values)
                            {
                                RestWorkItemTypeField addedField = type.AddField(customField, MetadataDefinitionLevel.Project);
                                // Only enum fields are queued, presumably for a consumer that
                                // loads their options.
                                if (addedField.IsEnum)
                                {
                                    // On a bounded channel the write may wait while the channel is
                                    // full, stalling this loop until a reader drains it.
                                    await this.boundedChannel.Writer.WriteAsync((this.projectId, addedField));
                                }
                            }
                        }
                    }
                }

                // Reached only on success or NotFound, matching the other loaders' single progress
                // unit each.
                await globalScope.PauseAsync(this.cancellationToken);
                globalScope.IncreaseProgress(1);
            }
            finally
            {
                _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - projectFieldTask done . ({this.sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }
    }
}
