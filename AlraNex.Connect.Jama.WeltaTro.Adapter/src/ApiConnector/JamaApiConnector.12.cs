/*
 * Runs the write phase of a sync against Jama in a fixed order: creates, property updates, diagram
 * image updates, deletes, then EA links. Each phase reports through its own progress scope and
 * pauses between calls. When a create returns a Jama id, that id is mapped to the task's
 * intermediate object id in readerData, and the create is passed to the sort and hierarchy
 * service. UpdateItemCoreAsync writes a description value into one item. It patches the item when
 * the item already has a description, and otherwise sends a full put rebuilt from the item's
 * current field values.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Services;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Extensions;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Extensions;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Services;
using MelteBex.Components.Jama.OpenApi.Model;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.Dto.Filter;
using MelteBex.WeltaTro.Contracts.Dto.Setting;
using Newtonsoft.Json;
using System.Diagnostics;
using Task = System.Threading.Tasks.Task;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
public partial class JamaApiConnector : JamaApiBaseConnector
{
    #region SYNCHRONIZATION STRATEGY

	#region SYNCHRONIZATION IMPLEMENTATION

	#region WRITE

	/// <summary>
	/// Create tasks and set external id of created items
	/// Update tasks
	/// Diagram image update tasks
	/// Delete tasks
	/// EA links
	/// </summary>
	public override async Task SyncWriteTasksAsync(IReaderData<int> readerData, PreparedWriteTasks tasks, CancellationToken cancel)
	{
		_logger.Info("SyncWriteTasksAsync() - entering...");
		var mainStopwatch = Stopwatch.StartNew();
		try
		{
			// Clearing these caches at the start of each call keeps entries from an earlier run
			// out of this one.
			_jiraParentVersionNamesById.Clear();
			_jiraParentPortfolioTagNamesById.Clear();
			// The reader data is refreshed with the prepared tasks before any write is sent.
			_sortAndHierarchyService.UpdateReaderData(RootId, readerData, tasks, true);
			cancel.ThrowIfCancellationRequested();

			// The four scopes are nested here, but each one is disposed explicitly as soon as its
			// phase ends, so one phase's progress closes before the next phase starts.
			using var createScope = _connectorProgress.CreateScope("Create");
			{
				using var updateScope = _connectorProgress.CreateScope("Update");
				{
					using var diagramScope = _connectorProgress.CreateScope("Diagrams");
					{
						using var eaLinksScope = _connectorProgress.CreateScope("EA Links");
						{

							var executedIds = new List<int>();
							var taskCount = 0;

							//CREATE
							_logger.Info(
								$"SyncWriteTasksAsync() - create tasks: {tasks.CreateTasks.Count} ({mainStopwatch.Elapsed.TotalSeconds:0.00}s)");
							foreach (var createTask in tasks.CreateTasks)
							{
								_logger.Info("SyncWriteTasksAsync() - execute {0}: {1}; ID={2}", createTask.CommandType,
									createTask.MetaInfo, createTask.IntermediateObjectGuid.Id);

								var jamaId = await ExecuteCreateTaskAsync(createTask, readerData, cancel);
								// Only a positive id counts as a created item. For zero or less,
								// nothing is mapped or handed to the sort service, but progress
								// still advances.
								if (jamaId > 0)
								{
									readerData.MapExternalIdToEaGuid(jamaId, createTask.IntermediateObjectGuid.Id);
									executedIds.Add(jamaId);
									await _sortAndHierarchyService.AddItemAsync(createTask, cancel);
								}
								createScope.SetProgress(++taskCount, tasks.CreateTasks.Count);
								await PauseExecutionAsync(cancel);
							}

							createScope.Dispose();
							;

							//UPDATE
							taskCount = 0;
							_logger.Info(
								$"SyncWriteTasksAsync() - update tasks: {tasks.UpdateTasks.Count} ({mainStopwatch.Elapsed.TotalSeconds:0.00}s)");
							// Only update tasks that are IPropertyWriteTask run here, while
							// progress is measured against the full UpdateTasks count.
							foreach (var updateTask in tasks.UpdateTasks.OfType<IPropertyWriteTask>())
							{
								_logger.Info("SyncWriteTasksAsync() -  execute {0}: {1}; ID={2}",
									updateTask.CommandType,
									updateTask.MetaInfo, updateTask.IntermediateObjectGuid.Id);
								++taskCount;
								// An update whose intermediate id has no known Jama id is skipped
								// without a call or a progress update. taskCount still increments,
								// so the next reported value counts the skipped task.
								if (readerData.InternalToExternalIds.TryGetValue(updateTask.IntermediateObjectGuid.Id,
									    out int jamaId))
								{
									await ExecuteUpdateTaskAsync(jamaId, updateTask, readerData, cancel);
									updateScope.SetProgress(taskCount, tasks.UpdateTasks.Count);
								}

								await PauseExecutionAsync(cancel);
							}

							updateScope.Dispose();
							;

							//DIAGRAMS UPDATE
							var diagramTasks = tasks.CreateTasks.Union(tasks.UpdateTasks)
							                        .Where(task => task.CommandType == TaskType.DiagramImageUpdate).ToList();
							// Diagram tasks come from both the create and update lists, and Union
							// drops duplicates. They run after creates so that items created in
							// this run already exist.
							var diagramTaskCount = diagramTasks.Count;
							_logger.Info(
								$"SyncWriteTasksAsync() - diagram update tasks: {diagramTasks.Count} ({mainStopwatch.Elapsed.TotalSeconds:0.00}s)");
							taskCount = 0;
							foreach (var task in diagramTasks)
							{
								_logger.Info("SyncWriteTasksAsync() - execute DiagramImageUpdate: {1}; ID={2}",
									task.CommandType,
									task.MetaInfo, task.IntermediateObjectGuid.Id);
								await UpdateDiagramImageAsync(task, readerData, cancel).ConfigureAwait(false);
								diagramScope.SetProgress(++taskCount, diagramTaskCount);
								await PauseExecutionAsync(cancel);
							}

							diagramScope.Dispose();
							;

							//DELETE
							if (JamaSettings.ObsoleteItemsId > 0)
							{
								// Deletes run only when ObsoleteItemsId is positive. Otherwise the
								// whole phase is skipped and only logged.
								using var deleteScope = _connectorProgress.CreateScope("Delete");
								{
									_logger.Info(
										$"SyncWriteTasksAsync() - delete tasks: {tasks.DeleteTasks.Count} ({mainStopwatch.Elapsed.TotalSeconds:0.00}s)");
									var deleteTaskCount = 0;
									foreach (var deleteTask in tasks.DeleteTasks)
									{
										_logger.Info("SyncWriteTasksAsync() - execute {0}: {1}; ID={2}",
											deleteTask.CommandType,
											deleteTask.MetaInfo, deleteTask.IntermediateObjectGuid.Id);
										await ExecuteDeleteTaskAsync(deleteTask, readerData, cancel);
										++deleteTaskCount;
										deleteScope.SetProgress(deleteTaskCount, tasks.DeleteTasks.Count);
										await PauseExecutionAsync(cancel);
									}
								}
							}
							else
							{
								_logger.Info("SyncWriteTasksAsync() - delete tasks disabled, ObsoleteItems not present");
							}

							// One more pause comes before the EA links update, which reports
							// through the last remaining scope.
							await PauseExecutionAsync(cancel);

							//EA LINKS
							await UpdateEaLinksAsync(readerData, eaLinksScope, cancel);
						}
					}
				}
			}
		}
		finally
		{
			// The exit time is logged even when a phase throws or the call is cancelled.
			_logger.Info($"SyncWriteTasksAsync() -  exit ({mainStopwatch.Elapsed.TotalSeconds:0.00}s).");
		}
	}

	/// <summary>
	/// Writes value as the item's description and returns a SyncResult, or rethrows an ApiException
	/// that maps to Conflict.
	/// </summary>
	private async Task<SyncResult> UpdateItemCoreAsync(int itemId, JamaItem? itemToUpdate, string value, string weltaTroPropertyName, IReaderData<int> readerData, CancellationToken cancel)
	{
		// A supplied item is used as is. Only when it is null is the item loaded by id.
		var item = itemToUpdate ?? (JamaItem)await LoadItemByIdAsync(itemId, cancel, true);
		try
		{
			// With a non-null description, only the description is patched. A failed patch returns
			// Conflict directly rather than throwing.
			if (item.Description != null)
			{
				var operations = new List<RequestPatchOperation> { Item.UpdateDescription(value) };
				var result = await _jamaRestClient.PatchItemAsync(itemId, operations, cancel);
				return result.IsSuccess ? SyncResult.Success : SyncResult.Conflict;
			}
			// Without a description, a full put is needed. All current field values are rebuilt
			// from the item through JamaFieldValueHandler, so the put keeps them, and description
			// is then added to that field set.
			var requestLocation = GetRequestLocation(weltaTroPropertyName, readerData);
			var itemValueCollectionForDescription = new JamaFieldValueHandler(item.ItemType, _usersById, _lookupTypeOptionsByTypeId, _releasesById, true).PrepareValuesForDescription(item);
			var updateRequest = new RequestItem(projectid: _jamaProjectId, itemtypeid: item.ItemType.Id, location: requestLocation, fields: itemValueCollectionForDescription);
			updateRequest.Fields.Add("description", value); // add value for updating description
			// Unlike the patch above, the put goes through _callLimiter.
			await _callLimiter.ExecuteAsync(() => _jamaRestClient.PutItemAsync(itemId, updateRequest, cancel));
			return SyncResult.Success;
		}
		catch (ApiException exception)
		{
			// Any non-Conflict result, for example from a rejected put, is returned to the caller.
			// A Conflict is rethrown with the original exception.
			SyncResult syncResult = EvaluateApiException(exception);
			if (SyncResult.Conflict != syncResult) return syncResult;
			throw;
		}
	}

	#endregion WRITE

	#endregion SYNCHRONIZATION IMPLEMENTATION
    #endregion SYNCHRONIZATION STRATEGY
}
