// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// keeps the wanted order and parents of the written items, so a connector can apply them on the
// server after the items are written.
using System.Globalization;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Connector.Contract;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using Nito.AsyncEx;
using NLog;

namespace AlraNex.Connect.Common.ApiConnector.Sorting
{
    /// <summary>How sibling items are ordered: by their ordinal position (then name), or by name only.</summary>
    public class SortOptions
    {
        /// <summary>
        /// When true, siblings are ordered by Position, with Position 0 placed last and ties broken
        /// by Name; when false, they are ordered by Name only, using the current culture's string
        /// comparison.
        /// </summary>
        public bool SortByPosition { get; set; } = true;
    }

    public interface ISortAndHierarchyServiceBase<T>
    {
        void UpdateReaderData(string externalRootId, IReaderData<T> readerData, PreparedWriteTasks tasks, bool resetItems);
        Task AddItemAsync(IWriteTask task, CancellationToken token);
        void UpdateItem(IWriteTask task, string currentParentKey, string newParentKey, CancellationToken token);
        Task SyncSortOrderAndHierarchyAsync(bool updateTarget, CancellationToken token);
        void UpdateTaskWriteStates();
        Task StartSynchronizationAsync(string? externalRootId, CancellationToken cancellationToken);
    }

    /// <summary>
    /// One written item as the sort service sees it: server id and parent id, position among its
    /// siblings, and whether any of it changed.
    /// </summary>
    public abstract class ItemToSortBase<T>
    {
        /// <summary>
        /// The server ids are looked up by EA guid in the reader's map, and emptyId stands in for a
        /// guid that has no mapping yet. PreviousParentId starts equal to ParentId. Name comes from
        /// the first property called "name" or "title" in any letter case, whichever comes first,
        /// and becomes empty when that value is null.
        /// </summary>
        protected ItemToSortBase(IWriteTask itemTask, IReaderData<T> readerData, T emptyId)
        {
            WriteTask = itemTask;
            ObjectGuid = itemTask.IntermediateObjectGuid?.Id ?? string.Empty;
            OwnerGuid = itemTask.IntermediateObjectOwnerGuid?.Id ?? string.Empty;
            Id = readerData.InternalToExternalIds.TryGetValue(ObjectGuid, out T? id) ? id : emptyId;
            ParentId = readerData.InternalToExternalIds.TryGetValue(OwnerGuid, out T? parentId) ? parentId : emptyId;
            PreviousParentId = ParentId;
            IntermediateProperty[] properties = itemTask.GetIntermediateProperties()?.ToArray() ?? Array.Empty<IntermediateProperty>();
            Name = properties.FirstOrDefault(p => string.Equals(p.Name, "name", StringComparison.OrdinalIgnoreCase) || string.Equals(p.Name, "title", StringComparison.OrdinalIgnoreCase)).Value ?? string.Empty;
            Category = properties.FirstOrDefault(p => string.Equals(p.Name, "category", StringComparison.OrdinalIgnoreCase)).Value;
        }

        public IWriteTask WriteTask { get; }
        public T Id { get; set; }
        public T ParentId { get; set; }
        public T PreviousParentId { get; set; }
        /// <summary>
        /// Set by UpdateItem when an item's parent key changes. UpdateTaskWriteStates reads this
        /// flag together with HasChanged.
        /// </summary>
        public bool ParentIdChanged { get; set; }
        public int Position { get; set; }
        public string Name { get; set; }
        public string? Category { get; set; }
        public string ObjectGuid { get; set; }
        public string OwnerGuid { get; set; }
        public bool HasChanged { get; set; }

        /// <summary>Called when the item got another place among its siblings.</summary>
        public abstract void SortPositionChanged();
    }

