/*
 * Connector contract for string-keyed items. It adds diagram image updates for a write task and
 * lookup or creation of an item type by id under a root.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using MelteBex.WeltaTro.Contracts;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.Components
{
    public interface IPolarionApiConnector: IApiConnector<string>
    {
        Task ExecuteDiagramImageUpdateAsync(IWriteTask task, IReaderData<string> readerData, CancellationToken token);

        Task<IItemType<string>> GetOrAddItemTypeByIdAsync(string rootId, string itemTypeId, CancellationToken token);
    }
}
