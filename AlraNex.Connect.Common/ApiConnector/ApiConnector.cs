// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the base of the Polarion and Jama connectors: item caches of one server root, sync results,
// and the order in which prepared write tasks are sent to the server.
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Globalization;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Sorting;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Common.Settings;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using Nito.AsyncEx;
using NLog;

namespace AlraNex.Connect.Common.ApiConnector
{
    /// <summary>
    /// A connector to one root of an ALM server (ids of type TId, lookup values of type
    /// TLookupValue). Loading fills the item caches and the item tree under RootItem; writing
    /// sends create, update and delete tasks and keeps the EA links of the items current.
    /// </summary>
    public abstract class ApiConnector<TId, TLookupValue> : IApiConnector<TId> where TId : notnull
    {
        protected static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        protected readonly IApiSetting _settings;
        protected readonly IOpenApiAuthenticationProvider _authenticationProvider;
        protected readonly IApiConnector<TId>? _rootApiConnector;
        protected readonly IApiCallLimiter _callLimiter;
        /// <summary>
        /// Wraps the optional progress bar; the write phases open one scope per phase on it, and
        /// PauseExecutionAsync waits on it before each task.
        /// </summary>
        protected readonly ConnectorProgress _connectorProgress;
        protected readonly IMessageWriter? _messageWriter;
        protected readonly string _baseUri;

        /// <summary>
        /// Set by the derived connector; CalculateStatisticsForSortingAsync,
        /// SyncSortAndHierarchyAsync and Dispose use it, so it must be assigned before they run.
        /// </summary>
        protected ISortAndHierarchyServiceBase<TId> _sortAndHierarchyService = null!;
        /// <summary>
        /// The item maps are immutable and replaced whole, so a reader enumerating AllItems keeps a
        /// consistent snapshot while AddToCache adds items; _itemsById and _itemsByKey are changed
        /// together there and in ClearModels.
        /// </summary>
        protected IImmutableDictionary<TId, IItem<TId>> _itemsById = ImmutableDictionary<TId, IItem<TId>>.Empty;
        protected IImmutableDictionary<string, IItem<TId>> _itemsByKey = ImmutableDictionary<string, IItem<TId>>.Empty;
        /// <summary>
        /// ClearModels does not reset the type, user, lookup and relation maps below; they keep
        /// what the derived connector last put in them.
        /// </summary>
        protected IImmutableDictionary<TId, IItemType<TId>> _itemTypesById = ImmutableDictionary<TId, IItemType<TId>>.Empty;
        protected IImmutableDictionary<string, IItemType<TId>> _itemTypesByName = ImmutableDictionary<string, IItemType<TId>>.Empty;
        protected IImmutableDictionary<TId, IUser<TId>> _usersById = ImmutableDictionary<TId, IUser<TId>>.Empty;
        protected IImmutableDictionary<TId, ILookupType<TId, TLookupValue>> _lookupTypesById = ImmutableDictionary<TId, ILookupType<TId, TLookupValue>>.Empty;
        protected IImmutableDictionary<TId, IDictionary<TId, ILookupValue<TId, TLookupValue>>> _lookupTypeOptionsByTypeId = ImmutableDictionary<TId, IDictionary<TId, ILookupValue<TId, TLookupValue>>>.Empty;
        protected IImmutableDictionary<TId, IRelationType<TId>> _relationTypesById = ImmutableDictionary<TId, IRelationType<TId>>.Empty;
        protected IReadOnlyCollection<IItemRelation<TId>> _relations = Array.Empty<IItemRelation<TId>>();