    /// <summary>
    /// AddItemAsync collects one item per intermediate object guid, UpdateItem flags parent moves,
    /// SyncSortOrderAndHierarchyAsync renumbers each sibling group and hands off to the server, and
    /// UpdateTaskWriteStates turns affected unchanged tasks into updates. UpdateReaderData has to
    /// run first, because CreateItemToSort receives _readerData, which is null until then.
    /// AddItemAsync, UpdateItem and the renumbering take _updateLock around _allInternalItems.
    /// </summary>
    public abstract class SortAndHierarchyServiceBase<T, TItem> : ISortAndHierarchyServiceBase<T>, IDisposable where TItem : ItemToSortBase<T>
    {
        protected static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        protected readonly SortOptions _sortOptions;
        protected readonly string _ordinalTagName;
        protected readonly ConnectorProgress _connectorProgress;
        protected readonly AsyncLock _updateLock = new();
        /// <summary>
        /// Keyed by the item's ObjectGuid. The map is emptied by UpdateReaderData with resetItems
        /// set, and by Dispose.
        /// </summary>
        protected readonly Dictionary<string, TItem> _allInternalItems = new();
        protected IReaderData<T> _readerData = null!;
        protected PreparedWriteTasks? _tasks;
        protected T _externalRootId = default!;

        protected SortAndHierarchyServiceBase(SortOptions? sortOptions, string ordinalTagName, IExtendedProgressBarScope? progressBarScope)
        {
            _sortOptions = sortOptions ?? new SortOptions();
            _ordinalTagName = ordinalTagName;
            _connectorProgress = new ConnectorProgress(progressBarScope);
        }

        protected abstract TItem CreateItemToSort(IWriteTask task, IReaderData<T> readerData);

        /// <summary>The sorted children of the item with the given server id.</summary>
        public abstract List<TItem> GetSortedEAItemsByParentId(T parentId);

        protected virtual string GetProgressBarName() => "Sort";

        protected abstract int GetSortProgressBarSteps();

        /// <summary>Applies order and parents on the server (only when updateTarget is set).</summary>
        protected abstract Task SetSortOrderAndParentsByItemIdAsync(T externalRootId, bool updateTarget, CancellationToken cancellationToken, ConnectorProgressScope? progressScope = null);

        public void UpdateReaderData(string externalRootId, IReaderData<T> readerData, PreparedWriteTasks tasks, bool resetItems)
        {
            // The root id is taken from the connector behind readerData, so it follows whichever
            // reader was handed in last.
            _externalRootId = readerData.ApiConnector.RootId;
            _readerData = readerData;
            _tasks = tasks;
            if (resetItems)
                _allInternalItems.Clear();
        }

        public async Task AddItemAsync(IWriteTask task, CancellationToken token)
        {
            using (await _updateLock.LockAsync(token).ConfigureAwait(false))
            {
                // On the first sighting, an item gets its ordinal without a SortPositionChanged
                // call. On a later sighting, the notification fires only if the ordinal differs:
                // for example, a stored 3 and a new ordinal 5 make Position 5 and fire
                // SortPositionChanged.
                if (!_allInternalItems.TryGetValue(task.IntermediateObjectGuid.Id, out TItem? item))
                {
                    item = CreateItemToSort(task, _readerData);
                    item.Position = GetOrdinalNumber(task);
                    _allInternalItems[item.ObjectGuid] = item;
                    return;
                }

                int position = GetOrdinalNumber(task);
                if (item.Position != position)
                {
                    item.Position = position;
                    item.SortPositionChanged();
                }
            }
        }

