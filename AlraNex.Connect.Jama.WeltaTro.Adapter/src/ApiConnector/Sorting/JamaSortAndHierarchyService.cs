/*
 * Reorders Jama children under each parent to match an order computed from internal items, walking
 * the tree from a given parent downward. SetSortOrderAndParentsByItemIdAsync compares the computed
 * order from GetSortedEAItemsByParentId with the current API order, which is sorted by SortValue
 * with a natural string comparer. It marks moved or missing children as changed and records each
 * child's computed index by guid. It then merges in items without an ea_guid field and, if the
 * order differs, writes positions back. Finally it recurses into every computed child in parallel,
 * so the shared guid dictionary is locked.
 */
using NLog;
using System.Diagnostics;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Sorting;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Sorting;

public class JamaItemToSort : ItemToSortBase<int>
{
    /// <summary>
    /// Sentinel id -1: SortPositionChanged ignores items with this Id, and
    /// SetSortOrderAndParentsByItemIdAsync returns at once for parentId -1.
    /// </summary>
    private const int RootIdVirtual = -1;

    public JamaItemToSort(
        IWriteTask itemTask,
        IReaderData<int> readerData,
        int rootId)
    : base(itemTask, readerData, RootIdVirtual)
    {
    }

    /// <summary>
    /// Only items whose Id differs from the sentinel get flagged, so the virtual root is never
    /// marked for writing.
    /// </summary>
    public override void SortPositionChanged()
    {
        if (Id != RootIdVirtual)
        {
            HasChanged = true;
        }
    }
}