        /// <summary>
        /// A thread-safe queue of every result added; SyncResults hands out a copied array, so
        /// callers never enumerate the live queue.
        /// </summary>
        private readonly ConcurrentQueue<ISyncItemResult> _syncResults = new();
        private readonly ConcurrentDictionary<TId, IDescriptionParser> _descriptionParsers = new();
        /// <summary>
        /// Used as a set of ids: the byte value is always 0, TryAdd makes duplicates no-ops, and
        /// UpdateEALinksAsync removes an id once its link is written.
        /// </summary>
        private readonly ConcurrentDictionary<TId, byte> _itemsWhichNeedEalinkUpdate = new();
        /// <summary>
        /// Connectors of other roots, keyed by root id; the first one added for a root is kept, and
        /// all of them are disposed with this connector.
        /// </summary>
        private readonly ConcurrentDictionary<TId, IApiConnector<TId>> _apiConnectors = new();
        /// <summary>
        /// Null until the derived connector calls SetRootItem during a load, and null again after
        /// ClearModels; RootItem hands it out with the null-forgiving operator.
        /// </summary>
        private IItem<TId>? _rootItem;

        protected ApiConnector(IApiSetting settings, IOpenApiAuthenticationProvider authenticationProvider, IApiConnector<TId>? rootApiConnector,
            IApiCallLimiter callLimiter, IExtendedProgressBarScope? progressBar, IMessageWriter? messageWriter)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _authenticationProvider = authenticationProvider ?? throw new ArgumentNullException(nameof(authenticationProvider));
            _rootApiConnector = rootApiConnector;
            _callLimiter = callLimiter;
            _connectorProgress = new ConnectorProgress(progressBar);
            _messageWriter = messageWriter;
            _baseUri = authenticationProvider.WebUrl;
            // ExternalId is converted to TId with the invariant culture, e.g. "42" becomes 42 for
            // an int id; an empty ExternalId gives default, and text that does not convert makes
            // Convert.ChangeType throw.
            RootId = string.IsNullOrEmpty(settings.ExternalId) ? default! : (TId)Convert.ChangeType(settings.ExternalId, typeof(TId), CultureInfo.InvariantCulture);
        }

        public TId RootId { get; }
        public IApiSetting Settings => _settings;
        public IOpenApiAuthenticationProvider AuthenticationProvider => _authenticationProvider;
        public EALinkGenerator EALinkGenerator { get; } = new();
        public IItem<TId> RootItem => _rootItem!;
        public IEnumerable<IItem<TId>> AllItems => _itemsById.Values;
        public IReadOnlyCollection<ISyncItemResult> SyncResults => _syncResults.ToArray();
        public IEnumerable<TId> ItemsWhichNeedEalinkUpdate => _itemsWhichNeedEalinkUpdate.Keys;

        /// <summary>The EA guid to server id map of the last read (set by the reader).</summary>
        protected IDictionary<string, TId> InternalToExternalIds { get; set; } = new Dictionary<string, TId>();

        #region loading

        /// <summary>
        /// Runs the async load on a Nito AsyncContext, blocking the caller until it completes;
        /// maxConcurrent is not passed on.
        /// </summary>
        public IConnectorProgress LoadAllData(string rootEaGuid, uint readerSteps = 0, int maxConcurrent = 0, CancellationToken cancellationToken = default) =>
            AsyncContext.Run(() => LoadAllDataAsync(rootEaGuid, readerSteps, cancellationToken));

        public async Task<IConnectorProgress> LoadAllDataAsync(string rootEaGuid, uint readerSteps = 0, CancellationToken cancellationToken = default)
        {
            _logger.Info($"LoadAllDataAsync('{RootId}', '{rootEaGuid}') - entering...");
            // Clears first, so items, parsers and pending EA links of a previous load are not
            // mixed into this one.
            ClearModels();
            IConnectorProgress progress = await LoadAndPrepareDataAsync(rootEaGuid, readerSteps, cancellationToken).ConfigureAwait(false);
            _logger.Info($"LoadAllDataAsync('{RootId}') - {_itemsById.Count} item(s) loaded.");
            return progress;
        }

        /// <summary>Connects to the server and reads the root's items into the caches and the item tree.</summary>
        protected abstract Task<IConnectorProgress> LoadAndPrepareDataAsync(string rootEaGuid, uint readerSteps = 0, CancellationToken token = default);

        protected abstract Task<IItem<TId>?> LoadItemByIdAsync(TId id, CancellationToken token, bool throwException = true);

