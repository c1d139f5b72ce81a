/*
 * Checks and repairs the external EA link on each queued Jama item when the setting is enabled.
 * Each queued id that maps to an EA GUID in the import set has its links loaded. A link whose URL
 * already matches is kept, while a link with a different URL is deleted and a new one is created
 * through CreateEALinkAsync. Progress goes to the given scope, which is disposed once the loop
 * ends, whether it finishes or throws.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.MetaModelMapping;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Extensions;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.Components.Jama.OpenApi.Model;
using System.Collections.Concurrent;
using System.Diagnostics;
using AlraNex.Connect.Common.Connector.Contract;

#pragma warning disable CS8618


namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
    public async Task ValidateEALinksAsync(IReaderData<int> importItemSet, CancellationToken ct, ConnectorProgressScope progressScope)
    {
        // This return happens before the try block, so in this case the progress scope is not
        // disposed here.
        if (!JamaSettings.ValidateEALinks || !ItemsWhichNeedEalinkUpdate.Any())
            return;

        _logger.Info("ValidateEALinksAsync() - update ea links...");

        var progress = 0;
        var totalWork = ItemsWhichNeedEalinkUpdate.Count();
        var sw = Stopwatch.StartNew();

        try
        {
            foreach (var id in ItemsWhichNeedEalinkUpdate)
            {
                // Ids with no GUID mapping are skipped but still advance progress.
                if (importItemSet.ExternalToInternalIds.TryGetValue(id, out string eaGuid))
                {
                    // Query all item as there might be item links which need to be deleted.
                    var itemAllLinks = await LoadJamaItemLinksByIdAsync(id, ct);
                    // A missing item is skipped, and continue also skips its progress step.
                    if (itemAllLinks?.Meta?.Status == @"Not Found")
                        continue;

                    var newEalink = EALinkGenerator.BuildEALink(eaGuid);

                    // check if existing link is the one we need
                    var eaLink = itemAllLinks.Data.FirstOrDefault(li => li.Label == LabelNameConstants.ExternalEaLinkLabelName);

                    if (eaLink != null)
                    {
                        // The stale link is deleted first, so the new link replaces it instead of
                        // sitting beside it.
                        if (newEalink != eaLink.Url)
                        {
                            // link changed
                            await DeleteJamaItemLinkByIdAsync(eaLink.Id, id, ct);
                        }
                        else
                        {
                            // no update needed, everything okay
                            continue;
                        }
                    }

                    // link is empty and no link exists, no update needed
                    if (newEalink == "")
                        continue;

                    // existing link is wrong or missing, create new one
                    if (await CreateEALinkAsync(id, eaGuid, ct))
                    {
                        _logger.Info($"ValidateEALinksAsync() - ea link updated: {id}; {eaGuid}");
                    }
                }

                // The post-increment reports the count before this item, so three items report 0,
                // 1 and 2 out of 3.
                progressScope.SetProgress(progress++, totalWork);
            }
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // Cancellation passes through without being logged. Other errors are logged and
            // rethrown.
            _logger.Error(e, "ValidateEALinksAsync() - error updating links");
            throw;
        }
        finally
        {
            progressScope.Dispose();
            // The elapsed time covers the whole loop, including any error path.
            _logger.Info($"ValidateEALinksAsync() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

}
