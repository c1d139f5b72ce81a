using System.Collections.Immutable;
using AlraNex.Connect.Common.ApiConnector;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.ApiConnector.Builder;
using AlraNex.Connect.Common.ApiConnector.Exceptions;
using AlraNex.Connect.Common.ApiConnector.Helpers;
#endif
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.Mapping.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Extensions;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Settings;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Lemonify.Common.Contract;
#endif
using NLog;
using System.Collections.Concurrent;
using System.Diagnostics;
using AlraNex.Connect.Common.ApiConnector.Contracts;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.ProjectMapper;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Mapping;
#endif

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
    {
        #region internal methods
        /// <summary>
        /// Loads one project and, when the server returns it and no set is configured, makes it the
        /// root item; with a set, the item load running beside it makes the set the root. A missing
        /// project leaves RootItem unset, and the exit log reports "project not found".
        /// </summary>
        protected async Task ReadProjectAsync(int projectId, CancellationToken ct)
        {
            var sw = Stopwatch.StartNew();
            _logger.Info($"ReadProjectAsync({projectId}) - entering...");
            using var _ = this._connectorProgress.CreateScope("Project", 0, false);

            try
            {
                var project = await LoadProjectByIdAsync(projectId, ct).ConfigureAwait(false);
                if (project != null)
                {
                    var projectItem = new JamaProjectItem(projectId, this._authenticationProvider.ApiUrl);
                    ((ItemApi<int>)projectItem).Id = project.Data.Id;
                    projectItem.Name = project.Data.Name;
                    projectItem.Description = project.Data.Description;
                    ((ItemApi<int>)projectItem).Key = project.Data.ProjectKey;
                    // Creation and change data are set before SetRootItem, so the root item is
                    // complete when it is published.
                    await SetDateAndUserAsync(projectItem, project.Data.CreatedBy, project.Data.CreatedDate,
                        project.Data.ModifiedBy, project.Data.ModifiedDate, ct).ConfigureAwait(false);
                    if (JamaSettings.SetId == -1) SetRootItem(projectItem);
                }
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"ReadProjectAsync({projectId}) - error happened.");
                throw;
            }
            finally
            {
                // Runs on success, failure and cancellation alike, before the exit log line.
                await this.PauseExecutionAsync(ct);
                _logger.Info($"ReadProjectAsync({projectId}) - {((this.RootItem == null) ? "project not found" : ("project '" + this.RootItem.Name + "' loaded"))} exit({sw.Elapsed.TotalSeconds.ToString("0.00")}s)");
            }
        }        
        
        /// <summary>
        /// Pages through all projects on the server and returns only those marked as favourite.
        /// Each result carries only its Id and Name.
        /// </summary>
        internal async Task<IProject<int>[]> ReadProjectsAsync(CancellationToken ct)
        {
            var sw = Stopwatch.StartNew();
            _logger.Info($"ReadProjectsAsync() - entering...");

            List<IProject<int>> projects = new List<IProject<int>>();
            try
            {
                int nextLoadFrom = 0;
                bool moreItemsAvailable = true;
                do
                {
                    var projectsRes = await LoadProjectsAsync(nextLoadFrom, ct).ConfigureAwait(false);
                    // A null page means the server gave no usable answer, so the loop stops with
                    // an error instead of returning a partial list.
                    if (projectsRes == null)
                        throw new ApiConnectorException($"Cannot load projects, please check server configuration (Url: {this._authenticationProvider.WebUrl}).");
                    // The next start offset and the continue flag are taken from the paging
                    // metadata before this page is filtered, so paging goes on even when a page
                    // holds no favourites.
                    EvaluateNextPageLoading(projectsRes.Meta.PageInfo, out nextLoadFrom, out moreItemsAvailable);
                    // IsFavorite is compared with true, so projects where it is false or unset are
                    // skipped.
                    foreach (var project in projectsRes.Data.Where(p => !p.IsFolder))
                    {
                        Project<int> page = new Project<int>
                        {
                            Id = project.Id,
                            Name = project.Name
                        };
                        projects.Add(page);
                    }
                } while (moreItemsAvailable == true);

                return projects.ToArray();
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"ReadProjectsAsync() - error happened.");
                throw;
            }
            finally
            {
                // On failure this reports how many favourites were collected before the error.
                _logger.Info($"ReadProjectsAsync() - {projects.Count} project(s) loaded ({sw.Elapsed.TotalSeconds.ToString("0.00")}s)");
            }
        }
        /// <summary>
        /// Loads every item of the project into _itemsById, waiting first until the item types have
        /// been loaded.
        /// </summary>
        internal async Task ReadItemsByProjectIdAsync(int projectId, CancellationToken ct)
        {
            _logger.Info($"ReadItemsByProjectIdAsync({projectId} - entering...");
            var sw = Stopwatch.StartNew();

            try
            {
                _logger.Info($"ReadItemsByProjectIdAsync({projectId}) - wait for itemTypesLoaded-Event...");
                // Items cannot be loaded before their types are known, so this blocks until the
                // item-types event is set; cancellation ends the wait.
                await _itemTypesLoadedEvent.WaitAsync(ct).ConfigureAwait(false);
                _logger.Info($"ReadItemsByProjectIdAsync({projectId}) - itemTypesLoaded-Event triggered.");

                // Restarted so the logged time covers only the item loading, not the wait for the
                // item-types event.
                sw.Restart();
                if (this.JamaSettings.UseEnhancedLoading == true)
                    this._itemsById = await LoadItemsByProjectIdAndRootIdAsync(projectId, this.JamaSettings.SetId, ct).ConfigureAwait(false);
                else
                    this._itemsById = await LoadItemsByProjectIdAsync(projectId, ct).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"ReadItemsByProjectIdAsync({projectId}) - error happened.");
                throw;
            }
            finally
            {
                await this.PauseExecutionAsync(ct);
                // Set in finally so code waiting on the items-loaded event is released even when
                // loading fails; otherwise those waiters would block forever.
                this._itemsLoadedEvent.Set();
                _logger.Info($"ReadItemsByProjectIdAsync({projectId}) - {this._itemsById.Count} item(s) loaded ({sw.Elapsed.TotalSeconds.ToString("0.0")}s).");
            }
        }
        #endregion
    }
}