        public virtual void UpdateItem(IWriteTask task, string currentParentKey, string newParentKey, CancellationToken token)
        {
            // Takes the same AsyncLock synchronously, so it excludes AddItemAsync and the
            // renumbering.
            using (_updateLock.Lock(token))
            {
                // Unknown items are ignored. The keys are compared as exact strings, so any
                // difference marks both the parent flag and HasChanged.
                if (_allInternalItems.TryGetValue(task.IntermediateObjectGuid.Id, out TItem? item) && currentParentKey != newParentKey)
                {
                    item.ParentIdChanged = true;
                    item.HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Numbers the siblings of every parent in their wanted order (marking items whose place
        /// changed), then applies order and parents on the server when updateTarget is set.
        /// </summary>
        public async Task SyncSortOrderAndHierarchyAsync(bool updateTarget, CancellationToken token)
        {
            using (await _updateLock.LockAsync(token).ConfigureAwait(false))
            {
                // Siblings are grouped by the text of ParentId, and a null ParentId groups under
                // the empty string. Each group is renumbered 1..n in SortItems order. For example,
                // with positions B=0, A=2, C=2, the order is A, C, B: A changes from 2 to 1, C
                // keeps 2, and B changes from 0 to 3. SortPositionChanged fires for A and B.
                foreach (IGrouping<string, TItem> siblings in _allInternalItems.Values.GroupBy(i => i.ParentId?.ToString() ?? string.Empty))
                {
                    int position = 1;
                    foreach (TItem item in SortItems(siblings))
                    {
                        if (item.Position != position)
                        {
                            item.Position = position;
                            item.SortPositionChanged();
                        }
                        position++;
                    }
                }
            }

            // The lock is released before the server call. A progress scope is created only when
            // the subclass reports steps; otherwise null is passed.
            int steps = GetSortProgressBarSteps();
            using ConnectorProgressScope? scope = steps > 0 ? _connectorProgress.CreateScope(GetProgressBarName(), steps) : null;
            await SetSortOrderAndParentsByItemIdAsync(_externalRootId, updateTarget, token, scope).ConfigureAwait(false);
        }

        /// <summary>Unchanged items whose place or parent changed are written as updates.</summary>
        public void UpdateTaskWriteStates()
        {
            // Only tasks still marked Unchanged are promoted; create, update and delete tasks keep
            // their type. A promoted task moves from UnchangedTasks to UpdateTasks only if it was
            // found in UnchangedTasks.
            foreach (TItem item in _allInternalItems.Values.Where(i => i.HasChanged || i.ParentIdChanged))
            {
                if (item.WriteTask.CommandType == TaskType.Unchanged)
                {
                    item.WriteTask.CommandType = TaskType.Update;
                    if (_tasks != null && _tasks.UnchangedTasks.Remove(item.WriteTask))
                        _tasks.UpdateTasks.Add(item.WriteTask);
                }
            }
        }

        public virtual Task StartSynchronizationAsync(string? externalRootId, CancellationToken cancellationToken) => Task.CompletedTask;

        /// <summary>The task's ordinal (sort position) property, 0 when it has none.</summary>
        protected int GetOrdinalNumber(IWriteTask task)
        {
            // The tag name must match exactly, including case. The value is parsed as an invariant
            // integer, which allows surrounding whitespace and a sign, so " 7" gives 7. A missing
            // or unparsable value gives 0, which SortItems places last.
            string? ordinal = task.GetIntermediateProperties()?.FirstOrDefault(p => p.Name == _ordinalTagName).Value;
            return int.TryParse(ordinal, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
        }

        /// <summary>
        /// Mapping 0 to int.MaxValue keeps items without an ordinal after every numbered sibling.
        /// The result is a fresh list, so the caller can enumerate it while Position values are
        /// being changed.
        /// </summary>
        protected List<TItem> SortItems(IEnumerable<TItem> items) =>
            (_sortOptions.SortByPosition
                ? items.OrderBy(i => i.Position == 0 ? int.MaxValue : i.Position).ThenBy(i => i.Name, StringComparer.CurrentCulture)
                : items.OrderBy(i => i.Name, StringComparer.CurrentCulture)).ToList();

        public virtual void Dispose()
        {
            // Drops the collected items so the service holds no write tasks after disposal.
            _allInternalItems.Clear();
            GC.SuppressFinalize(this);
        }
    }
}
