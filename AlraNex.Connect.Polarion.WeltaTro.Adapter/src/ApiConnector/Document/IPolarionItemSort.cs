/*
 * Contract for an item being sorted under a parent: its ids and guids, name, position, current and
 * previous parent, change flags, and read-only Polarion ids for the item and its parent.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document
{
    public interface IPolarionItemSort<T>
    {
        bool HasChanged { get; set; }
        T Id { get; set; }
        string Name { get; set; }
        string ObjectGuid { get; set; }
        string OwnerGuid { get; set; }
        T ParentId { get; set; }
        bool ParentIdChanged { get; set; }
        int Position { get; set; }
        T PreviousParentId { get; set; }
        T PolarionItemId { get; }
        T PolarionParentItemId { get; }
    }
}
