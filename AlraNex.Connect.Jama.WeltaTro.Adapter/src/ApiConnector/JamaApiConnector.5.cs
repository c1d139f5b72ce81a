/*
 * Wraps Jama REST calls for item and project attachments, item updates, tree locations and item
 * links. Each method first awaits an OpenAPI configuration from _authenticationProvider and builds
 * a new ItemsApi or ProjectsApi client with it, so no client is kept between calls. Project and
 * location calls take their target from the connector's _jamaProjectId and _jamaSyncItemId fields
 * rather than from arguments.
 */
using Nito.AsyncEx;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using MelteBex.DataModels.WeltaTro.MetaData;
using System.Collections.Concurrent;
using AbstractRestResponse = MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse;
using ItemType = MelteBex.DataModels.WeltaTro.MetaData.ItemType;
using ProjectType = MelteBex.Components.Jama.OpenApi.Model.ProjectType;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Cache;
using System.Linq.Expressions;
using AlraNex.Connect.Common.Mapping;


namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
    #region Methods

    public async Task<CreatedResponse> AddAttachmentAsync(int itemId, RequestItemAttachment requestItemAttachment,
        CancellationToken cancellationToken = default)
    {
        return await new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken)).AddAttachmentToItemAsync(itemId, requestItemAttachment, cancellationToken);
    }

    /// <summary>
    /// Posts the attachment to the project held in _jamaProjectId, so callers cannot choose another
    /// project.
    /// </summary>
    public async Task<CreatedResponse> AddAttachmentToProjectAsync(RequestAttachment requestAttachment,
    CancellationToken cancellationToken = default) =>
        await new ProjectsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken)).
            PostAttachmentAsync(_jamaProjectId, requestAttachment, cancellationToken);

    /// <summary>
    /// Only oldAttachment.Id is read from the attachment, and it is passed ahead of itemId.
    /// </summary>
    public async Task<AbstractRestResponse> RemoveAttachmentFromItemAsync(int itemId, Attachment oldAttachment, CancellationToken cancellationToken = default) =>
        await new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken))
            .RemoveAttachmentFromItemAsync(oldAttachment.Id, itemId, cancellationToken);

    /// <summary>
    /// Nothing is requested until the returned AsyncLazy is first awaited; that one request's
    /// result is then handed to every later await.
    /// </summary>
    public AsyncLazy<AttachmentDataListWrapper> GetAttachment(int itemId, int? attachmentNumber,
        CancellationToken cancellationToken = default ) => new (async () =>
    {
        // Matches by string, so attachmentNumber 3 keeps an attachment numbered "3" but not "03".
        bool DoesItemExist(Attachment a) => a.AttachmentNumber == attachmentNumber.ToString();
        var client = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken));
        var result = await client.GetAttachmentsAsync(itemId, null, null, null, true);
        // A null attachmentNumber keeps every attachment, and a null result or null Data is
        // returned unchanged.
        if (attachmentNumber.HasValue && result?.Data != null)
            result.Data = result.Data.Where(DoesItemExist).ToList();
        return result;
    });


    public async Task<AbstractRestResponse> SetItemNewStatus(int itemId, RequestItem item, CancellationToken cancellationToken = default)
    {
        var client = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync());
        return await client.PutItemAsync(itemId, item, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// The new location is created under the item in _jamaSyncItemId.
    /// </summary>
    public async Task<AbstractRestResponse> CreateTreeLocation(TreeLocationRequest locationRequest,
        CancellationToken cancellationToken = default)
    {
        var client = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken));
        return await client.CreateItemLocationAsync(_jamaSyncItemId, locationRequest, cancellationToken: cancellationToken);
    }

    public async Task<CreatedResponse> AddItemLink(int itemId, string url, string description,
        CancellationToken cancellationToken = default)
    {
        var client = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken));
        // The url and description are wrapped in a RequestLink before posting.
        return await client.AddItemLinkAsync(itemId, new RequestLink(url, description), cancellationToken);
    }

    public async Task<AbstractRestResponse> DeleteItemLink(int itemId, int linkId, CancellationToken cancellationToken = default)
    {
        var client = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken));
        return await client.DeleteItemLinkAsync(itemId, linkId, cancellationToken);
    }
    #endregion Methods

}
