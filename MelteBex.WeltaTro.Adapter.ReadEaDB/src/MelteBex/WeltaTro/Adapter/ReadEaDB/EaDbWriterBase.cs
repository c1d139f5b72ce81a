using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.EaDb.Enums;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.Extension.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.DataSupplier;
using MelteBex.WeltaTro.Adapter.ReadEaDB.EventHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB.OperationUtils;
#endif
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TransactionBuilder;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapters;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Adapters.Facilities;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
	/// <inheritdoc />
	public abstract class EaDbWriterBase : AbstractWriteAdapter<EaDbTaskTransaction>
	{
		/// <summary>
		/// Shared by all instances; log entries do not identify which database they came from.
		/// </summary>
		private static readonly ILogger _logger = LogManager.CreateLogger<EaDbWriterBase>();

		// VS-281: Define a delegate for the confirmation method that users can set
		public delegate bool ConfirmChangesHandler(IEnumerable<IWriteTask> updateTasks, IEnumerable<IWriteTask> createTasks, IEnumerable<IWriteTask> deleteTasks);
		// VS-281: A property/field to store the confirmation method set by users
		private ConfirmChangesHandler _confirmChangesHandler;

		// VS-819: Initialize the ExistingTasks field
		private readonly Dictionary<string, ISqlWriteCache> _existingTasks = new Dictionary<string, ISqlWriteCache>();
		private readonly string _databasePath;
		private readonly ISqlFactory _sqlFactory;
		private readonly Func<IModelReader, IModelReader> _converterFactory;
		internal IEnumerable<IMapBase> pendingEntries;
		/// <summary>
		/// Built from nameof parts, so it reads "System.Data.OleDb.OleDbException (0x80004005):
		/// File sharing lock". IsFileLockException looks for it as a substring anywhere in an
		/// exception's message chain.
		/// </summary>
		internal const string FileSharingLockMessage = nameof(System) + "." + nameof(System.Data) + "." + nameof(System.Data.OleDb) + "." + nameof(System.Data.OleDb.OleDbException) + " (0x80004005): File sharing lock";

		internal abstract ISqlWriteCache ResolveElement(IWriteTask task);

		internal abstract IEnumerable<IWriteTask> OrderDependentTasks(IEnumerable<IWriteTask> tasks);

		internal string ConnectionString => _databasePath;

		internal ISqlFactory Factory => _sqlFactory;

		internal Func<IModelReader, IModelReader> ConverterFactory => _converterFactory;

		internal Dictionary<string, ISqlWriteCache> ElementsByKey => _existingTasks;

		/// <summary>
		/// Transactions are started only when the DISABLE_DB_TRANSACTION setting is unset or
		/// differs from the disabled value. Otherwise the factory's Transaction may stay null,
		/// which is why StartTransaction, CloseTransaction and RollbackTransaction all use ?.
		/// </summary>
		public EaDbWriterBase(
			string providerString,
			DbConnection dbConnection,
			Func<IModelReader, IModelReader> converterFactory,
			ConfirmChangesHandler confirmChangesHandler)
		{
			_sqlFactory = SqlFactoryProvider.InitializeFactory(providerString, dbConnection);
			_sqlFactory.DbConnection = dbConnection;
			_converterFactory = converterFactory;
			_databasePath = dbConnection.ConnectionString; 

			// VS-281: Store the confirmation delegate
			_confirmChangesHandler = confirmChangesHandler;

            bool disableTransactions = false;

			var envValue = WeltaTroSettingsManager.GetSetting(Constant.DISABLE_DB_TRANSACTION);
            if (!string.IsNullOrEmpty(envValue))
            {
                // The comparison ignores case. Any other non-empty value leaves transactions
                // enabled.
                if (envValue.Equals(Constant.DB_TRANSACTION_DISABLED_VALUE, StringComparison.InvariantCultureIgnoreCase))
                {
                    _logger.LogDebug("Database transactions are disabled.");
                    disableTransactions = true;
                }
            }

            if (!disableTransactions)
            {
                _sqlFactory.InitWriteTransaction(dbConnection);
            }
        }

		/// <summary>
		/// Delete tasks are skipped here. Only creates and updates are scheduled without their
		/// references.
		/// </summary>
		protected override void StoreNewElementWithoutReferences(EaDbTaskTransaction taskTransaction, IWriteTask task)
		{
			ApplyToElement(task, cache =>
			{
				try
				{
					if (task.CommandType != TaskType.Delete)
					{
						cache.ScheduleUpdateTask(task);
					}
				} catch (ColumnOverflowException) {
					throw;
				} catch (Exception ex)
				{
					throw new ReadEaDbElementException("Error in StoreNewElementWithoutReferences", task.IntermediateObjectGuid, task.MetaInfo, ex);
				}
			});
		}
		protected override void StoreNewElementWithReferences(EaDbTaskTransaction taskTransaction, IWriteTask task)
		{
			ApplyToElement(task, cache =>
			{
				try
				{
					if (task.CommandType == TaskType.Delete)
					{
						cache.ScheduleSelectTask(task);
					}
					else
					{
						cache.ScheduleInsertTask(task);
					}
				} catch (ColumnOverflowException) {
					throw;
				} catch (Exception ex)
				{
					throw new ReadEaDbElementException("Error in StoreNewElementWithReferences", task.IntermediateObjectGuid, task.MetaInfo, ex);
				}
			});
		}
		protected override void HandleNewElementReferences(EaDbTaskTransaction taskTransaction, IWriteTask task)
		{
			ApplyToElement(task, cache =>
			{
				try
				{
					cache.ScheduleSelectTask(task);
				} catch (ColumnOverflowException) {
					throw;
				} catch (Exception ex)
				{
					throw new ReadEaDbElementException("Error in HandleNewElementReferences", task.IntermediateObjectGuid, task.MetaInfo, ex);
				}
			});
		}
		protected override void UpdateElement(EaDbTaskTransaction taskTransaction, IWriteTask task)
		{
			ApplyToElement(task, cache =>
			{
				try
				{
					cache.ScheduleDeleteTask(task);
				} catch (ColumnOverflowException) {
					throw;
				} catch (Exception ex)
				{
					throw new ReadEaDbElementException("Error in UpdateElement", task.IntermediateObjectGuid, task.MetaInfo, ex);
				}
			});
		}
		protected override void DeleteElement(EaDbTaskTransaction taskTransaction, IWriteTask task)
		{
			ApplyToElement(task, cache =>
			{
				try
				{
					cache.ScheduleCommitTask(task);
				} catch (ColumnOverflowException) {
					throw;
				} catch (Exception ex)
				{
					throw new ReadEaDbElementException("Error in DeleteElement", task.IntermediateObjectGuid, task.MetaInfo, ex);
				}
			});
		}

		/// <summary>
		/// The message chain is walked from the outer exception inward. ex must be non-null on
		/// entry because the loop reads Message before the first null check.
		/// </summary>
		internal static bool IsFileLockException(Exception ex)
		{
			do
			{
				if (ex.Message.Contains(FileSharingLockMessage))
					return true;
				ex = ex.InnerException;
			}
			while (ex != null);
			return false;
		}
		
		internal void RollbackTaskTransaction(ITaskTransaction taskTransaction, EaDbTaskTransaction writeTask)
		{
			if (writeTask != null)
			{
				RollbackTransaction(writeTask);
			}
			else
			{
				RollbackTransaction(taskTransaction);
			}
		}

		/// <summary>
		/// The *Safely wrappers collect every error except column overflow, so one bad task does
		/// not stop the run. The callback runs in finally, so progress advances even for failed
		/// tasks.
		/// </summary>
		internal void DeleteElementSafely(EaDbTaskTransaction taskTransaction, IWriteTask task, ExceptionAggregator errorAccumulator, Action updateCallback)
		{
			try
			{
				DeleteElement(taskTransaction, task);
			} catch (ColumnOverflowException)
			{
				throw;
			} catch (Exception ex)
			{
				errorAccumulator.Handle(ex);
			} finally
			{
				updateCallback();
			}
		}
		
		internal void StoreNewElementSafely(EaDbTaskTransaction taskTransaction, IWriteTask task, ExceptionAggregator errorAccumulator, Action updateCallback)
		{
			try
			{
				StoreNewElementWithoutReferences(taskTransaction, task);
			} catch (ColumnOverflowException)
			{
				throw;
			} catch (Exception ex)
			{
				errorAccumulator.Handle(ex);
			} finally
			{
				updateCallback();
			}
		}

		internal void StoreElementWithReferencesSafely(EaDbTaskTransaction taskTransaction, IWriteTask task, ExceptionAggregator errorAccumulator, Action updateCallback)
		{
			try
			{
				StoreNewElementWithReferences(taskTransaction, task);
			} catch (ColumnOverflowException)
			{
				throw;
			} catch (Exception ex)
			{
				errorAccumulator.Handle(ex);
			} finally
			{
				updateCallback();
			}
		}

		internal void HandleReferencesSafely(EaDbTaskTransaction taskTransaction, IWriteTask task, ExceptionAggregator errorAccumulator, Action updateCallback)
		{
			try
			{
				HandleNewElementReferences(taskTransaction, task);
			} catch (ColumnOverflowException)
			{
				throw;
			} catch (Exception ex)
			{
				errorAccumulator.Handle(ex);
			} finally
			{
				updateCallback();
			}
		}
		
		internal void UpdateElementSafely(EaDbTaskTransaction taskTransaction, IWriteTask task, ExceptionAggregator errorAccumulator, Action updateCallback)
		{
			try
			{
				UpdateElement(taskTransaction, task);
			} catch (ColumnOverflowException)
			{
				throw;
			} catch (Exception ex)
			{
				errorAccumulator.Handle(ex);
			} finally
			{
				updateCallback();
			}
		}

		/// <summary>
		/// Runs the synchronous Save on the thread pool. Exceptions surface through the returned
		/// task.
		/// </summary>
		public override Task<ISet<Identifier>> SaveAsync(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
		{
			return Task.Run(() => Save(repository, from, to, options));
		}
		protected override EaDbTaskTransaction StartTransaction(ITaskTransaction taskTransaction)
		{
            EaDbTaskTransaction writeTask = new EaDbTaskTransaction(taskTransaction);
            _sqlFactory.Transaction?.Start();
            return writeTask;
		}
		protected override void CloseTransaction(EaDbTaskTransaction taskTransaction)
		{
            _sqlFactory.Transaction?.Commit();
        }
        protected override void RollbackTransaction(ITaskTransaction taskTransaction)
        {
            _sqlFactory.Transaction?.Rollback();
        }

		/// <summary>
		/// The phase order is: delete references and deletions; then references whose targets are
		/// all settled; then packages, models, classes and event flows; then the remaining
		/// elements, each once its owner is no longer pending; then flagged updates; then flagged
		/// creates. Commit happens only if no error was collected.
		/// </summary>
		public override void ExecuteTask(ITaskTransaction taskTransaction, SaveOptions options) 
		{
			_logger.LogInformation("ExecuteTask");
			
			_sqlFactory.ClearCaches();
			_sqlFactory.EnableCaches();
			
			_logger.LogInformation("Received {taskCount} tasks from reading", taskTransaction.WriteTasks.TaskCount);

			var errorAccumulator = new ExceptionAggregator(IsFileLockException, ex =>
			{
				if (IsFileLockException(ex))
				{
					return new FatalRepositoryWriteException("The database file is locked by another process", null);
				}
				return ex;
			});

			object brokenEaConnectors = null;
			int brokenEaConnectorsCounter = 0;
			// This cleanup runs before StartTransaction, so a rollback later in the run does not
			// restore the deleted connectors. Failures are only logged and do not stop the write.
			try
			{
				//Remove alle connectors that are broken
				DbCommand cleanupBrokenEaConnectorsCommand = _sqlFactory.DbConnection.CreateCommand();
				cleanupBrokenEaConnectorsCommand.CommandText = @"
            SELECT COUNT(*) FROM t_connector WHERE 
            (Start_Object_ID NOT IN (SELECT Object_ID FROM t_object)) 
            OR (End_Object_ID NOT IN (SELECT Object_ID FROM t_object));";
				brokenEaConnectors = cleanupBrokenEaConnectorsCommand.ExecuteScalar();
				brokenEaConnectorsCounter = Convert.ToInt32(brokenEaConnectors);
				if (brokenEaConnectorsCounter > 0) 
				{
					_logger.Log(LogLevel.Information, "Removed {brokenElementsCount} broken elements", brokenEaConnectorsCounter);

					DbCommand deleteCommand = _sqlFactory.DbConnection.CreateCommand();
					deleteCommand.CommandText = @"
							DELETE FROM t_connector WHERE 
                                (Start_Object_ID NOT IN (SELECT Object_ID FROM t_object)) 
                                or (End_Object_ID NOT IN (SELECT Object_ID FROM t_object));";
					deleteCommand.ExecuteNonQuery();
				}
			}
			catch (Exception any)
			{
				_logger.LogWarning(any, "Error during cleanup of broken EA connectors");
			}

			_logger.LogDebug("Call StartTransaction");
			DatabaseCommandHelper.ApplySchemaChange(_sqlFactory, EaTable.t_connector.ToString());
			DatabaseCommandHelper.ApplySchemaChange(_sqlFactory, EaTable.t_diagramlinks.ToString());
			DatabaseCommandHelper.ApplySchemaChange(_sqlFactory, EaTable.t_diagramobjects.ToString());
			DatabaseCommandHelper.ApplySchemaChange(_sqlFactory, EaTable.t_attribute.ToString());
			DatabaseCommandHelper.ApplySchemaChange(_sqlFactory, EaTable.t_diagram.ToString());
			DatabaseCommandHelper.ApplySchemaChange(_sqlFactory, EaTable.t_object.ToString());
			bool innerExceptionCheck = false;
			var lastReportedProgress = -1;
			EaDbTaskTransaction writeTask = null;
			try
			{
				writeTask = StartTransaction(taskTransaction);

				// Flagged tasks carry the delete item statement. Unflagged creates and
				// force-updates form the reference set. Flagged creates are handled last as plain
				// creates.
				var createReferences = new HashSet<IWriteTask>(taskTransaction.WriteTasks.CreateTasks.Where(IsUnflaggedTask).Union(taskTransaction.WriteTasks.ForceUpdateTasks.Where(IsUnflaggedTask)));
				var createTasks = taskTransaction.WriteTasks.CreateTasks.Where(IsFlaggedTask).ToList(); // VS-324 delete also items which were added after push
				var deletedUpdateTasks = taskTransaction.WriteTasks.UpdateTasks.Where(IsFlaggedTask).ToList();
				var updateTasks = taskTransaction.WriteTasks.UpdateTasks.Where(IsUnflaggedTask).ToHashSet(); // IE-144: deleted elements which are not existing yet are skipped
				var deleteTasks = taskTransaction.WriteTasks.DeleteTasks.Where(IsFlaggedTask).ToList(); // VS-324 delete also items which were added after push
				var deleteReferences = new HashSet<IWriteTask>(taskTransaction.WriteTasks.DeleteTasks.Where(IsUnflaggedTask));
				// Run before totalCount is read, so TaskCount reflects whatever FixWriteTasks
				// leaves in the transaction.
				FixWriteTasks(createReferences, updateTasks, deleteReferences);
				long totalCount = taskTransaction.WriteTasks.TaskCount;

				// VS-281: Execute the confirmation prompt and check if the user wants to proceed
				if (_confirmChangesHandler != null)
				{
					// The handler receives the unfiltered update, create and delete lists, not the
					// flagged and unflagged splits built above.
					bool confirmed = _confirmChangesHandler(
						taskTransaction.WriteTasks.UpdateTasks,
						taskTransaction.WriteTasks.CreateTasks,
						taskTransaction.WriteTasks.DeleteTasks);

					if (!confirmed)
					{
						// VS-281: Rollback the transaction if the user cancels
						RollbackTaskTransaction(taskTransaction, writeTask);
						_logger.LogInformation("Write operation cancelled by user callback.");
						// A cancelled confirmation returns without an exception, so callers cannot
						// tell it apart from a completed write by the result alone.
						return; // Exit the method gracefully.
					}
				}
				// VS-281: End of confirmation logic.

				long globalCounter = 0;
				Action deactivateCachesAndCallProgressReporter = () =>
				{
					// Progress is counted in per-mille steps and reported only when a new step is
					// reached. For example, with totalCount 4000 and globalCounter 2, the step is
					// 0; at globalCounter 4 it becomes 1 and is reported once. The counter is
					// incremented after the check, so the value reported is the count before the
					// current task.
					var currentProgress = (int) Math.Floor((double) globalCounter * 1000 / totalCount);
					if (currentProgress > lastReportedProgress)
					{
						options?.ReportProgress(EaDbConnectionProvider.SanitizeConnectionString(_databasePath), globalCounter, totalCount);
						lastReportedProgress = currentProgress;
					}

					Interlocked.Increment(ref globalCounter);
				};
				var deactivateCachesInitCounter = 0;

				// Advances progress only on every second call. Tasks routed through this callback
				// therefore count as half a step each: four calls move globalCounter by two.
				Action deactivateCachesAndRepopulate = () =>
				{
					if (Interlocked.Increment(ref deactivateCachesInitCounter) % 2 == 0)
						deactivateCachesAndCallProgressReporter();
				};

				// Dependency order is reversed for deletes, so items are deleted in the opposite
				// order from how OrderDependentTasks ranks them. Flagged delete tasks follow in
				// their given order.
				IEnumerable<IWriteTask> orderedDeleteReferences = OrderDependentTasks(deleteReferences).Reverse();
				_logger.LogInformation("Executing {deleteTaskCount} normal delete tasks", deleteReferences.Count);
				IEnumerable<IWriteTask> normalDeleteTasks = orderedDeleteReferences.Concat(deleteTasks);

				foreach (var deleteTask in normalDeleteTasks.WithCancellation(taskTransaction.CancellationToken))
				{
					DeleteElementSafely(writeTask, deleteTask, errorAccumulator, deactivateCachesAndCallProgressReporter);
				}

				// The caches are reset after the deletions so that later phases start from fresh
				// cache state.
				_sqlFactory.DisableCaches();
				_sqlFactory.ClearCaches();
				_sqlFactory.EnableCaches();

				updateTasks.UnionWith(createReferences);

				// This is the same set as updateTasks, not a copy. Removals below shrink
				// updateTasks too.
				HashSet<IWriteTask> lostAndFoundReferenceTasks = updateTasks;
				var createdIds = new HashSet<Identifier>(lostAndFoundReferenceTasks
					.Where(pending => pending.CommandType != TaskType.Delete)
					.Select(pending => pending.IntermediateObjectGuid));
				var deletedIds = new HashSet<Identifier>(lostAndFoundReferenceTasks
					.Where(pending => pending.CommandType == TaskType.Delete)
					.Select(pending => pending.IntermediateObjectGuid));

				_logger.LogInformation("Executing {elementReferenceCount} normal reference tasks", lostAndFoundReferenceTasks.Count);

				while (lostAndFoundReferenceTasks.Any())
				{
					// A task is ready only when none of its reference targets is still waiting to
					// be created or deleted in this set. Processing a task removes its id, which
					// can make further tasks ready on the next pass.
					var unFoundReferenceTasks = lostAndFoundReferenceTasks
						.Where(pending => pending.IntermediateReferences
							.Select(reference => reference.Target)
							.All(id => !createdIds.Contains(id) && !deletedIds.Contains(id)))
						.ToList();
					_logger.LogDebug(" number of not found reference tasks we have to proceed is {referenceTasksCount}", unFoundReferenceTasks.Count);

					var loopProcessedSomething = false;
					foreach (var referenceTask in unFoundReferenceTasks.WithCancellation(taskTransaction.CancellationToken))
					{
						_logger.LogTrace(" store element with reference {commandType} {guid}", referenceTask.CommandType, referenceTask.IntermediateObjectGuid);

						loopProcessedSomething = true;

						if (referenceTask.CommandType == TaskType.Create || referenceTask.CommandType == TaskType.Delete)
						{
							StoreElementWithReferencesSafely(writeTask, referenceTask, errorAccumulator, deactivateCachesAndCallProgressReporter);
						}
						else if (referenceTask.CommandType == TaskType.Update)
						{
							UpdateElementSafely(writeTask, referenceTask, errorAccumulator, deactivateCachesAndCallProgressReporter);
						}
						lock (lostAndFoundReferenceTasks)
						{
							lostAndFoundReferenceTasks.Remove(referenceTask);
							if (referenceTask.CommandType != TaskType.Delete)
							{
								createdIds.Remove(referenceTask.IntermediateObjectGuid);
							}
							else
							{
								deletedIds.Remove(referenceTask.IntermediateObjectGuid);
							}
						}

					}
					// No task was ready, so the remaining ones wait on each other or on ids that
					// never clear. They fall through to the owner-based phases below; only the
					// first 20 pending ids are logged.
					if (!loopProcessedSomething)
					{
						_logger.LogWarning("Break for : {notFoundReferenceTask}", string.Join("\n", createdIds.Concat(deletedIds).Take(20).Select(id => id.Id)));
						break;
					}
				}

				_sqlFactory.DisableCaches();

				var notCreatedReferenceTasks = lostAndFoundReferenceTasks;
				var pendingIds = new HashSet<Identifier>(notCreatedReferenceTasks.Select(pending => pending.IntermediateObjectGuid));
				_logger.LogInformation("Number of LaF reference tasks: {lostAndFoundCreateReferenceTasks}", notCreatedReferenceTasks.Count);

				// The list is materialised before iterating because the loop removes items from
				// notCreatedReferenceTasks.
				foreach (var task in OrderDependentTasks(notCreatedReferenceTasks.Where(pending => pending.CommandType == TaskType.Create)).WithCancellation(taskTransaction.CancellationToken).ToList())
				{
					var objectType = task.MetaInfo.GetInfoTag(InMemoryDb.INFO_KEY_ELEMENT_TYPE);
					var connectorType = task.MetaInfo.GetInfoTag(InMemoryDb.INFO_KEY_CONNECTOR_TYPE);

					_logger.LogTrace(" store element with reference {commandType} {guid}", task.CommandType, task.IntermediateObjectGuid);

					// Packages, models, classes and event-flow connectors are stored with their
					// references at once and leave the pending set. Every other created element is
					// stored without references and stays pending, so its references are handled
					// in the owner loop below.
					if (objectType == ElementType.Package || objectType == ElementType.Model || objectType == ElementType.Class
					    || connectorType == ConnectorType.EventFlow)
					{
						StoreElementWithReferencesSafely(writeTask, task, errorAccumulator, deactivateCachesAndCallProgressReporter);
						pendingIds.Remove(task.IntermediateObjectGuid);
						notCreatedReferenceTasks.Remove(task);
					}
					else
					{
						StoreNewElementSafely(writeTask, task, errorAccumulator, deactivateCachesAndRepopulate);
					}
				}

				_logger.LogDebug("Number of packages pending creation: {notCreatedReferenceTasks}", notCreatedReferenceTasks.Count);
				_logger.LogDebug("Number of remaining references pending creation: " + pendingIds.Count.ToString());
				_logger.LogDebug("Number of remaining synchronization pending references pending creation: " + notCreatedReferenceTasks.Count.ToString());

				var processedIds = new HashSet<Identifier>();

				// A task runs only after its owner is no longer pending. Each id is handled at
				// most once, because processedIds filters repeats.
				while (notCreatedReferenceTasks.Any())
				{
					var pendingReferenceTasks = notCreatedReferenceTasks
						.Where(pending => !processedIds.Contains(pending.IntermediateObjectGuid) && !pendingIds.Contains(pending.IntermediateObjectOwnerGuid))
						.ToList();
					_logger.LogDebug("Number of pending reference tasks we have to proceed is " + pendingReferenceTasks.Count.ToString());

					var loopProcessedSomething = false;
					foreach (var task in pendingReferenceTasks.WithCancellation(taskTransaction.CancellationToken))
					{
						_logger.LogTrace(" store element with reference {commandType} {guid}", task.CommandType, task.IntermediateObjectGuid);

						loopProcessedSomething = true;

						if (task.CommandType == TaskType.Create)
						{
							HandleReferencesSafely(writeTask, task, errorAccumulator, deactivateCachesAndRepopulate);
						}
						else if (task.CommandType == TaskType.Delete)
						{
							HandleReferencesSafely(writeTask, task, errorAccumulator, deactivateCachesAndCallProgressReporter);
						}
						else if (task.CommandType == TaskType.Update)
						{
							UpdateElementSafely(writeTask, task, errorAccumulator, deactivateCachesAndCallProgressReporter);
						}
						pendingIds.Remove(task.IntermediateObjectGuid);
						processedIds.Add(task.IntermediateObjectGuid);
						notCreatedReferenceTasks.Remove(task);
					}
					// If nothing could run, the owners left in pendingIds never cleared. This is
					// recorded as an error, so the run ends in rollback and an AggregateException.
					if (!loopProcessedSomething)
					{
						_logger.LogError("Unresolved references: {missingReferences}", string.Join("\n", pendingIds.Select(id => id.Id)));
						errorAccumulator.Handle(new ApplicationException(string.Format("Missing references: {0}", string.Join("\n", pendingIds.Select(id => id.Id)))));
						break;
					}
				}

				_logger.LogInformation("Number of synchronization update tasks: {updateTasksCount}", deletedUpdateTasks.Count);
				foreach (var task in deletedUpdateTasks.WithCancellation(taskTransaction.CancellationToken))
				{
					UpdateElementSafely(writeTask, task, errorAccumulator, deactivateCachesAndRepopulate);
				}

				_logger.LogInformation("Executing {createTaskCount} normal create tasks", createTasks.Count);
				foreach (var createTask in createTasks.WithCancellation(taskTransaction.CancellationToken))
				{
					StoreElementWithReferencesSafely(writeTask, createTask, errorAccumulator, deactivateCachesAndRepopulate);
				}

				// A cancelled run skips the final 100% report but still reaches the commit below
				// when no error was collected.
				if (taskTransaction.CancellationToken.IsCancellationRequested)
				{
					_logger.LogInformation("Task was cancelled");
				}
				else
				{
					options?.ReportProgress(EaDbConnectionProvider.SanitizeConnectionString(_databasePath), totalCount, totalCount);
					_logger.LogInformation("All data saved");
				}
			} catch (ColumnOverflowException exException)
			{
				_logger.LogError(exException, "Value too long exception: Value too long for database column");
				RollbackTaskTransaction(taskTransaction, writeTask);
				throw;
			} catch (GenericTransactionException exTransaction)
			{
				errorAccumulator.Handle(exTransaction);
				innerExceptionCheck = true;
				_logger.LogDebug("Catch transaction exception");
				_logger.LogError(exTransaction, "Catch transaction exception");
			} catch (Exception ex)
			{
				// Collect is used here, while the task wrappers use Handle. Either way HasErrors
				// decides commit or rollback below.
				errorAccumulator.Collect(ex);
				_logger.LogDebug("Catch exception");
				_logger.LogError(ex, "Exception");
			}
			// writeTask is null if StartTransaction threw. CloseTransaction does not use its
			// argument, so the commit still goes through _sqlFactory.
			if (!errorAccumulator.HasErrors()) //no errors found -> commit
			{
				_logger.LogInformation("Close transaction");
				CloseTransaction(writeTask);
				
			}
			else
			{
				_logger.LogError("Error occurred during update and no transaction was used");
				if (!innerExceptionCheck)
				{
					RollbackTaskTransaction(taskTransaction, writeTask);
				}
				throw errorAccumulator.ToAggregateException();
			}
		}

		public override ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
		{
			// Equal versions have no difference, so nothing is read or written and an empty set is
			// returned.
			if (from == to)
				return new HashSet<Identifier>();

			_logger.LogDebug("Calculating difference between repository versions");

			var fromModelView = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.All);
			_logger.LogDebug("Created source model view");
			var toModelView = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.All);
			_logger.LogDebug("Created target model view");

			var transactionIds = repository.Diff(fromModelView, toModelView, ReferenceConstraints.Public, ReferenceConstraints.Private);
			// Identifiers held by LostAndFound are always written as well, even when the diff does
			// not list them.
			transactionIds.UnionWith(LostAndFound.Instance.Identifiers);

			_logger.LogDebug("Invoke model reader factories");

			var fromReader = _converterFactory(fromModelView);
			var toReader = _converterFactory(toModelView);

			_logger.LogDebug("Run transaction builders");

			var transactionCoordinator = new EaDbTransactionCoordinator(fromReader, toReader, this);
			_logger.LogDebug("Write transactions");

			return transactionCoordinator.Write(transactionIds, options);
		}

		/// <summary>
		/// A null task, or one that ResolveElement maps to no cache, is logged and skipped without
		/// an error. Exceptions from the action are logged and rethrown unchanged.
		/// </summary>
		internal void ApplyToElement(IWriteTask task, Action<ISqlWriteCache> onReferencesAvailable)
		{
			if (task == null)
			{
				_logger.LogError("Task is null - No desired write action determined");
			} 
			else
			{
				_logger.LogIfTraceEnabled(() => task.MetaInfo.ToInvariantString());
			}

			var eaBoxTask = ResolveElement(task);

			if (eaBoxTask == null)
			{
				if (task != null)
				{
					_logger.LogDebug("No Task created - meta info \t" + task.MetaInfo + "\tguid info\t" + (string)task.IntermediateObjectGuid);
				}
				else
				{
					_logger.LogDebug("No Task created - element not logged due to empty task information");
				}
				return;
			}

			try
			{
				onReferencesAvailable(eaBoxTask);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex,
					"No references added");
				throw;
			}
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate ProviderName, so each provider name can be
		/// registered only once per writer.
		/// </summary>
		internal ISqlWriteCache RegisterElement(ISqlWriteCache element)
		{
			_existingTasks.Add(element.ProviderName, element);
			return element;
		}

		/// <summary>
		/// A task is flagged when its item-statement info tag equals the delete value. Every task
		/// is either flagged or unflagged, never both.
		/// </summary>
		internal virtual bool IsFlaggedTask(IWriteTask task) => task.MetaInfo.GetInfoTag(InMemoryDb.INFO_KEY_ITEMSTATEMENT) == InMemoryDb.INFO_VALUE_DELETE;

		internal bool IsUnflaggedTask(IWriteTask task) => !IsFlaggedTask(task);
	}
}