        protected abstract Task<IItem<TId>?> LoadItemByKeyAsync(string key, CancellationToken token);

        /// <summary>Forgets everything read before.</summary>
        public virtual void ClearModels()
        {
            _itemsById = ImmutableDictionary<TId, IItem<TId>>.Empty;
            _itemsByKey = ImmutableDictionary<string, IItem<TId>>.Empty;
            _descriptionParsers.Clear();
            _itemsWhichNeedEalinkUpdate.Clear();
            _rootItem = null;
        }

        protected void SetRootItem(IItem<TId> rootItem) => _rootItem = rootItem;

        protected Task PauseExecutionAsync(CancellationToken cancellationToken) => _connectorProgress.PauseAsync(cancellationToken);

        public bool TryGetItemById(TId id, out IItem<TId>? item) => _itemsById.TryGetValue(id, out item);

        public bool TryGetItemByKey(string key, out IItem<TId>? item) => _itemsByKey.TryGetValue(key, out item);

        /// <summary>
        /// A cache hit returns at once; otherwise the caller blocks on GetItemByIdAsync, and an id
        /// the server does not know comes back as null despite the non-nullable return type.
        /// </summary>
        public virtual IItem<TId> GetItemById(TId id, CancellationToken cancellationToken) =>
            TryGetItemById(id, out IItem<TId>? item) ? item! : AsyncContext.Run(() => GetItemByIdAsync(id, cancellationToken))!;

        public virtual IItem<TId> GetItemByKey(string key, CancellationToken cancellationToken) =>
            TryGetItemByKey(key, out IItem<TId>? item) ? item! : AsyncContext.Run(() => GetItemByKeyAsync(key, cancellationToken))!;

        /// <summary>A cached item, else the item loaded from the server (and cached).</summary>
        public async Task<IItem<TId>?> GetItemByIdAsync(TId id, CancellationToken cancellationToken)
        {
            if (TryGetItemById(id, out IItem<TId>? item))
                return item;
            // Loaded with throwException false, so a missing item gives null here, and only a
            // found item is cached.
            item = await LoadItemByIdAsync(id, cancellationToken, false).ConfigureAwait(false);
            if (item != null)
                AddToCache(item);
            return item;
        }

        public async Task<IItem<TId>?> GetItemByKeyAsync(string key, CancellationToken cancellationToken)
        {
            if (TryGetItemByKey(key, out IItem<TId>? item))
                return item;
            // Only a found item is cached, so a later lookup of a missing key asks the server
            // again.
            item = await LoadItemByKeyAsync(key, cancellationToken).ConfigureAwait(false);
            if (item != null)
                AddToCache(item);
            return item;
        }

        /// <summary>
        /// SetItem replaces an entry with the same id or key. The lock makes reading and
        /// reassigning both fields one step between AddToCache calls, so two concurrent adds cannot
        /// overwrite each other's item.
        /// </summary>
        protected void AddToCache(IItem<TId> item)
        {
            lock (_syncResults)
            {
                _itemsById = _itemsById.SetItem(item.Id, item);
                _itemsByKey = _itemsByKey.SetItem(item.Key, item);
            }
        }

        /// <summary>The connector of another root of the same server, made once per root.</summary>
        protected bool TryGetApiConnector(TId rootId, out IApiConnector<TId>? connector) => _apiConnectors.TryGetValue(rootId, out connector);

        /// <summary>
        /// Returns false when the root already has a connector; the one stored first stays.
        /// </summary>
        protected bool TryAddApiConnector(TId rootId, IApiConnector<TId> connector) => _apiConnectors.TryAdd(rootId, connector);

        #endregion

        #region results, descriptions and EA links

        public void AddSyncResult(ISyncItemResult result)
        {
            _syncResults.Enqueue(result);
            // Errors and failures are logged as warnings; every result other than OK or None also
            // goes to the message writer when there is one, so a failure is both logged and shown.
            if (result.Result is SyncResult.Error or SyncResult.Failure or SyncResult.ItemFailure)
                _logger.Warn(result.ToString());
            if (result.Result is not (SyncResult.OK or SyncResult.None))
                _messageWriter?.WriteOutput(result.ToString());
        }

