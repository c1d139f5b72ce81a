/*
 * Item contract that adds lock state, parent keys and a project id, with methods that set id
 * values from a project and a key-to-item lookup and that set a sort value.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using System.Collections.Generic;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public interface IPolarionItem : IItem<string>, IItemName<string>, IItemApi<string>, IItemUserAndDate<string>, IIntermediateObjectItem
    {
        bool IsLocked { get; set; }
        IUser<string> LockedBy { get; set; }
        IEnumerable<string> ParentKeys { get; }
        string ProjectId { get; }

        bool SetItemIdValues(IItem<string> project, IReadOnlyDictionary<string, IItem<string>> itemsByKey);
        void SetSortValue(string sortValue);
    }
}
