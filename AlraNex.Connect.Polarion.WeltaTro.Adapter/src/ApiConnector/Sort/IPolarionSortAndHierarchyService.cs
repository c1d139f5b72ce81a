/*
 * Service that returns a parent id's sorted children and stores a Polarion id for the item with a
 * given guid and owner guid.
 */
using AlraNex.Connect.Common.ApiConnector.Sorting;
using System;
using System.Collections.Generic;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort
{
    public interface IPolarionSortAndHierarchyService : ISortAndHierarchyServiceBase<string>, IDisposable
    {
        List<PolarionItemToSort> GetSortedEAItemsByParentId(string parentId);
        void UpdateId(string guid, string ownerGuid, string polarionId);
    }
}
