using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.RestApi.Tracker;
#endif
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using NLog;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
	public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>, IPolarionApiConnector
	{
		/// <summary>
		/// Fills the id and key indexes from the configured document, or from the whole project
		/// when no document is configured, then resolves relations and flags obsolete items. On
		/// failure the error is logged and the exception rethrown, and the exit timing is logged
		/// either way.
		/// </summary>
		protected override async Task ReadItemsByProjectIdAsync(string projectId, string? documentTypeFilter, CancellationToken cancellationToken)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();

			try
			{
				_logger.Info($"{nameof(ReadItemsByProjectIdAsync)}('{projectId}', '{documentTypeFilter}') - entering...");
				ImmutableDictionary<string, IItem<string>>.Builder itemsByIdBuilder = ImmutableDictionary.CreateBuilder<string, IItem<string>>();
				ImmutableDictionary<string, IItem<string>>.Builder itemsByKeyBuilder = ImmutableDictionary.CreateBuilder<string, IItem<string>>();
				var project = await LoadProjectAndTypesAsync(projectId, documentTypeFilter, cancellationToken).ConfigureAwait(false);

				if (_documentConfiguration.IsConfigured) // load document
				{
					using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Load Document", steps: 2))
					{
						OperationResultItem<RestDocumentHierarchy> documentResult = await _polarionRestClient.GetWorkItemsByDocumentAsync(projectId, _documentConfiguration, scope, cancellationToken);

						if (!documentResult.IsSuccess)
						{
							// A server error here gets a dedicated message that asks the user to
							// open and save the document. Other failures are logged with the
							// caller stack.
							if (documentResult.StatusCode == (int)HttpStatusCode.InternalServerError)
							{
								throw new ApiConnectorException($"Cannot load document '{_documentConfiguration.LocationDocument}'.\nTo resolve this issue please open and save the document in Polarion.", new Uri("https://help.example/Polarion/frequently-asked-questions/#why-does-my-document-export-fail-with-message-cannot-load-document"));
							}
							_logger.Error($"{nameof(ReadItemsByProjectIdAsync)}('{projectId}', '{documentTypeFilter}') - error loading workitems from document '{_documentConfiguration}': {documentResult.ErrorMessage} (call stack: {string.Join(", ", documentResult.GetCallerStack())}");
							throw new ApiConnectorException($"Cannot load document '{_documentConfiguration.LocationDocument}' - {documentResult.ErrorMessage} ({documentResult.StatusCode})");
						}

						_documentHierarchy = documentResult.Item;
					}

					// Branched documents are rejected only when exporting. Reading them is still
					// allowed.
					if (_isExport && _documentHierarchy.Document.IsBranched)
					{
						throw new BranchingNotSupportedException(_documentConfiguration);
					}

					_logger.Info($"{nameof(ReadItemsByProjectIdAsync)}('{projectId}', '{documentTypeFilter}') - document {_documentHierarchy.AllItems.Count} workItem(s) loaded from server ({stopwatch.Elapsed.TotalSeconds:0.00}s).");

					await PauseExecutionAsync(cancellationToken);

					using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Prepare Items", steps: _documentHierarchy.AllItems.Count))
					{
						RestPolarionItem? titleHeading = null;

						foreach (RestHierarchyItemRead item in _documentHierarchy.AllItems)
						{
							// An entry without a work item is reported as an item failure and
							// counted as progress instead of stopping the load.
							if (item.PolarionWorkItem == null)
							{
								AddSyncResult(new ReadItemResult<string>($"ProjectId '{item.ProjectId}' - Workitem Id '{item.Id}'", SyncResult.ItemFailure));
								scope.IncreaseProgress();
								continue;
							}

							// Items for which IgnoreWorkItem returns false are skipped. They still
							// advance the progress so the scope reaches its step count.
							if (!IgnoreWorkItem(item.PolarionWorkItem))
							{
								scope.IncreaseProgress();
								continue;
							}

							RestPolarionItem restItem = new(item.ProjectId, _baseUri, this, _parentLinkRoleId);
							await restItem.ReadRestFieldValuesAsync(item.PolarionWorkItem, _polarionRestClient, _polarionSettings.MaxDiagramWidth, cancellationToken);
							await ReadEnumOptionsAsync(item.ProjectId, restItem, cancellationToken);
							restItem.IsInRecycleBin = item.IsDeleted;
							// The document position becomes the sort value, so items keep their
							// order in the document.
							restItem.SetSortValue(item.Postition.ToString());

							// A duplicate id or key overwrites the earlier entry instead of
							// throwing.
							itemsByIdBuilder[restItem.Id] = restItem;
							itemsByKeyBuilder[restItem.Key] = restItem;

							// The item is only remembered as the title heading if it is the
							// hierarchy's first heading node. If no item matches, null is passed
							// on.
							if (_documentHierarchy.FirstHeadingNode != null && _documentHierarchy.FirstHeadingNode == item)
							{
								titleHeading = restItem;
							}

							scope.IncreaseProgress();
							await PauseExecutionAsync(cancellationToken);
						}

						// The indexes must be published before SetRootItem and the parallel pass
						// below, which read from them.
						_itemsById = itemsByIdBuilder.ToImmutable();
						_itemsByKey = itemsByKeyBuilder.ToImmutable();

						// read and set document title WorkItem
						project.SetTitleHeading(titleHeading);

						// set RootItem
						SetRootItem(project);

						ParallelOptions parallelOptions = new() { CancellationToken = cancellationToken };
						// Runs only after the indexes are final, so every parallel worker sees the
						// complete item set. Cancellation stops the remaining iterations.
						Parallel.ForEach(_itemsByKey.Values.OfType<RestPolarionItem>(), parallelOptions, SetParentFromDocumentHierarchy);
					}
				}
				else // load all workitems
				{
					WorkItem[] workItems;

					// Zero steps, because the item count is unknown until the load returns.
					using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Load Items", steps: 0))
					{
						var workitemsRead = await _polarionRestClient.GetWorkItemsByProjectIdAsync(projectId, scope, cancellationToken);
						if (workitemsRead.State == OperationResultState.Error)
						{
							throw new ApiConnectorException($"Error loading workitems for project '{projectId}': {workitemsRead.ErrorMessage} ({workitemsRead.StatusCode})");
						}
						workItems = workitemsRead.Items;
					}

					await PauseExecutionAsync(cancellationToken);

					using (ConnectorProgressScope scope = _connectorProgress.CreateScope("Prepare Items", steps: workItems.Length))
					{
						_logger.Info($"{nameof(ReadItemsByProjectIdAsync)}('{projectId}', '{documentTypeFilter}') - {workItems.Length} workItem(s) loaded from server ({stopwatch.Elapsed.TotalSeconds:0.00}s).");

						foreach (WorkItem workItem in workItems)
						{
							if (!IgnoreWorkItem(workItem))
							{
								scope.IncreaseProgress();
								continue;
							}

							// Fetched before the item is built, which puts the work item type into
							// the cache.
							await GetCachedWorkItemTypeAsync(workItem.Attributes.Type, cancellationToken);
							RestPolarionItem restItem = new(projectId, _baseUri, this, _parentLinkRoleId);
							await restItem.ReadRestFieldValuesAsync(workItem, _polarionRestClient, _polarionSettings.MaxDiagramWidth, cancellationToken);
							await ReadEnumOptionsAsync(projectId, restItem, cancellationToken);
							itemsByIdBuilder[restItem.Id] = restItem;
							itemsByKeyBuilder[restItem.Key] = restItem;
							scope.IncreaseProgress();
							await PauseExecutionAsync(cancellationToken);
						}

						_itemsById = itemsByIdBuilder.ToImmutable();
						_itemsByKey = itemsByKeyBuilder.ToImmutable();

						// set RootItem
						SetRootItem(project);

						bool itemsWithMultipleParents = false;
						// setting ItemIds (aka workItem ids)
						foreach (RestPolarionItem restItem in AllItems.OfType<RestPolarionItem>())
						{
							// The |= keeps the flag set once any item reports more than one
							// parent. Every item is still processed, and a single inconsistency
							// result is added afterwards.
							itemsWithMultipleParents |= !restItem.SetItemIdValues(RootItem, _itemsByKey);
						}

						if (itemsWithMultipleParents)
						{
							AddSyncResult(new ReadGeneralResult<string>("WorkItems with multiple parents exist", SyncResult.ItemInconsistencies));
						}
					}
				}

				await PauseExecutionAsync(cancellationToken);

				// read and set relations
				await ReadItemRelations(projectId, documentTypeFilter, cancellationToken);

				_logger.Info($"{nameof(ReadItemsByProjectIdAsync)}('{projectId}', '{documentTypeFilter}') - item relations resolved ({stopwatch.Elapsed.TotalSeconds:0.00}s).");

				_connectorProgress.StepDone();

				// Tracks the key of the first parent whose name matches the obsolete title. While
				// it is empty, each item is tested through its parent. Once it is set, only items
				// whose parent's key equals it are flagged. Nothing is flagged when no obsolete title
				// is set.
				string? obsoleteItemsParentKey = string.Empty;
				foreach (RestPolarionItem item in AllItems.OfType<RestPolarionItem>())
				{
					if (!string.IsNullOrEmpty(_obsoleteItemsTitle))
					{
						if (string.IsNullOrEmpty(obsoleteItemsParentKey) && item.Parent != null)
						{
							if (item.Parent.Name.Equals(_obsoleteItemsTitle, StringComparison.InvariantCultureIgnoreCase))
							{
								item.State = ItemState.IgnoreForUpdate;
								obsoleteItemsParentKey = item.Parent.Key;
							}
						}
						else if (string.Equals(item.Parent?.Key, obsoleteItemsParentKey, StringComparison.InvariantCultureIgnoreCase))
						{
							// The key comparison ignores case, like the title comparison above.
							item.State = ItemState.IgnoreForUpdate;
						}
					}
				}
			}
			catch (Exception e)
			{
				_logger.Error(e, $"{nameof(ReadItemsByProjectIdAsync)}() - error");
				// Rethrowing with a bare throw keeps the original stack trace.
				throw;
			}
			finally
			{
				_logger.Info($"{nameof(ReadItemsByProjectIdAsync)}('{projectId}', '{documentTypeFilter}') - exit ({stopwatch.Elapsed.TotalSeconds:0.00}s).");
			}
		}
	}
}