        public void AddItemWhichNeedsEalinkUpdate(TId id) => _itemsWhichNeedEalinkUpdate.TryAdd(id, 0);

        /// <summary>
        /// Replaces any parser stored earlier for the same id.
        /// </summary>
        public void AddDescriptionParsersByExternalId(TId id, IDescriptionParser parser) => _descriptionParsers[id] = parser;

        public bool TryGetDescriptionParsersByExternalId(TId id, out IDescriptionParser? parser) => _descriptionParsers.TryGetValue(id, out parser);

        #endregion

        #region server information

        public abstract Task<ValidationResult> ValidateCredentialsAsync(CancellationToken token = default);

        public abstract Task<IProject<TId>[]> GetProjectsAsync(CancellationToken token = default);

        /// <summary>
        /// The base has no components and returns an empty array; derived connectors override it
        /// when their server has them.
        /// </summary>
        public virtual Task<IProjectComponent<TId>[]> GetProjectComponentsAsync(TId projectId, CancellationToken token = default) =>
            Task.FromResult(Array.Empty<IProjectComponent<TId>>());

        public abstract Task<IReadOnlyDictionary<string, IItemType<TId>>> GetItemTypesAsync(CancellationToken cancellationToken);

        public abstract Task<IReadOnlyDictionary<TId, HashSet<string>>> GetLookupFieldsWithValuesAsync(CancellationToken cancellationToken);

        public abstract Task<Result<HashSet<string>>> GetAllLinkRolesAsync(CancellationToken token);

        public abstract Task<TId> FindItemExternalIdByGuidAsync(string referenceTargetGuid, CancellationToken token, bool throwException = false);

        #endregion

        #region writing

        /// <summary>
        /// Gives the sort service every task, so it knows the wanted order and parents before
        /// anything is written.
        /// </summary>
        public virtual async Task CalculateStatisticsForSortingAsync(PreparedWriteTasks preparedTasks, IReaderData<TId> readerData, CancellationToken cancellationToken)
        {
            // The service gets the reader data and the root item's key before any task is added to
            // it.
            _sortAndHierarchyService.UpdateReaderData(RootItem.Key, readerData, preparedTasks, true);
            // Create, update and unchanged tasks are given in that order; delete tasks are not
            // given to the sort service.
            foreach (IWriteTask task in preparedTasks.CreateTasks.Concat(preparedTasks.UpdateTasks).Concat(preparedTasks.UnchangedTasks))
                await _sortAndHierarchyService.AddItemAsync(task, cancellationToken).ConfigureAwait(false);
            // Called with false here, while SyncSortAndHierarchyAsync calls it with true; task
            // write states are updated only after this pass.
            await _sortAndHierarchyService.SyncSortOrderAndHierarchyAsync(false, cancellationToken).ConfigureAwait(false);
            _sortAndHierarchyService.UpdateTaskWriteStates();
        }

        /// <summary>
        /// Creates, updates and deletes the items of the prepared tasks (in this order), then
        /// refreshes the EA links of the items that need one.
        /// </summary>
        public virtual async Task SyncWriteTasksAsync(PreparedWriteTasks preparedTasks, IReaderData<TId> readerData, CancellationToken token = default)
        {
            // Creates run first, so their new ids are in both id maps by the time updates and EA
            // links look them up.
            using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Create", preparedTasks.CreateTasks.Count))
            {
                foreach (IWriteTask task in preparedTasks.CreateTasks)
                {
                    await PauseExecutionAsync(token).ConfigureAwait(false);
                    // A returned id equal to default or with empty text counts as nothing created:
                    // then no mapping is stored and no EA link is queued, e.g. 0 for an int id or
                    // "" for a string id.
                    TId id = await ExecuteCreateTaskAsync(task, readerData, token).ConfigureAwait(false);
                    if (!EqualityComparer<TId>.Default.Equals(id, default!) && !string.IsNullOrEmpty(id.ToString()))
                    {
                        // Both directions of the map are set so updates find the server id by EA
                        // guid and UpdateEALinksAsync finds the EA guid by server id.
                        readerData.InternalToExternalIds[task.IntermediateObjectGuid.Id] = id;
                        readerData.ExternalToInternalIds[id] = task.IntermediateObjectGuid.Id;
                        AddItemWhichNeedsEalinkUpdate(id);
                    }
                    scope.IncreaseProgress();
                }
            }

            using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Update", preparedTasks.UpdateTasks.Count))
            {
                foreach (IWriteTask task in preparedTasks.UpdateTasks)
                {
                    await PauseExecutionAsync(token).ConfigureAwait(false);
                    // Only property tasks whose EA guid maps to a server id are sent; any other
                    // task is skipped but still counted in the progress.
                    if (task is IPropertyWriteTask propertyTask && readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out TId? id))
                        await ExecuteUpdateTaskAsync(id, propertyTask, readerData, token).ConfigureAwait(false);
                    scope.IncreaseProgress();
                }
            }

