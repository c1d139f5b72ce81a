using Flurl;
using Flurl.Http;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Mapping.Contracts;
#endif
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Model.Jama;
using AlraNex.Connect.Jama.Components.OpenApi.Model.TypedPatch;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using MelteBex.Components.Jama.OpenApi.Model;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CreateRelationState = (bool isSuccess, int resultValue, string errorMessage);

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
    public const int PAGESIZE = 50;

    private const string ParentString              = "parent";
    private const string RelationErrorKey          = "relationship violates";
    private const int    WebSuccessStatusCode     = 200; // workaround for an "OK" status for web connectors
    private const int    InvalidOrExistsWebStatusCode       = 409; // workaround for an "Conflict" status for relationships that are invalid or does exist.
    private const int    HttpBadRequestWebStatusCode       = 400; // workaround for a "Bad Request" status for relationships that are rejected.
    private const int    MaxNumberOfRetries        = 2; 
    
    /// <summary>
    ///     Initializes a new instance of the <see cref="JamaApiConnector" /> class.
    /// </summary>
    public JamaApiConnector(JamaApiSetting jamaServerSettings, IJamaAuthenticationProvider authProvider)
        : this(jamaServerSettings, authProvider, null)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="JamaApiConnector" /> class.
    /// </summary>
    public JamaApiConnector(JamaApiSetting jamaServerSettings, IJamaAuthenticationProvider authProvider, IExtendedProgressBarScope progressBar, IMessageWriter? messageWriter = null)
        : this(jamaServerSettings, authProvider, null, progressBar, messageWriter)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="JamaApiConnector" /> class.
    /// </summary>
    private JamaApiConnector(JamaApiSetting jamaServerSettings, IJamaAuthenticationProvider authProvider, IApiConnector<int>? referenceConnector, IExtendedProgressBarScope? progressBar, IMessageWriter? messageWriter)
        : base(jamaServerSettings, authProvider, referenceConnector, progressBar, messageWriter)
    {
    }

    private readonly HashSet<string> _resolveLastParentIdsForGuids = [];
    private          HashSet<string> _relationshipSourceGuids      = [];

#if OTHER_VERSION // left out (README): needs _asyncCollectionMutex, _jamaApiConnector, OutputLinesFormat, Logger.OnInformation; built: ValidateCredentialsAsync in JamaApiConnector.Rest.cs
    /// <inheritdoc />
    public override async Task<ValidationResult> ValidateCredentialsAsync(CancellationToken token = default)
    {
        // This stays null when acquiring the lock fails, so the null check in finally is needed.
        IDisposable mutex = null;

        ValidationResult validationResult;
        try
        {
            // A reader lock is enough because validation only reads the shared state. The lock is
            // released in finally even when validation throws.
            mutex = await _asyncCollectionMutex.ReaderLockAsync(token);
            validationResult = await _jamaApiConnector.ValidateCredentialsAsync(token);
        }
        finally
        {
            mutex?.Dispose();
        }

        if (validationResult.Success)
        {
            _logger?.OnInformation(OutputLinesFormat.MessageFinalize(), "Validation successfull!");
        }
        else
        {
            _logger?.OnInformation(OutputLinesFormat.MessageInputError(), "Validation error!");
        }

        return validationResult;
    }
#endif

