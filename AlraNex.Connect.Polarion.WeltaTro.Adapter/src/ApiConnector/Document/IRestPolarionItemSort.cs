/*
 * The same sort contract as IPolarionItemSort, except that the Polarion identity of the item and
 * of its parent is exposed as KeyWorkItem and ParentKeyWorkItem keys instead of values of type T.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document
{
    public interface IRestPolarionItemSort<T>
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
        KeyWorkItem PolarionKey { get; }
        ParentKeyWorkItem PolarionParentKey { get; }
    }
}