            using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Delete", preparedTasks.DeleteTasks.Count))
            {
                foreach (IWriteTask task in preparedTasks.DeleteTasks)
                {
                    await PauseExecutionAsync(token).ConfigureAwait(false);
                    // Deletes run last, after creates and updates.
                    await ExecuteDeleteTaskAsync(task, readerData, token).ConfigureAwait(false);
                    scope.IncreaseProgress();
                }
            }

            // EA links are written after all three phases, for the new items and any ids added
            // through AddItemWhichNeedsEalinkUpdate.
            await UpdateEALinksAsync(readerData, token).ConfigureAwait(false);
        }

        /// <summary>Writes the EA link to every item that needs one (new items, changed links).</summary>
        protected async Task UpdateEALinksAsync(IReaderData<TId> readerData, CancellationToken token)
        {
            // Copied to an array first, so ids can be removed from the set while the loop runs.
            TId[] ids = ItemsWhichNeedEalinkUpdate.ToArray();
            using ConnectorProgressScope scope = _connectorProgress.CreateScope("EA Links", ids.Length);
            foreach (TId id in ids)
            {
                // An id stays pending when it has no EA guid in the reader data or
                // CreateEALinkAsync returns false, so a later call to this method tries it again.
                if (readerData.ExternalToInternalIds.TryGetValue(id, out string? eaGuid) && await CreateEALinkAsync(id, eaGuid, token).ConfigureAwait(false))
                    _itemsWhichNeedEalinkUpdate.TryRemove(id, out _);
                scope.IncreaseProgress();
            }
        }

        protected abstract Task<TId> ExecuteCreateTaskAsync(IWriteTask task, IReaderData<TId> readerData, CancellationToken token);

        protected abstract Task ExecuteUpdateTaskAsync(TId externalId, IPropertyWriteTask updateTask, IReaderData<TId> readerData, CancellationToken token);

        protected abstract Task ExecuteDeleteTaskAsync(IWriteTask deleteTask, IReaderData<TId> readerData, CancellationToken token);

        /// <summary>Writes the link back to the EA element into the server item; true when written.</summary>
        protected abstract Task<bool> CreateEALinkAsync(TId itemId, string eaGuid, CancellationToken token);

        public abstract Task SyncReferencesAsync(IEnumerable<IWriteTask> tasks, IReaderData<TId> readerData, CancellationToken token);

        /// <summary>Sends the sort order and parents the sort service worked out to the server.</summary>
        public virtual Task SyncSortAndHierarchyAsync(CancellationToken token = default) =>
            _sortAndHierarchyService.SyncSortOrderAndHierarchyAsync(true, token);

        #endregion

        /// <summary>
        /// Disposes the sort service when it is disposable, then every connector in _apiConnectors;
        /// the cached items and results are left as they are.
        /// </summary>
        public virtual void Dispose()
        {
            (_sortAndHierarchyService as IDisposable)?.Dispose();
            foreach (IApiConnector<TId> connector in _apiConnectors.Values)
                connector.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