#if OTHER_VERSION // left out (README): needs PreparedWriteTasks.WriteTasks, StepProgressBar, CreateOrUpdateItemAsync, DeleteItemAsync, RemoveReferencesInChildren, RemoveReferencesFromParentIfThereAnyDifferent, _relationToRootTypeId; built: ApiConnector.SyncWriteTasksAsync (Connect.Common)
    /// <inheritdoc />
    public override async Task SyncWriteTasksAsync(PreparedWriteTasks preparedTasks, IReaderData<int> readerData, CancellationToken cancellationToken = default)
    {
        // some preparation
        var tasks = preparedTasks.WriteTasks;
        var tasksCount = tasks.Length;
        // The guids of every task in the batch are collected up front. This lets each item tell a
        // parent inside the batch from one outside it.
        var allCurrentGuids = tasks.Select(task => task.IntermediateObjectGuid).ToArray();

        // we download / sync the changed items
        for (var index = 0; index < tasksCount; index++)
        {
            var writeTask = tasks[index];
            var target    = writeTask.Target;
            var targetId  = target.Id;

            StepProgressBar(target.Name);

            // Each task is created or updated first, so that the target id used below refers to
            // the item on the server.
            await CreateOrUpdateItemAsync(writeTask, readerData, cancellationToken);
            targetId = target.Id;

            // Deleted items first lose the relations of their children to the root type and are
            // then deleted. Items that are kept only lose parent relations pointing outside the
            // current batch.
            if (writeTask.IntermediateObjectState == ItemState.Deleted)
            {
                await RemoveReferencesInChildren(targetId, _relationToRootTypeId, cancellationToken);
                await DeleteItemAsync(targetId, cancellationToken);
            }
            else
            {
                await RemoveReferencesFromParentIfThereAnyDifferent(targetId, allCurrentGuids, cancellationToken);
            }
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs IWriteTask.Target; nothing built calls it
    /// <summary>
    /// Every task whose target parent guid is neither a known parent id nor the guid of another
    /// task in the batch gets ownerGuid as its owner. Tasks whose parent is known keep their owner.
    /// </summary>
    private void RemovePreviousParentIds(IEnumerable<IWriteTask> tasks, HashSet<string> alreadySpecifiedIds, string intermediateObjectOwnerGuid)
    {
        var combinedIds = alreadySpecifiedIds.Union(tasks.Select(task => task.IntermediateObjectGuid)).ToHashSet();
        var notDeletedTask = tasks.Where(task => !combinedIds.Contains(task.Target.ParentIntermediateObjectGuid)).ToArray();

        foreach (var writeTask in notDeletedTask)
        {
            writeTask.IntermediateObjectOwnerGuid = (Identifier)intermediateObjectOwnerGuid;
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs JamaBase36Sorter, _jamaApiReader, ProjectId, SyncNodesToTreeLocationEndpointAsync; built: ApiConnector.SyncSortAndHierarchyAsync (Connect.Common)
    /// <inheritdoc />
    public override async Task SyncSortAndHierarchyAsync(CancellationToken token = default)
    {
        var base36Sorter = new JamaBase36Sorter();
        var rootNodes    = await _jamaApiReader.ReadItemsByProjectIdAsync(ProjectId, token);

        // The tree is synced in two passes over the same root nodes. The second pass runs with the
        // extra flag set after the first has finished.
        await SyncNodesToTreeLocationEndpointAsync(base36Sorter, rootNodes, token);
        await SyncNodesToTreeLocationEndpointAsync(base36Sorter, rootNodes, token, true);
    }
#endif

#if OTHER_VERSION // left out (README): needs IReaderData.ParentIds, ProjectIdString; built: SyncReferencesAsync in JamaApiConnector.Rest.cs
    /// <inheritdoc />
    public override async Task SyncReferencesAsync(IEnumerable<IWriteTask> tasks, IReaderData<int> readerData, CancellationToken token)
    {
        // Tasks without a known parent are attached to the project itself.
        RemovePreviousParentIds(tasks, readerData.ParentIds, ProjectIdString);
    }
#endif

#if OTHER_VERSION // left out (README): needs IReaderData.ParentIds, IWriteTask.Target, _relationToRootTypeId; nothing built calls it
    private async Task OnTargetHasDifferentParent(IWriteTask writeTask, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        // we need to move the write task target to the new parent
        var previousParentId = readerData.ParentIds[writeTask.IntermediateObjectGuid];
        var writeTaskTarget  = writeTask.Target;
        var newParentId      = writeTaskTarget.ParentId;

        // removes references to the previous and new parent to ensure that the item is visible in the new parent requirements view.
        _ = await RemoveReferenceAsync(writeTaskTarget.Id, newParentId, _relationToRootTypeId, cancellationToken);
        _ = await RemoveReferenceAsync(writeTaskTarget.Id, previousParentId, _relationToRootTypeId, cancellationToken);
    }
#endif

#if OTHER_VERSION // left out (README): needs GetIdFromString, IReaderData.OutgoingRelations, _caseInsensitiveItemNameCache; nothing built calls it
    private async Task<Models.JamaItem> GetExistingRelationTypeAsync(IReaderData<int> readerData, string targetIdString, CancellationToken token)
    {
        var targetId = GetIdFromString(targetIdString);
        var outgoingRelations = readerData.OutgoingRelations;
        // Null is returned when the target has no outgoing relations, when its id is not in the
        // name cache, or when no item is cached under that name. Otherwise the first cached item
        // is returned.
        var hasOutgoingRelations = outgoingRelations.TryGetValue(targetId, out var relations);

        if (!hasOutgoingRelations || relations is null)
        {
            return null; // No outgoing relations, so no existing relation type
        }

        // The cache is keyed by item name ignoring case. The empty key loads the whole cache.
        var jamaItems = await _caseInsensitiveItemNameCache.GetValueAsync(string.Empty, token);

        if (!jamaItems.TargetNameById.TryGetValue(targetIdString, out string itemKey))
        {
            return null; // Target item not found, unable to retrieve existing relation type
        }

        var hasName = jamaItems.Cache.TryGetValue(itemKey, out var items);

        if (!hasName || items.Length == 0)
        {
            return null; // No items found with the name, unable to retrieve existing relation type
        }
        var rootItem = items[0];
        return rootItem;
    }
#endif

#if OTHER_VERSION // left out (README): needs FindTypeByNameAsync, ProjectId, _jamaApiReader, a JamaRelation(...) constructor; nothing built calls it
    private async Task<bool> IsCorrectRelationTypeAlreadySetAsync(Models.JamaItem rootItem, Models.JamaItem target, string groupName, List<(JamaRelation, string)> errors)
    {
        var groupType = await FindTypeByNameAsync(groupName, CancellationToken.None);

        // An unknown relation type name is recorded in errors and counts as not set.
        if (groupType == null)
        {
            errors.Add((new JamaRelation(new Models.JamaItem(ProjectId, rootItem.Id), new Models.JamaItem(ProjectId, target.Id)), $"Relation type with name '{groupName}' not found in project {ProjectId}."));
            return false;
        }

        var previousRelation = await GetExistingRelationTypeAsync(await _jamaApiReader.GetDataAsync(), rootItem.Id.ToString(), CancellationToken.None);
        return previousRelation is not null && previousRelation.expectedNumberOfRelations == groupType!.Id;
    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, PostObject, ApiCreateRelation, JamaError, HttpBadRequestModel, CreateReferenceAsync, RenderRelation, ConsistencyViolationPattern, Log; nothing built calls it
    protected async Task<CreateRelationState> CreateJamaRelationAsync(JamaRelation relation, string groupName, int relationshipTypeId)
    {
        var relationshipType = new PostObject.Relationship(relation);
        var relationship     = new ApiCreateRelation(relationshipType, relationshipTypeId);

        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/relationships")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        IFlurlResponse response;


        // The local relation list is checked before posting. A relation already known with the
        // same type counts as success, and one with another type is rejected with 409 without any
        // request.
        var (valid, state) = RelationValidationCheck(relation, groupName);

        if (!valid)
        {
            return state;
        }

        try
        {
            response = await request.PostJsonAsync(relationship);
        }
        catch (Exception e)
        {
            // Any transport or HTTP exception gives (false, -1, ""). A status of -1 therefore
            // means no response was evaluated.
            Log.LogCritical(e, $"CreateReferenceAsync('{relation.Source.TargetName}', '{relation.Target.TargetName}', '{groupName}')");
            return new (false, -1, "");
        }

        var statusCode = (int)response.StatusCode;

        switch (statusCode)
        {
            case WebSuccessStatusCode: // 200
                return new (true, WebSuccessStatusCode, string.Empty);
            // A 409 is either a duplicate of an existing relation or a rule rejection. The error
            // body tells the two apart.
            case InvalidOrExistsWebStatusCode: // 409
                // we need to check if the relation already has the expected relation type
                string responseData = await response.GetStringAndDisposeAsync();
                JamaError jamaErrorResponse;
                try
                {
                    jamaErrorResponse = responseData.FromJson<JamaError>();
                }
                catch (Exception ex)
                {
                    Log.LogWarning($"Failed to deserialize JamaError response: {ex.Message} - Response data: {responseData} (Code: {statusCode}). {RenderRelation(relation)}", ex);
                    return new (false, statusCode, $"{response}, {ex}");
                }

                // A duplicate is recognised only when there is exactly one error, its key equals
                // RelationErrorKey ignoring case, and its message contains "already exists".
                if (jamaErrorResponse.errors.Count == 1
                 && jamaErrorResponse.errors[0].error.Equals(JamaApiConnector.RelationErrorKey, StringComparison.InvariantCultureIgnoreCase)
                 && jamaErrorResponse.errors[0].message.Contains("already exists", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A duplicate is still reported as not successful. The message carries the
                    // response body when there is one.
                    return new (false, statusCode, $"Relation already exists (Code: {statusCode}){(string.IsNullOrEmpty(responseData) ? string.Empty : $" - Response data: {responseData}")}");
                }

                Log.LogWarning($"Received invalid or exists JAMA web status code: {jamaErrorResponse.GetGeneralMessage()} (Code: {statusCode}). {RenderRelation(relation)}");
                return new (false, statusCode, $"{responseData} ({nameof(InvalidOrExistsWebStatusCode)})");
            case HttpBadRequestWebStatusCode: // 400
                var data                  = await response.GetStringAndDisposeAsync();
                var consistencyViolation  = ConsistencyViolationPattern.Match(data);

                // A 400 that matches ConsistencyViolationPattern means this relation type is not
                // allowed between the two items. The raw body is returned so the caller can try
                // another type.
                if (consistencyViolation.Success) // sequenceConsistencyViolation workaround
                {
                    Log.LogDebug($"{nameof(CreateReferenceAsync)} - {relation.Source.TargetName} => {relation.Target.TargetName} got relation violation. Relation {groupName} not possible, will try another one now. {RenderRelation(relation)}");
                    return new (false, statusCode, data);
                }
                
                try
                {
                    var httpBadRequestContent = data.FromJson<HttpBadRequestModel>();
                    Log.LogWarning($"Received bad request JAMA web status code: {httpBadRequestContent.GetGeneralMessage()} (Code: {statusCode})");
                    return new (false, statusCode, $"{data} ({data})");
                }
                catch
                {
                    Log.LogWarning($"Received bad request JAMA web status code and got unexpected http bad request model response: {data} (Code: {statusCode}). {RenderRelation(relation)}");
                    return new (false, statusCode, $"{data} ({nameof(HttpBadRequestWebStatusCode)})");
                }
            // Every status other than 200, 409 and 400 is a failure with an empty message.
            default:
                Log.LogWarning($"Received unexpected JAMA web status code: {response.StatusCode} (Code: {statusCode}). {RenderRelation(relation)}");
                return new (false, statusCode, "");
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs CreateReferenceAsync, JamaItemRelation.Item1/Item2/relationshipTypeName; nothing built calls it
    /// <summary>
    /// Validates the relation between two Jama items and the specified relationship type.
    /// </summary>
    /// <param name="relation"></param>
    /// <param name="groupName"></param>
    /// <returns>(true, default) if can continue, (false, state) if check failed</returns>
    protected (bool valid,CreateRelationState) RelationValidationCheck(JamaRelation relation, string groupName)
    {
        var selectedRelations = _relations.OfType<JamaItemRelation>();

        // check if relation already exists
        if (selectedRelations.Any(e => e.Item1?.Id == relation.Source.Id && e.Item2?.Id == relation.Target.Id && e.relationshipTypeName == groupName))
        {
            // The first element false means "do not post". The returned state reports success
            // because the identical relation is already present.
            return (false, new (true, WebSuccessStatusCode, string.Empty));
        }

        // check if relation already exists with another relation type
        if (selectedRelations.Any(e => e.Item1?.Id == relation.Source.Id && e.Item2?.Id == relation.Target.Id))
        {
            return (false, new (false, InvalidOrExistsWebStatusCode, $"{nameof(CreateReferenceAsync)}('{relation.Source.TargetName}', '{relation.Target.TargetName}', '{groupName}') - there is already another relation between '{relation.Source.Id}' and '{relation.Target.Id}' with another relation type than '{groupName}'"));
        }

        // The first element true means the caller continues and posts the relation, so this state
        // is never returned to the caller.
        return (true, new (false, -1, ""));
    }
#endif

#if OTHER_VERSION // left out (README): needs _asyncCollectionMutex, _jamaApiConnector, ReferenceExists, RemoveRelationship, ProjectId, JamaItemRelation.Item1/Item2/relationshipType; built: the relationship delete in SyncReferencesAsync in JamaApiConnector.Rest.cs
    protected async Task<bool> RemoveReferenceAsync(int sourceId, int targetId, int relationshipTypeId, CancellationToken token)
    {
        // The writer lock covers both the lookup in _relations and the removal from it, so no
        // other task sees a relation that was deleted on the server but is still cached.
        var mutex = await _asyncCollectionMutex.WriterLockAsync(token);

        var selectedReferenceTuple = _relations
            .OfType<JamaItemRelation>()
            .FirstOrDefault(e =>
                 e.Item1?.Id != 0 && e.Item1?.Id == sourceId &&
                 e.Item2?.Id != 0 && e.Item2?.Id == targetId &&
                 e.relationshipType == relationshipTypeId);

        try
        {
            switch (ReferenceExists(sourceId, targetId, selectedReferenceTuple, relationshipTypeId, out var relationship))
            {
                case true:
                {
                    var isDeleted = await _jamaApiConnector.DeleteRelationAsync(ProjectId, relationship.Id, token);

                    // The cached relation is dropped only after the server confirms the delete. On
                    // failure the cache and the server stay in agreement.
                    if (isDeleted)
                    {
                        RemoveRelationship(selectedReferenceTuple);
                    }

                    return isDeleted;
                }
                default:
                    return false;
            }
        }
        finally
        {
            // The lock is released in finally, so an exception from the delete call does not leave
            // the collections locked.
            mutex.Dispose();
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Log; built: LoadProjectByIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<ProjectDataWrapper> LoadProjectByIdAsync(int projectId, CancellationToken token)
    {
        var request = ProjectsEndpoint($"/{projectId}")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response     = await request.GetAsync(cancellationToken: token);
        // A null body becomes an empty string, so the log below always has text. Parse failures
        // are logged with the body and then rethrown.
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ProjectDataWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ProjectDataWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadRelationShipTypesAsync in JamaApiConnector.Rest.cs
    protected override async Task<RelationshipTypeDataListWrapper> LoadRelationShipTypesAsync(int projectId, int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/relationship_types")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<RelationshipTypeDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize RelationshipTypeDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadAllUsersAsync in JamaApiConnector.Rest.cs
    protected override async Task<UserDataListWrapper> LoadAllUsersAsync(int projectId, int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/users")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<UserDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize UserDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadAllItemTypesAsync in JamaApiConnector.Rest.cs
    protected override async Task<ItemTypeDataListWrapper> LoadAllItemTypesAsync(int projectId, int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/itemtypes")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ItemTypeDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ItemTypeDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadAllLookupsAsync in JamaApiConnector.Rest.cs
    protected override async Task<PickListDataListWrapper?> LoadAllLookupsAsync(int project, int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/picklists")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<PickListDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize PickListDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadLookupValuesByIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<PickListOptionDataListWrapper?> LoadLookupValuesByIdAsync(int lookupId, int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/picklists")
            .AppendPathSegment($"/{lookupId}")
            .AppendPathSegment($"/options")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<PickListOptionDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize PickListOptionDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadReleasesAsync in JamaApiConnector.Rest.cs
    protected override async Task<ReleaseDataListWrapper> LoadReleasesAsync(int projectId, int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/releases")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ReleaseDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ReleaseDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsConfigurationEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadRelationRuleSetsAsync in JamaApiConnector.Rest.cs
    protected override async Task<ApiListResult<RuleSet>> LoadRelationRuleSetsAsync(int skipIndex, CancellationToken token)
    {
        var request = ProjectsConfigurationEndpoint
            .AppendPathSegment("/relationship_rule_sets")
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ApiListResult<RuleSet>>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ApiListResult<RuleSet> response: {ex.Message} - Response data: {responseBody}");
            throw;
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadItemsByProjectIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<ItemDataListWrapper> LoadItemsByProjectIdAsync(int projectId, int skip, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/items")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response = await request
            .SetQueryParam(Skip, skip)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE)
            .GetAsync(cancellationToken: token);

        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ItemDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ItemDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadItemChildrenBySequenceAsync in JamaApiConnector.Rest.cs
    protected override async Task<ApiListResult<ItemData>> LoadItemChildrenBySequenceAsync(int projectId, string sequence, int skip, CancellationToken token)
    {
        var request = ProjectsEndpoint(ProjectIdString)
            .AppendPathSegment("/items")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response = await request
            .SetQueryParam(Skip, skip)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE)
            .SetQueryParam("parent", sequence)
            .GetAsync(cancellationToken: token);

        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ApiListResult<ItemData>>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ApiListResult<ItemData> response: {ex.Message} - Response data: {responseBody}");
            throw;
        }
    }
#endif

#if OTHER_VERSION // repeat of FindItemExternalIdByGuidAsync in JamaApiConnector.ReadOnlyNode.cs
    /// <inheritdoc />
    public override async Task<int> FindItemExternalIdByGuidAsync(string referenceTargetGuid, CancellationToken token, bool throwException = false)
    {
        var all = await _caseInsensitiveItemNameCache.GetValueAsync(string.Empty, token);

        // With throwException set, an unknown guid throws. Otherwise it gives 0.
        if (throwException && !all.TargetNameById.ContainsKey(referenceTargetGuid))
        {
            throw new KeyNotFoundException($"Target with {referenceTargetGuid} not found.");
        }

        return all.TargetNameById.TryGetValue(referenceTargetGuid, out var id)
            ? GetIdFromString(id)
            : default;
    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadItemsByItemIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<ItemDataListWrapper> LoadItemsByItemIdAsync(int projectId, int itemId, int skip, CancellationToken token)
    {
        var request = ProjectsEndpoint($"/{ProjectIdString}/items/{itemId}/children")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response = await request
            .SetQueryParam(Skip, skip)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE)
            .GetAsync(cancellationToken: token);

        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ItemDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ItemDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Skip, MaxResult, Log; built: LoadProjectsAsync in JamaApiConnector.Rest.cs
    protected override async Task<ProjectDataListWrapper> LoadProjectsAsync(int skipIndex, CancellationToken token)
    {
        var request = ProjectsEndpoint()
            .WithOAuth(await SafeGetBearerTokenStringAsync())
            .SetQueryParam(Skip, skipIndex)
            .SetQueryParam(MaxResult, JamaApiConnector.PAGESIZE);

        var response = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ProjectDataListWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ProjectDataListWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Log; built: LoadJamaItemByIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<ItemDataWrapper> LoadJamaItemByIdAsync(int id, CancellationToken token)
    {
        var request = ProjectsEndpoint($"/items/{id}")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response     = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ItemDataWrapper>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ItemDataWrapper response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Log; built: LoadJamaItemLinksByIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<ApiListResult<LinkData>> LoadJamaItemLinksByIdAsync(int id, CancellationToken token)
    {
        var request = ProjectsEndpoint($"/{ProjectIdString}")
            .AppendPathSegment("/items")
            .AppendPathSegment($"/{id}")
            .AppendPathSegment("/links/")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response     = await request.GetAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<ApiListResult<LinkData>>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize ApiListResult<LinkData> response: {ex.Message} - Response data: {responseBody}");
            throw;
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Link.Post, Log; built: CreateJamaItemLinkByIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<CreatedResponse> CreateJamaItemLinkByIdAsync(int id, string url, string description, CancellationToken token)
    {
        var request = ProjectsEndpoint($"/{ProjectIdString}")
            .AppendPathSegment("/items")
            .AppendPathSegment($"/{id}")
            .AppendPathSegment("/links/")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response     = await request.PostJsonAsync(new Link.Post(description, url), cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<CreatedResponse>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize CreatedResponse response: {ex.Message} - Response data: {responseBody}");
            throw;
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs ProjectsEndpoint, SafeGetBearerTokenStringAsync, Log; built: DeleteJamaItemLinkByIdAsync in JamaApiConnector.Rest.cs
    protected override async Task<AbstractRestResponse?> DeleteJamaItemLinkByIdAsync(int linkId, int itemId, CancellationToken token)
    {
        var request = ProjectsEndpoint($"/{ProjectIdString}")
            .AppendPathSegment("/items")
            .AppendPathSegment($"/{itemId}")
            .AppendPathSegment("/links")
            .AppendPathSegment($"/{linkId}")
            .WithOAuth(await SafeGetBearerTokenStringAsync());

        var response     = await request.DeleteAsync(cancellationToken: token);
        var responseBody = (await response.GetStringAndDisposeAsync()) ?? string.Empty;

        try
        {
            return responseBody.FromJson<AbstractRestResponse>();
        }
        catch (Exception ex)
        {
            Log.LogWarning(ex, $"Failed to deserialize AbstractRestResponse response: {ex.Message} - Response data: {responseBody}");
            throw;
        }

    }
#endif

#if OTHER_VERSION // left out (README): needs _jamaApiConnector, SyncResult.Failed; nothing built calls it
    private async Task<(SyncResult, string)> PushDescriptionAsync(string ownerGuid, string description, int id, int? workItemId, CancellationToken token)
    {
        // here we need to load the jama item to get the description and check if we need to update the item
        var (rv, errors, requestId) = await _jamaApiConnector.PushDescriptionAsync(id, description, token);

        if (!rv)
        {
            // if post was unsuccessful, try update
            (rv, errors, _) = await _jamaApiConnector.UpdateDescriptionAsync(id, description, token);
        }

        // The request id comes from the first call, so the error text refers to the post even when
        // the update also failed.
        return rv
            ? (SyncResult.Success, (string)null)
            : (SyncResult.Failed, $"Error updating description, ref Id: {requestId}, errors: {errors}");
    }
#endif

#if OTHER_VERSION // left out (README): needs PreparedWriteTasks.WriteTasks, GetRelationToRootParentAndLogAsync, ProjectIdString, OutputLinesFormat, Logger.OnDebug; built: ApiConnector.CalculateStatisticsForSortingAsync (Connect.Common)
    /// <inheritdoc />
    public override async Task CalculateStatisticsForSortingAsync(PreparedWriteTasks preparedTasks, IReaderData<int> readerData, CancellationToken token)
    {
        // Deleted tasks are skipped because they get no place in the sorted tree.
        var tasks = preparedTasks.WriteTasks.Where(t => t.IntermediateObjectState != ItemState.Deleted);

        float currentCount = 0;

        foreach (var t in tasks)
        {
            var parent = await GetRelationToRootParentAndLogAsync(t, readerData, token);

            // A parent that is missing or equal to the project id counts as "not found". Only a
            // real item parent is logged as set.
            if (parent.HasValue && parent.Value != ProjectIdString)
            {
                _logger?.OnDebug(OutputLinesFormat.MessageItemSort(), $"Set RelationToRootParent for: {t.Target.Name}. Parent: {parent}. Count: {currentCount}");
            }
            else
            {
                _logger?.OnDebug(OutputLinesFormat.MessageItemSort(), $"RelationToRootParent not found for: {t.Target.Name}. Parent: {parent}. Count: {currentCount}");
            }

            currentCount++;
        }

        _logger?.OnDebug(OutputLinesFormat.MessageInformationSecondary(), "All RelationToRootParents set.");
    }
#endif

#if OTHER_VERSION // left out (README): needs _jamaApiReader, LogSyncFail, SyncResult.Ignored/Failed; nothing built calls it
    protected async Task<SyncResult> UpdateDescriptionAsync(int id, string description, string ownerGuid, IReaderData<int> readerData, Models.JamaItem workItem = null, CancellationToken token = default)
    {
        // Check if we have an ItemUpdate from Jama, write is much more expansive.
        workItem ??= await _jamaApiReader.LoadItemByIdAsync(id, token);

        // No workItem found on the jama server, this is no valid item
        if (workItem == null)
        {
            // We return true, cause if the item is not available it can not have a description ;-)
            return SyncResult.Ignored;
        }

        var (result, error)    = await PushDescriptionAsync(ownerGuid, description, id, workItem.Id, token);

        if (result == SyncResult.Failed)
        {
            LogSyncFail(error);
        }

        return result;
    }
#endif

#if OTHER_VERSION // left out (README): needs _asyncCollectionMutex, _jamaApiConnector, HierarchyGraph, HierarchyNode, GetDataHandler, SyncProjectAsync, SortDelayMilliSeconds, TreeLocationRequest.ToJson/itemIds/sortOrders; built: UpdateSortPositionAsync in JamaApiConnector.Rest.cs
    /// <inheritdoc />
    public override async Task UpdateSortPositionAsync(TreeLocationRequest treeLocationRequest, CancellationToken token)
    {
        // The writer lock keeps readers of the shared collections out while the sort position
        // changes. It is released before SyncProjectAsync reloads the project.
        var mutex   = await _asyncCollectionMutex.WriterLockAsync(token);
        var success = false;

        try
        {
            // The tree location endpoint takes a JSON array, so the single request is wrapped in
            // brackets.
            var data    = $"[{treeLocationRequest.ToJson()}]";
            var payload = new StringContent(data);

            success = await _jamaApiConnector.UpdateTreeLocationAsync(payload, ProjectId, token);
            
            // The server can apply a tree move asynchronously. So the item is read back up to
            // MaxNumberOfRetries times, and the method returns as soon as the call reported
            // success or the stored sort order equals the requested one.
            for (var i = 0; i < JamaApiConnector.MaxNumberOfRetries; i++)
            {
                token.ThrowIfCancellationRequested(); // to stop as early as possible if cancellation was requested
                
                // we load the element and expect the sortOrder to be the same as the requested sortOrder
                // A jama update can be async
                var updatedElement = await GetDataHandler().LoadJamaItemByIdAsync(treeLocationRequest.itemIds[0], token);

                var currentSortOrder = treeLocationRequest.sortOrders[0];
                var loadedSortOrder  = updatedElement.GetSortOrder();

                // stop retrying if the update succeeded or the loaded sort order already matches
                if (success || loadedSortOrder == currentSortOrder) // both retry stop states are OR connected
                {
                    mutex?.Dispose();
                    return;
                }
                
                // Each retry waits one step longer than the one before. With MaxNumberOfRetries =
                // 2 the waits are 1 × SortDelayMilliSeconds, then 2 × SortDelayMilliSeconds.
                await Task.Delay(TimeSpan.FromMilliseconds(JamaApiConnector.SortDelayMilliSeconds * (i + 1)), token); // each retry waits one delay step longer than the previous one
            }
        }
        catch (Exception ex)
        {
            // here we log all exceptions for the update sort position, cause occasionally Jama returns an exception for the update sort position, but the sort position is updated successfully or at later time point
            _logger?.OnDebug(OutputLinesFormat.MessageInformationSecondary(), $"UpdateSortPositionAsync: {ex.Message}");
        }

        try
        {
            // The lock is released before the project reload, which reads the shared collections
            // itself.
            mutex?.Dispose();
            // to evaluate the save outcome we make another request to download the data from Jama. Perhaps an other process created data since the last download
            // For example some manual BPU process or other external process created data in the meantime.
            // We do not reuse the sync data because a child was dragged and dropped outside this transaction
            await SyncProjectAsync(token);

            // and after the "local" data is updated we try to find the child again
            var firstTreeLocationChild = treeLocationRequest.itemIds[0];

            // After the reload, an earlier failure counts as resolved when the item's SortIndex
            // equals the requested order. Nothing is thrown either way.
            if (HierarchyGraph!.IdMap.TryGetValue(firstTreeLocationChild.ToString(), out HierarchyNode? child))
            {
                // and try to handle the current error, if the error is no longer persists it is not an error.
                //check if the sort order is as expected
                var actualSortOrder   = ((HierarchyNode)child!).SortIndex;
                var expectedSortOrder = treeLocationRequest.sortOrders[0];

                if (actualSortOrder == expectedSortOrder)
                {
                    _logger?.OnInformation(OutputLinesFormat.MessageInformationSecondary(), "Sort order is as expected, ignoring previous error");
                }
            }
        }
        finally
        {
            mutex?.Dispose();
        }
    }
#endif

    /// <inheritdoc />
    public override Task<IProject<int>[]> GetProjectsAsync(CancellationToken token)
    {
        return ReadProjectsAsync(token);
    }

#if OTHER_VERSION // left out (README): needs _asyncCollectionMutex, GetBaseElements; the base ApiConnector.GetProjectComponentsAsync (no components) answers instead
    /// <inheritdoc />
    public override async Task<IProjectComponent<int>[]> GetProjectComponentsAsync(int projectId, CancellationToken token = default)
    {
        // we first load all requirements and build the map
        var mutex = await _asyncCollectionMutex.ReaderLockAsync(token);

        var requirements = GetBaseElements(projectId).ToArray();

        mutex?.Dispose();

        return requirements;
    }
#endif

#if OTHER_VERSION // left out (README): needs _caseInsensitiveItemNameCache, _asyncCollectionMutex, GetBaseElements, GetAllItemsAsync, FindTypeName, ItemApi<int> members, _itemDetails, _itemRelationships, _relationShipTypes; nothing built calls it
    /// <inheritdoc />
    public async Task<IProjectComponent<int>[]> GetComponentSetsAsync(int projectId, int componentId, CancellationToken token = default)
    {
        // first lets make / update our cache...
        var unused = await _caseInsensitiveItemNameCache.Cache;

        var mutex = await _asyncCollectionMutex.ReaderLockAsync(token); // for GetBaseElements

        var requirements = GetBaseElements(projectId).ToArray();
        var reqIds       = requirements.Select(x => x.Id).ToHashSet();

        mutex?.Dispose();
        var allItems = await GetAllItemsAsync(projectId, token);

        var ownTypeAlias  = FindTypeName(_traceabilityTypeId, allItems);
        var itemTypeAlias = FindTypeName(_itemTypeId, allItems);

        // The normalized type aliases with a trailing "__" are replaced by commas inside each Set,
        // which turns the alias markers into separators.
        var normalizedOwnTypeAlias  = ownTypeAlias.NormalizeSpecialChars()  + "__";
        var normalizedItemTypeAlias = itemTypeAlias.NormalizeSpecialChars() + "__";

        var setsToSkip = new[]
        {
            "ProjectSetup"
        }.Select(x => x.NormalizeSpecialChars()).ToArray();

        // Known requirements are always kept. Other components are dropped when their Set contains
        // a skipped set name or "Showcase".
        requirements = requirements.Where(x => reqIds.Contains(x.Id) || (!setsToSkip.Any(setToSkip => x.Set.Contains(setToSkip)) && !x.Set.Contains("Showcase")))
            .Select(x =>
            {
                x.Set = x.Set.Replace(normalizedOwnTypeAlias, ",")
                    .Replace(normalizedItemTypeAlias, ",");

                return x;
            })
            .ToArray();

        var componentIds = requirements.Select(x => x.Id).ToHashSet();

        var ownerRelationshipTypeIds = _relationShipTypes.Where(x => x.Value.bidirectional || true).Select(x => x.Key).ToHashSet();

        // Skip bidirectional relationships rules.
        var skippableRelationships = _itemRelationships
            .Where(x => ownerRelationshipTypeIds.Contains(x.relationshipType))
            .Where(x => !JamaApiConnector.ParentString.Equals(_relationShipTypes[x.relationshipType].name, StringComparison.InvariantCultureIgnoreCase))
            .Select(x => x.Item1.Id)
            .ToHashSet();

        foreach (var skippedId in skippableRelationships)
        {
            // Only use one directional relationship
            componentIds.Remove(skippedId);
        }

        var ownReqIds   = reqIds.ToHashSet();
        var relationMap = _itemRelationships.ToLookup(x => x.Item1.Id, x => x.Item2.Id);

        // Only sources still in componentIds that point to at least one own requirement become
        // components.
        bool Filter(IGrouping<int, int> x) => componentIds.Contains(x.Key) && x.Any(to => ownReqIds.Contains(to));

        var filteredRelationMap = relationMap.Where(Filter).ToDictionary(x => x.Key, x => x.ToArray());

        IProjectComponent<int> Selector(KeyValuePair<int, int[]> x) => new ItemApi<int>
        {
            Id   = x.Key,
            Guid = _itemDetails[x.Key].guid,
            OwnedObjectIdentifiers = x.Value.Select(x => x.ToString("D")).ToArray(),
            Set                    = _itemDetails[x.Key].name,
            Type                   = _itemDetails[x.Key].type
        };

        var result = filteredRelationMap.Select(Selector).ToArray();

        return result;
    }
#endif

#if OTHER_VERSION // left out (README): needs _asyncCollectionMutex, _jamaApiConnector; built: GetLookupFieldsWithValuesAsync in JamaApiConnector.Rest.cs
    /// <inheritdoc />
    public override async Task<IReadOnlyDictionary<int, HashSet<string>>> GetLookupFieldsWithValuesAsync(CancellationToken cancellationToken)
    {
        var mutex = await _asyncCollectionMutex.ReaderLockAsync(cancellationToken);
        try
        {
            var rv    = await _jamaApiConnector.GetLookupFieldsWithValuesAsync(cancellationToken);
            return rv;
        }
        finally
        {
            mutex?.Dispose();
        }
    }
#endif

    [SuppressMessage("Maintainability", "CS8625", Justification = "We do not want to touch the ItemType signature.")]
    protected Task<IItemType<int>> CreateItemTypeAsync(int projectId, int itemTypeId, CancellationToken token)
    {
        return Task.FromResult<IItemType<int>>(new JamaItemType(projectId)
        {
            Id = itemTypeId
        });
    }

#if OTHER_VERSION // left out (README): needs AbstractJamaApiConnector, JamaReadOnlyApiConnector, OpenApiClient, JamaItemReference, JamaApiSetting.From, GetExternalProjectId, GuidNotFoundString, _jamaApiConnector, _asyncCollectionMutex, a base GetApiConnectorAsync; nothing built calls it
    protected override async Task<IApiConnector<int>> GetApiConnectorAsync(int projectId, CancellationToken token)
    {
        var connectorSettings = JamaApiSetting.From(_jamaApiConnector.JamaServerSettings, projectId);
        var mutex             = await _asyncCollectionMutex.ReaderLockAsync(token);

        try
        {
            // A missing item id in the API settings is raised as ArgumentNullException. The lock is
            // released in finally on that path.
            var itemId = _jamaApiConnector.TryGetItemIdFromApiSettings(out var value)
                ? value
                : throw new ArgumentNullException($"{GuidNotFoundString} for project {projectId} in the current Api settings.");

            var projectReference = await GetExternalProjectId(token);
            mutex?.Dispose();

            var xReferenceItem = new JamaItemReference(connectorSettings, projectReference)
            {
                Guid         = projectId.ToString(),
                ExternalId   = itemId,
                ProjectGuid  = connectorSettings.ProjectId,
                ExternalType = 0
            };

            // The returned connector is read-only and gets no authentication provider. It is bound to
            // the project through its Reference.
            AbstractJamaApiConnector abstractJamaApiConnector = new JamaReadOnlyApiConnector(_jamaApiConnector.JamaServerSettings, null, new OpenApiClient())
            {
                Reference = xReferenceItem
            };

            return abstractJamaApiConnector;
        }
        finally
        {
            mutex?.Dispose();
        }
    }
#endif
}
