/*
 * Attaches a hyperlink built from the given URL to the item with that id, returning true only when
 * the service reports it created; API failures are logged and turn into a false result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.MetaData;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector
{
    private async Task<bool> CreateEALinkAsync(string url, int id, CancellationToken cancellationToken)
    {
        try
        {
            var hyperlink = EALinkGenerator.BuildEALink(url);
            _logger.Info($"Add hyperlink '{hyperlink}' to @'{id}'");
            var result = await CreateJamaItemLinkByIdAsync(id, hyperlink, "EA Link", cancellationToken);
            // A null result, or any status other than the exact text "Created", counts as failure.
            return result?.Status == "Created";
        }
        catch (ApiException e)
        {
            _logger.Error(e, $"CreateEALinkAsync({id}, {url}) - error adding hyperlink");
            var ex = EvaluateApiException(e);
            // Only items cached in _itemsById get a sync result, because the result needs the
            // item's name and type name from that cached entry; other ids just return false.
            if (_itemsById.TryGetValue(id, out var jamaItem))
            {
                AddSyncResult(new SyncItemResult<int>(id, url, jamaItem.Name, jamaItem.ItemType?.Name,
                    "Create EA hyperlink", SyncOperation.Create, ex));
            }
            return false;
        }
    }
}
