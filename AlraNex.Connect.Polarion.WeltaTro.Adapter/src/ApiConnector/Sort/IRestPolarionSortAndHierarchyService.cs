/*
 * Async counterpart of the sort and hierarchy service. Besides looking up sorted children, it
 * updates ids, moves items between parents, records overwrites, bulk-inserts work items and looks
 * up a document's title work item.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Sorting;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort
{
    public interface IRestPolarionSortAndHierarchyService : ISortAndHierarchyServiceBase<string>, IDisposable
    {
        /// <summary>
        /// RestDocumentGenerator walks the hierarchy by calling this with each item's key, starting
        /// from the root key or the title heading key.
        /// </summary>
        List<RestPolarionItemToSort> GetSortedEAItemsByParentId(string parentId);
        Task UpdateIdAsync(string guid, string ownerGuid, string polarionId, CancellationToken token);
        Task UpdateItemAsync(IWriteTask task, string currentParentId, string newParentId, CancellationToken token);
        Task HandleOverwriteAsync(string guid, string ownerGuid, string originalId, string overwrittenId, CancellationToken token);
        Task BulkInsertItemsAsync(IEnumerable<WorkItem> workitems, CancellationToken token);
        Task<OperationResultItem<KeyWorkItem>> LookupDocumentTitleWorkitemIdAsync(string documentId, CancellationToken token);
    }
}
