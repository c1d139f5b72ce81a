#if !NETSTANDARD2_1
using System.Collections.Immutable;
#endif
using System.Collections.Concurrent;
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Polarion;
#endif
using MelteBex.WeltaTro.Contracts;
using Document = AlraNex.Connect.Polarion.Components.RestApi.Model.Document;
using EnumOption = AlraNex.Connect.Polarion.Components.RestApi.Model.EnumOption;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
    /// <summary>
    /// Provides an API connector for interacting with Polarion ALM using REST, including item querying and overwrite
    /// handling for branched projects.
    /// </summary>
    /// <remarks>PolarionRestApiConnector extends the ApiConnector base class to integrate with Polarion ALM REST
    /// APIs. It supports item retrieval and overwrite operations according to Polarion branching workflows.</remarks>
    public partial class PolarionRestApiConnector: PolarionApiConnector<EnumOption>
    {
        #region overrides
        /// <summary>
        /// Loads all users from the remote directory.
        /// </summary>
        /// <remarks>This method retrieves user information from the remote source and adds each user to the
        /// user directory. Errors while reading the users are logged.</remarks>
        /// <param name="user">The user to load. Used for informational purposes only.</param>
        protected async Task LoadAllUsersAsync(string user, CancellationToken cancellationToken)
        {
            _logger.Info($"LoadAllUsersAsync('{user}') - entering...");
            try
            {
                var users = await _polarionRestClient.GetUsersAsync(cancellationToken).ConfigureAwait(false);

                if (users.State == OperationResultState.Error)
                {
                    _logger.Error(
                        $"LoadAllUsersAsync('{user}') - error reading users: {users.ErrorMessage} ({users.StatusCode})");
                }

                foreach (var userItem in users.Items)
                {
                    var polarionUser = new PolarionUser
                    {
                        Id = userItem.Id,
                        UserName = userItem.Attributes.Name
                    };
                    PolarionUserDirectory.AddUser(polarionUser);
                }
            }
            finally
            {
                _logger.Info($"LoadAllUsersAsync('{user}') - exit.");
            }
        }
        #endregion

        #region async overridable methods
        protected override async Task<IItem<string>?> LoadItemByIdAsync(
            string id,
            CancellationToken cancellationToken,
            bool throwError = true)
        {
            var restResult = await _polarionRestClient
                .GetWorkItemByIdAsync(RootId, id, null, cancellationToken);
            switch (restResult.State)
            {
                case OperationResultState.NotFound:
                    return null;
                case OperationResultState.Error:
                    if (throwError)
                    {
                        throw new ApiConnectorException(
                            $"Error loading workitem for id '{id}': {restResult.ErrorMessage} ({restResult.StatusCode})");
                    }

                    return null;
                default:
                    if (IgnoreWorkItem(restResult.Item))
                    {
                        var polarionItem =
                            new RestPolarionItem(RootId, _baseUri, this, _parentLinkRoleId);
                        await polarionItem.ReadRestFieldValuesAsync(
                                restResult.Item,
                                _polarionRestClient,
                                _polarionSettings.MaxDiagramWidth,
                                cancellationToken);
                        await ReadEnumOptionsAsync(RootId, polarionItem, cancellationToken);
#if OTHER_VERSION // left out (README): ReadAttachmentsAsync exists nowhere
                        await ReadAttachmentsAsync(polarionItem, cancellationToken);
#endif
                        return polarionItem;
                    }

                    return null;
            }
        }

        protected override async Task<IItem<string>?> LoadItemByKeyAsync(
            string key,
            CancellationToken cancellationToken)
        {
            var restResult = await _polarionRestClient
                .GetWorkItemByKeyAsync((KeyWorkItem)key, null, cancellationToken);
            switch (restResult.State)
            {
                case OperationResultState.NotFound:
                    return null;
                case OperationResultState.Error:
                    throw new ApiConnectorException(
                        $"Error loading workitem for key '{key}': {restResult.ErrorMessage} ({restResult.StatusCode})");
                default:
                    if (IgnoreWorkItem(restResult.Item))
                    {
                        var polarionItem =
                            new RestPolarionItem(((KeyWorkItem)key).ProjectId, _baseUri, this, _parentLinkRoleId);
                        await polarionItem.ReadRestFieldValuesAsync(
                                restResult.Item,
                                _polarionRestClient,
                                _polarionSettings.MaxDiagramWidth,
                                cancellationToken);
                        await ReadEnumOptionsAsync(RootId, polarionItem, cancellationToken);
#if OTHER_VERSION // left out (README): ReadAttachmentsAsync exists nowhere
                        await ReadAttachmentsAsync(polarionItem, cancellationToken);
#endif
                        return polarionItem;
                    }

                    return null;
            }
        }

#if OTHER_VERSION // left out (README): needs a base HandleOverwriteItemsAsync(IReaderData, List<IWriteTask>, ...), OverwriteItemsAsync, IKeyWorkItem, WorkItemLink, DocumentItemType, IWriteTask.Element, IPolarionRestClient.GetWorkItemFromDocumentAsync, IPolarionCommonApiSetting.EnableBranching; nothing built calls it
        protected override async Task HandleOverwriteItemsAsync(
            IReaderData<string> reader,
            List<IWriteTask> writeTasks,
            CancellationToken cancellationToken)
        {
            _logger.Info("HandleOverwriteItemsAsync() - entering...");

            try
            {
                if (!_polarionSettings.EnableBranching)
                {
                    _logger.Info("HandleOverwriteItemsAsync() - branching support is disabled");
                    return;
                }

                if (!_documentConfiguration.IsConfigured)
                {
                    _logger.Info("HandleOverwriteItemsAsync() - no document configuration defined");
                    return;
                }

                if (!writeTasks.Any())
                {
                    _logger.Info("HandleOverwriteItemsAsync() - no updated task, no overwrite necessary");
                    return;
                }

                var document =
                    await _polarionRestClient.GetDocumentAsync(RootId, _documentConfiguration, cancellationToken);
                if (!document.IsSuccess)
                {
                    throw new ApiConnectorException($"Cannot load document '{_documentConfiguration}'");
                }

                if (document.Item.Relationships.BranchedFrom == null)
                {
                    _logger.Info(
                        $"HandleOverwriteItemsAsync() - document '{_documentConfiguration}' is not branched, do nothing.");
                    return;
                }

                var linkRoles = await _polarionRestClient.GetLinkRolesAsync(RootId, cancellationToken);
                if (!linkRoles.IsSuccess)
                {
                    throw new ApiConnectorException($"Cannot load link roles for project '{RootId}'");
                }

                if (linkRoles.Items.All(role => role.Id.Id != WorkItemLink.BranchedFromLinkRole))
                {
                    throw new ApiConnectorException(
                        "Workitem link role 'branched_from' is not defined.");
                }

                var items = new ConcurrentBag<(RestHierarchyItemRead, RestPolarionItem, WorkItem)>();
                var parallelOptions = new ParallelOptions
                {
                    MaxDegreeOfParallelism = ((IApiSetting)_polarionSettings).MaxConcurrentTasks,
                    CancellationToken = cancellationToken
                };
                await Parallel.ForEachAsync(
                    writeTasks,
                    parallelOptions,
                    async (task, token) =>
                    {
                        if (task.Element is not RestPolarionItem item)
                        {
                            return;
                        }

                        IKeyWorkItem keyWorkItem = item;
                        var workItemResult = await _polarionRestClient.GetWorkItemByKeyAsync(
                                $"{keyWorkItem.ProjectId}/{keyWorkItem.WorkitemId}",
                                null,
                                token)
                            .ConfigureAwait(false);
                        if (!workItemResult.IsSuccess)
                        {
                            return;
                        }

                        if (!workItemResult.Item.Customfields.Exists(item.Id.Equals))
                        {
                            return;
                        }

                        var hierarchyItemResult = await _polarionRestClient.GetWorkItemFromDocumentAsync(
                                RootId,
                                workItemResult.Item.Id,
                                token)
                            .ConfigureAwait(false);
                        if (!hierarchyItemResult.IsSuccess)
                        {
                            return;
                        }

                        if (hierarchyItemResult.Item.Type == DocumentItemType.HeadingCell)
                        {
                            items.Add((hierarchyItemResult.Item, item, workItemResult.Item));
                        }
                    });

                await OverwriteItemsAsync(RootId, items, cancellationToken);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "HandleOverwriteItemsAsync() - error happened.");
                throw;
            }
            finally
            {
                _logger.Info("HandleOverwriteItemsAsync() - exit.");
            }
        }
#endif
        #endregion
    }
}
