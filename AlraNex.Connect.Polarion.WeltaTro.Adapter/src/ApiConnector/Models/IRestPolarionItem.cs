/*
 * Item contract that also exposes the item's work item key and the key of the document it is
 * attached to.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public interface IRestPolarionItem : IPolarionItem, IItem<string>, IItemName<string>, IItemApi<string>, IItemUserAndDate<string>, IIntermediateObjectItem
    {
        KeyWorkItem PolarionKey { get; }
        public KeyDocument AttachedToDocument { get; }
    }
}