public class JamaSortAndHierarchyService(
    JamaApiBaseConnector apiConnector,
    string ordinalTagName,
    IExtendedProgressBarScope progressBar)
    : SortAndHierarchyServiceBase<int, JamaItemToSort>(apiConnector.Settings.SortOptions, ordinalTagName, progressBar)
{
    /// <summary>
    /// Maps ObjectGuid to the child's zero-based computed position under its parent. Keys ignore
    /// case, and a later write for the same guid overwrites the earlier one.
    /// </summary>
    private readonly Dictionary<string, int> _guidSortChildIndex = new(StringComparer.OrdinalIgnoreCase);
    private readonly JamaApiBaseConnector _apiConnector = apiConnector;
    private readonly JamaItemComparer _sortValueComparer = new();

    /// <summary>
    /// Builds each sortable item from the write task and the service's _readerData field, handing
    /// over the connector's RootId.
    /// </summary>
    protected override JamaItemToSort CreateItemToSort(IWriteTask task, IReaderData<int> readerDate)
    {
        return new JamaItemToSort(task, _readerData, _apiConnector.RootId);
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so it is complete only after the recursive
    /// sort has finished.
    /// </summary>
    public IDictionary<string, int> GetSortedList()
    {
        return _guidSortChildIndex;
    }

    protected override async Task SetSortOrderAndParentsByItemIdAsync(int parentId, bool updateTarget,
                                                                      CancellationToken cancellationToken,
                                                                      ConnectorProgressScope? progressScope = null)
    {
        if (parentId == -1)
        {
            return;
        }

        try
        {
            // The lookup result only feeds the progress title; if it fails, parent stays null and
            // the title falls back to the numeric id.
            _ = _apiConnector.TryGetItemById(parentId, out var parent);

            var sortedChildren = GetSortedEAItemsByParentId(parentId);
            var currentJamaSortedChildren = GetSortedEAItemsFromApiByParentId(parentId);

            await _connectorProgress.PauseAsync(cancellationToken);

            // change sort property if the index has changed
            var newSortList = new List<int>();
            foreach (var child in sortedChildren)
            {
                // Example: computed [A,B,C] against Jama [B,A,C] flags A (0 vs 1) and B (1 vs 0)
                // but not C (2 vs 2).
                var actualSortedChild = sortedChildren.IndexOf(child);
                // Kept by guid for GetSortedList; sibling subtrees are sorted concurrently.
                lock (_guidSortChildIndex)
                {
                    _guidSortChildIndex[child.ObjectGuid] = actualSortedChild;
                }

                // Matching is by Id; a child absent from Jama's list takes the else branch. Both
                // branches append, so newSortList holds the full computed order.
                var currentJamaChild = currentJamaSortedChildren.FirstOrDefault(x => x.Id == child.Id);
                if (currentJamaChild != null)
                {
                    // item found in Jama children
                    if (currentJamaSortedChildren.IndexOf(currentJamaChild) != actualSortedChild)
                    {
                        // item has new sort index
                        child.SortPositionChanged();
                    }

                    newSortList.Add(child.Id);
                }
                else
                {
                    // item has no Jama item and must be created, update Parent/Sort
                    child.SortPositionChanged();
                    newSortList.Add(child.Id);
                }
            }

            // These items have no computed position, so they are placed by the
            // SortOrderOfNonEaItems setting instead.
            var nonEaItems = _apiConnector.AllItems.Where(i => i.Parent?.Id == parentId && i.FieldValues.Any(f => f.Name == "ea_guid") == false);
            foreach (var nonEaItem in nonEaItems)
            {
                switch (_apiConnector.Settings.SortOrderOfNonEaItems)
                {
                    case SortOrderNonEAItems.Start:
                        // Inserting each at index 0 reverses their enumeration order: items X,Y
                        // with list [A,B] give [Y,X,A,B].
                        newSortList.Insert(0, nonEaItem.Id);
                        break;
                    case SortOrderNonEAItems.Append:
                        newSortList.Add(nonEaItem.Id);
                        break;
                    default:
                        // Any other setting aborts the whole parent; the outer catch logs and
                        // rethrows it.
                        throw new NotImplementedException($"SortOrderNonEAItems '{_apiConnector.Settings.SortOrderOfNonEaItems}' is not handled.");
                }
            }

            // Any difference in membership or order, e.g. [A,B] against Jama's [B,A], triggers the
            // write path below.
            bool hasChanged = newSortList.SequenceEqual(currentJamaSortedChildren.Select(c => c.Id)) == false;

            var progressBarTitle = $"Sort '{(parent != null ? parent.Name : parentId.ToString())}'";
            // A standalone scope is created when no outer scope is given; otherwise a sub-step of
            // it is. Both are sized to newSortList.Count.
            using (var syncScope = (progressScope == null)
                                ? _connectorProgress.CreateScope(progressBarTitle, newSortList.Count)
                                : progressScope.CreateSubProgressStep(progressBarTitle, newSortList.Count))
            {
                if (!hasChanged)
                {
                    // An unchanged parent counts as a single progress step.
                    syncScope.IncreaseProgress();
                } else {
                    // With updateTarget false nothing is written, but the guid index above is
                    // still filled.
                    if (updateTarget && (newSortList.Count > 0))
                    {
                        _logger.Info($"SetSortOrderAndParentsByItemIdAsync({parentId}) - updating sorting of {newSortList.Count} children...");
                        var watch = Stopwatch.StartNew();
                        try
                        {
                            // We need to re-write children because sorting mechanism
                            // in content services use the previous sibling id to
                            // sort items. It is a double-linked list sorting algorithm.
                            while (newSortList.Count > 1)
                            {
                                syncScope.IncreaseProgress();

                                await _connectorProgress.PauseAsync(cancellationToken);

                                // Each pass pops the last id and sends the remaining list with it,
                                // so positions are written from the end backward. For [A,B,C] the
                                // requests are ([A,B],C) and then ([A],B): n-1 calls in total.
                                var lastSiblingIndex = newSortList.Count - 1;
                                var lastSiblingId = newSortList[lastSiblingIndex];
                                // remove it from newSortList
                                newSortList.RemoveAt(newSortList.Count - 1);
                                var locationReadWrite = new TreeLocationRequest(newSortList, parentId, lastSiblingId);

                                await _apiConnector.UpdateSortPositionAsync(locationReadWrite, cancellationToken);
                            }
                        }
                        catch (ApiException e)
                        {
                            // An API error stops the remaining writes for this parent but is only
                            // logged; newSortList.Count shows how many ids were left. Recursion
                            // into the children still runs.
                            _logger.Warn($"SetSortOrderAndParentsByItemIdAsync({parentId}):  ErrorCode {e.ErrorCode}: {e.ErrorContent}) - parent {parentId}/ {newSortList.Count} children");
                        }
                        finally
                        {
                            // Elapsed time is logged whether or not the writes failed.
                            _logger.Info($"SetSortOrderAndParentsByItemIdAsync({parentId}) - sorting updated ({watch.Elapsed.TotalSeconds:0.00}s).");
                        }
                    }
                }
            }

            // Only computed children are recursed into, not non-ea items, at most
            // MaxConcurrentTasks at a time. Each child level starts after its parent's writes.
            await Parallel.ForEachAsync(sortedChildren,
                                        new ParallelOptions { MaxDegreeOfParallelism = _apiConnector.Settings.MaxConcurrentTasks, CancellationToken = cancellationToken },
                                        async (child, cancelationToken) => await SetSortOrderAndParentsByItemIdAsync(child.Id, updateTarget, cancellationToken, progressScope))
                              .ConfigureAwait(false);
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // Cancellation bypasses this handler; any other error is logged with its parent and
            // rethrown to the caller.
            _logger.Error(e, $"SetSortOrderAndParentsByItemIdAsync({parentId}, {updateTarget}) - general error.");
            throw;
        }
    }

    /// <summary>
    /// One step per distinct ParentId: internal items with parents 1, 1 and 2 give 2 steps.
    /// </summary>
    protected override int GetSortProgressBarSteps()
    {
        return _allInternalItems.Values.GroupBy(item => item.ParentId).Count();
    }

    public override List<JamaItemToSort> GetSortedEAItemsByParentId(int parentId)
    {
        // Internal items are selected by ParentId and ordered by the base SortItems.
        var eaItemTasks = _allInternalItems.Values.Where(i => i.ParentId.Equals(parentId));
        return base.SortItems(eaItemTasks);
    }

    private List<JamaItem> GetSortedEAItemsFromApiByParentId(int parentId)
    {
        // Items that are not JamaItem, or whose ParentId is null, never appear in the current
        // order.
        return _apiConnector.AllItems
                            .OfType<JamaItem>()
                            .Where(i => (i.ParentId.HasValue) && (i.ParentId.Value == parentId))
                            .OrderBy(i => i.SortValue, _sortValueComparer)
                            .ToList();
    }

    /// <summary>
    /// Orders nulls first and equal strings as 0, then uses Windows StrCmpLogicalW, so this runs
    /// only on Windows.
    /// </summary>
    internal sealed class JamaItemComparer : IComparer<string>
    {
        public int Compare(string? x, string? y)
        {
            // Quick and dirty equality check
            if (x == y) return 0;

            // Explicit null-handling, consider null to be less than non-null
            if (x == null) return -1;
            if (y == null) return 1;

            // StrCmpLogicalW compares digit runs numerically, so "item2" sorts before "item10",
            // unlike an ordinal compare.
            return NativeMethods.StrCmpLogicalW(x, y);
        }

        /// <summary>
        /// The import is resolved only from System32.
        /// </summary>
        private static class NativeMethods
        {
            // Call the native Windows shlwapi.dll method
            [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
            [System.Runtime.InteropServices.DefaultDllImportSearchPaths(System.Runtime.InteropServices.DllImportSearchPath.System32)]
            public static extern int StrCmpLogicalW(string x, string y);
        }
    }
}
