/*
 * Writes the differences between two states of an intermediate repository into a model database,
 * using SQL processors chosen by each task's element-type tag. Save builds views of both states,
 * diffs them, converts both through the supplied converter factory and hands the change set and
 * this writer to a transaction coordinator. ExecuteTask first rewrites tasks that duplicate
 * existing rows, using collectors preloaded from the database. It then deletes, creates and
 * updates in dependency order, collecting per-task errors and reporting progress. All processors
 * share one SQL factory and one set of caches; the factory's write transaction is committed at the
 * end, or rolled back when errors other than a transaction failure were collected.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TransactionBuilder;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ModelViews;
using NLog;
#pragma warning disable CA1859

#pragma warning disable CA1031

#pragma warning disable SA1503

namespace MelteBex.WeltaTro.Adapter.ReadEaDB;

/// <summary>
/// The adapter transaction type is EaDbTaskTransaction. Each instance keeps its factory,
/// processors, processor caches and duplicate collectors across ExecuteTask calls.
/// </summary>
public class EaDbWriter : AbstractWriteAdapter<EaDbTaskTransaction>
{
    /// <summary>
    /// Kept only so a sanitized form of it can be passed to progress callbacks.
    /// </summary>
    private readonly string _connectionString;

    /// <summary>
    /// Passed to every processor and collector; ExecuteTask also uses its Transaction, caches and
    /// DbConnection directly.
    /// </summary>
    private readonly ISqlFactory _sqlFactory;

    /// <summary>
    /// Maps an element-type tag to the processor that writes that type; filled once by
    /// RegisterSqlProcessors in the constructor and read by LookupProcessor.
    /// </summary>
    private readonly IDictionary<string, ISqlProcessor> _processors =
        new Dictionary<string, ISqlProcessor>();

    /// <summary>
    /// Applied to both the from view and the to view in Save, before the coordinator sees them.
    /// </summary>
    private readonly Func<IModelReader, IModelReader> _converterFactory;

    /// <summary>
    /// Built on the first FixWriteTasks call and then kept, so the rows each collector loaded and
    /// the entries it registered persist across runs of this writer.
    /// </summary>
    private IEnumerable<IDuplicatePropertyCollector>? _duplicatePropertyCollectors;

    private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Held apart from _processors so SyncPropertyModuleProcessorIds can keep its CurrentId aligned
    /// with the module processor's ReservedId.
    /// </summary>
    private ISqlProcessor? _propertyModuleProcessorGroup;

    private ISqlProcessor? _propertyModuleProcessor;

    /// <summary>
    /// Set only by the four-argument constructor; when it is null, ExecuteTask skips the
    /// confirmation step.
    /// </summary>
    private ConfirmChangesHandler? _confirmChangesHandler;

    /// <summary>
    /// IsContainedIn matches this as a substring of each message along an exception's inner chain;
    /// a match lets the error collector replace the exception with a FatalRepositoryWriteException.
    /// </summary>
    internal const string _fileSharingLock =
        "System.Data.OleDb.OleDbException (0x80004005): File sharing lock";

    /// <summary>
    /// Receives the update, create and delete lists before any row is written; returning false
    /// rolls back and ends ExecuteTask without writing or throwing.
    /// </summary>
    public delegate bool ConfirmChangesHandler(IEnumerable<IWriteTask> updateTasks, IEnumerable<IWriteTask> createTasks,
    IEnumerable<IWriteTask> deleteTasks);

    #region .ctor

    /// <summary>
    /// Adds the confirmation hook on top of the three-argument constructor, which runs first and
    /// does all the setup.
    /// </summary>
    public EaDbWriter(
        string providerString,
        DbConnection dbConnection,
        Func<IModelReader, IModelReader> converterFactory,
        ConfirmChangesHandler? confirmChangesHandler) : this(providerString, dbConnection, converterFactory)
    {
        _confirmChangesHandler = confirmChangesHandler;
    }

    /// <summary>
    /// Sets up the factory, the optional write transaction, the processors and their shared caches;
    /// the confirmation handler stays null.
    /// </summary>
    public EaDbWriter(string providerString, DbConnection dbConnection,
        Func<IModelReader, IModelReader> converterFactory)
    {
        // The factory is chosen from the provider string; the connection is then also assigned to
        // it explicitly.
        _sqlFactory = SqlFactoryProvider.InitializeFactory(providerString, dbConnection);
        _sqlFactory.DbConnection = dbConnection;
        _converterFactory = converterFactory;
        _connectionString = dbConnection.ConnectionString;

        // True only when the setting marks the database as SQLite, in which case no write
        // transaction is initialized.
        var isDatabaseLocked = false;
        var isSqliteSetting = WeltaTroSettingsManager.GetSetting(Constants.IS_SQLITE_DATABASE);
        if (!string.IsNullOrEmpty(isSqliteSetting))
        {
            // The comparison ignores case against the invariant string of true, so "TRUE" and
            // "true" both match; an absent or empty setting leaves the flag false.
            var isSqlite = isSqliteSetting
                .Equals(true.ToInvariantString(), StringComparison.InvariantCultureIgnoreCase);
            if (isSqlite)
            {
                logger.Debug("database is sqlite. No transaction initialized.");
                isDatabaseLocked = true;
            }
        }

        if (!isDatabaseLocked)
        {
            _sqlFactory.InitWriteTransaction(dbConnection);
        }

        // Registration must come before cache sharing, because ShareProcessorCaches only hands
        // caches to processors already in _processors.
        RegisterSqlProcessors();
        ShareProcessorCaches();
    }

    #endregion .ctor

    #region AbstractWriteAdapter implementation (public)

    /// <summary>
    ///     Used for the initial save of an imported model element.
    /// </summary>
    /// <param name="taskTransaction"></param>
    /// <param name="task"></param>
    protected override void StoreNewElementWithoutReferences(EaDbTaskTransaction taskTransaction,
        IWriteTask task)
    {
        // A force-update task returns here without writing. Column overflows pass through
        // unwrapped so ExecuteTask can abort the whole run; any other failure is wrapped in
        // ReadEaDbElementException carrying the task's id and meta info.
        ExecuteWithProcessor(task, processor =>
        {
            try
            {
                if (task.CommandType == TaskType.ForceUpdateTaskItem)
                {
                    return;
                }

                processor.StoreNewElementWithoutReferences(task);
            }
            catch (ColumnOverflowException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReadEaDbElementException("Could not store the element without references",
                    task.IntermediateObjectGuid, task.MetaInfo, e);
            }
        });
    }

    protected override void StoreNewElementWithReferences(EaDbTaskTransaction taskTransaction, IWriteTask task)
    {
        // A force-update task updates the existing row together with its references instead of
        // inserting a new row; exceptions are handled as in StoreNewElementWithoutReferences.
        ExecuteWithProcessor(task, processor =>
        {
            try
            {
                if (task.CommandType == TaskType.ForceUpdateTaskItem)
                {
                    processor.UpdateElementWithReferences(task);
                }
                else
                {
                    processor.StoreNewElementWithReferences(task);
                }
            }
            catch (ColumnOverflowException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReadEaDbElementException("Could not store the element with references",
                    task.IntermediateObjectGuid, task.MetaInfo, e);
            }
        });
    }

    protected override void HandleNewElementReferences(EaDbTaskTransaction taskTransaction, IWriteTask task)
    {
        // Writes the references of an element stored earlier without them, through the same
        // processor call that the force-update branch above uses.
        ExecuteWithProcessor(task, processor =>
        {
            try
            {
                processor.UpdateElementWithReferences(task);
            }
            catch (ColumnOverflowException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReadEaDbElementException("Could not handle the references of the element",
                    task.IntermediateObjectGuid, task.MetaInfo, e);
            }
        });
    }

    /// <summary>
    /// Reached for plain updates in the resolved-reference and remaining-reference phases, and for
    /// property-group updates.
    /// </summary>
    protected override void UpdateElement(EaDbTaskTransaction taskTransaction, IWriteTask task)
    {
        ExecuteWithProcessor(task, processor =>
        {
            try
            {
                processor.UpdateElement(task);
            }
            catch (ColumnOverflowException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReadEaDbElementException("Could not update the element",
                    task.IntermediateObjectGuid, task.MetaInfo, e);
            }
        });
    }

    /// <summary>
    /// Reached for each delete task in the first phase of ExecuteTask, through TryDeleteElement.
    /// </summary>
    protected override void DeleteElement(EaDbTaskTransaction taskTransaction, IWriteTask task)
    {
        ExecuteWithProcessor(task, processor =>
        {
            try
            {
                processor.DeleteElement(task);
            }
            catch (ColumnOverflowException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReadEaDbElementException("Could not delete the element",
                    task.IntermediateObjectGuid, task.MetaInfo, e);
            }
        });
    }

    #endregion

    /// <summary>
    /// Sorts on a chain of boolean keys. Because false orders before true, on each key a task whose
    /// tag matches sorts after one that does not, and later keys only break ties. Example: a
    /// package task, first key true, follows an attribute task, first key false; between two
    /// non-package tasks the connector one comes later. LINQ ordering is stable, so tasks equal on
    /// every key keep their input order, which for a HashSet is its enumeration order.
    /// </summary>
    private IEnumerable<IWriteTask> GetElementTasksToProcess(IEnumerable<IWriteTask> updateTasks)
    {
        return updateTasks.OrderBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.PACKAGE) == Constants.PACKAGE)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.CONNECTOR) == Constants.CONNECTOR)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT) == Constants.ELEMENT)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.ATTRIBUTE) == Constants.ATTRIBUTE)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.METHOD) == Constants.METHOD)
            .ThenBy(uam =>
                uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == Constants.ELEMENT_TYPE_UML_DIAGRAM)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == Constants.CONSTRAINT)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == "")
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == Constants.ELEMENT_TYPE_LINK)
            .ThenBy(uam => uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == Constants.ELEMENT_TYPE_ASSOCIATION)
            .ThenBy(uam =>
                uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == Constants.ELEMENT_TYPE_CONNECTION)
            .ThenBy(uam =>
                uam.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == Constants.ELEMENT_TYPE_DEPENDENCY_LINK);
    }

    /// <summary>
    /// Walks the exception and then each inner exception until a message contains _fileSharingLock;
    /// if nothing in the chain matches, it returns false.
    /// </summary>
    private static bool IsContainedIn(Exception exception)
    {
        do
        {
            if (exception.Message.Contains(_fileSharingLock))
            {
                return true;
            }

            exception = exception.InnerException;
        } while (exception != null);

        return false;
    }

    /// <summary>
    /// Splits tasks on their processor-type tag. Property-group tasks skip duplicate fixing; their
    /// deletes run at the end of the delete phase, and their updates and creates run after every
    /// other phase.
    /// </summary>
    private bool IsPropertyModuleProcessorGroupTask(IWriteTask x)
    {
        return x.MetaInfo.GetInfoTag(MetaTagConstants.PROCESSOR_TYPE) ==
               Constants.PROCESSOR_TYPE_PROPERTY_GROUP;
    }

    /// <summary>
    /// Exact complement of IsPropertyModuleProcessorGroupTask, so every task lands in exactly one
    /// of the two partitions, whatever its tag holds.
    /// </summary>
    private bool IsPropertyModuleProcessorTask(IWriteTask x)
    {
        return x.MetaInfo.GetInfoTag(MetaTagConstants.PROCESSOR_TYPE) !=
               Constants.PROCESSOR_TYPE_PROPERTY_GROUP;
    }

    /// <summary>
    /// Runs all write tasks of one coordinator transaction in five phases. These are deletes;
    /// creates and updates whose references already resolve; remaining creates stored without
    /// references; the references of those remaining tasks in owner order; and finally
    /// property-group updates and creates. Per-task errors are collected and thrown together as one
    /// aggregate at the end, while a column overflow aborts at once. When nothing was collected,
    /// the factory's transaction is committed, even after cancellation.
    /// </summary>
    public override void ExecuteTask(ITaskTransaction taskTransaction, SaveOptions? options)
    {
        var isDbExceptionHappened = false;
        logger.Info("execute task");
        // The factory caches start empty for each run and are enabled for the delete phase.
        _sqlFactory.ClearCaches();
        _sqlFactory.EnableCaches();
        logger.Info("number of objects to be processed {0}", taskTransaction.WriteTasks.TaskCount);
        // Passed to the error collector as its exception mapping. A file-sharing lock anywhere in
        // the chain becomes a fatal write exception with a fixed message, and any other exception
        // is returned unchanged.
        Exception ThrowExceptionOnFileSharingLock(Exception e)
        {
            return IsContainedIn(e)
                ? new FatalRepositoryWriteException(
                    "Database is locked by EA. Make sure that EA is closed before writing to the database",
                    null)
                : e;
        }

        var exceptions = new ErrorCollector(IsContainedIn, ThrowExceptionOnFileSharingLock);
        try
        {
            // Housekeeping before writing. ExecuteScalar yields the TxnID of the first row with
            // Status 0, or null when there is none, and Convert.ToInt32(null) is 0, so the delete
            // runs only when that value converts to a positive number. Any failure, including a
            // missing table or a non-numeric value, is logged as a warning and the run continues.
            var command = _sqlFactory.DbConnection.CreateCommand();
            command.CommandText = $"SELECT TxnID FROM [{EaTable.TransactionDetails}] where Status = 0";
            var executeScalar = command.ExecuteScalar();
            var cnt = Convert.ToInt32(executeScalar);
            if (cnt > 0)
            {
                logger.Info("rows in locked state found {0}", cnt);
                var command2 = _sqlFactory.DbConnection.CreateCommand();
                command2.CommandText = $"DELETE FROM [{EaTable.TransactionDetails}] where Status = 0";
                command2.ExecuteNonQuery();
            }
        }
        catch (Exception ioe)
        {
            logger.Warn(ioe, "Table TransactionDetails not found. Unable to check for old transactions.");
        }

        logger.Debug("execute task");
        // The identity cache of each of these six tables is reset against the factory before any
        // task runs.
        IdentityCache.Reset(_sqlFactory, EaTable.Package.ToString());
        IdentityCache.Reset(_sqlFactory, EaTable.Diagram.ToString());
        IdentityCache.Reset(_sqlFactory, EaTable.Connector.ToString());
        IdentityCache.Reset(_sqlFactory, EaTable.Attribute.ToString());
        IdentityCache.Reset(_sqlFactory, EaTable.Operation.ToString());
        IdentityCache.Reset(_sqlFactory, EaTable.Object.ToString());

        // ReportProgress uses this across all phases; starting at -1 lets the very first report,
        // at 0 per mille, go through.
        var lastReportedPerMille = -1;
        // Stays null if StartTransaction throws; rollback then falls back to the incoming
        // transaction.
        EaDbTaskTransaction? transaction = null;
        try
        {
            transaction = StartTransaction(taskTransaction);

            // Property-group tasks are taken out of every list and kept away from duplicate
            // fixing; all other tasks go into sets that FixWriteTasks may rewrite in place.
            var propertyModuleProcessorGroupTasks =
                taskTransaction.WriteTasks.CreateTasks.Where(IsPropertyModuleProcessorGroupTask).ToList();
            var propertyModuleProcessorGroupTasksUpdate =
                taskTransaction.WriteTasks.UpdateTasks.Where(IsPropertyModuleProcessorGroupTask).ToList();
            var propertyModuleProcessorGroupTasksDelete =
                taskTransaction.WriteTasks.DeleteTasks.Where(IsPropertyModuleProcessorGroupTask).ToList();

            // Create and force-update tasks are merged into one set, and the HashSet keeps only
            // one copy of a task that is equal to another.
            var createOrUpdateWithReferences = new HashSet<IWriteTask>(
                taskTransaction.WriteTasks.CreateTasks.Where(IsPropertyModuleProcessorTask)
                .Union(taskTransaction.WriteTasks.ForceUpdateTasks.Where(IsPropertyModuleProcessorTask)));
            var uniqueAdditionalDeleteTasks =
                new HashSet<IWriteTask>(
                    taskTransaction.WriteTasks.DeleteTasks.Where(IsPropertyModuleProcessorTask));
            var uniqueUpdateTasks =
                new HashSet<IWriteTask>(
                    taskTransaction.WriteTasks.UpdateTasks.Where(IsPropertyModuleProcessorTask));
            // May turn creates into updates, redirect updates to existing row ids, and replace
            // deletes with deletes of matching existing rows.
            FixWriteTasks(createOrUpdateWithReferences, uniqueUpdateTasks,
                uniqueAdditionalDeleteTasks);

            // Taken from the coordinator's count, not from the rewritten sets, and used as the
            // denominator of every progress report.
            long allTaskCount = taskTransaction.WriteTasks.TaskCount;

            if (_confirmChangesHandler != null)
            {
                // The handler sees the coordinator's original lists, before duplicate fixing and
                // partitioning. Returning false rolls back and returns without committing or
                // throwing.
                if (_confirmChangesHandler(taskTransaction.WriteTasks.UpdateTasks, taskTransaction.WriteTasks.CreateTasks,
                        taskTransaction.WriteTasks.DeleteTasks) == false)
                {
                    this.RollbackTransaction(taskTransaction, transaction);
                    logger.Info("operation canceled by user due to confirm request");
                    return;
                }
            }

            // Both counters are changed through Interlocked, and the local functions below capture
            // them by reference, so every phase advances the same counts.
            long processedCount = 0;
            var progressCallCount = 0;

            // Reports before counting, so the callback receives the number of tasks finished
            // before this one, and it fires only when the per-mille value rises. Example: with
            // 2000 tasks and processedCount 3, floor(3*1000/2000) gives 1. If 1 was already
            // reported nothing happens; otherwise the callback gets 3 of 2000. The connection
            // string is sanitized before it reaches the callback.
            void ReportProgress()
            {
                var perMille = (int)Math.Floor(processedCount * 1000L / (double)allTaskCount);
                if (perMille > lastReportedPerMille)
                {
                    options?.OnSaveProgress?.Invoke(EaDbConnectionProvider.SanitizeConnectionString(_connectionString),
                        processedCount, allTaskCount);
                    lastReportedPerMille = perMille;
                }

                Interlocked.Increment(ref processedCount);
            }

            // Counts calls and reports only on every second one; for example, calls 1 to 4 report
            // on calls 2 and 4. A create task that calls this in both phase three and phase four
            // therefore advances processedCount about once in total.
            void ReportEveryOtherProgress()
            {
                if (Interlocked.Increment(ref progressCallCount) % 2 == 0)
                {
                    ReportProgress();
                }
            }

            #region DELETE

            // Chains with element Packages have to be deleted from inside to outside.
            // That's why we have to reverse the list as the tasks are ordered from "root elem" -> package ->e1 -> e2.
            var deleteTasks = GetElementTasksToProcess(uniqueAdditionalDeleteTasks).Reverse();
            logger.Info("DeleteTaskItemCount = {0}", uniqueAdditionalDeleteTasks.Count);
            // Property-group deletes are appended after the reversed ordering, so they are deleted
            // last.
            foreach (var task in CancellableEnumerable.WithCancellation(
                         deleteTasks.Concat(propertyModuleProcessorGroupTasksDelete),
                         taskTransaction.CancellationToken))
            {
                // A failure is collected and the loop goes on; only a column overflow escapes.
                TryDeleteElement(transaction, task, exceptions, ReportProgress);
            }

            #endregion

            #region CREATE and UPDATE elements with resolved references

            // The factory caches are reset between the delete phase and the create phase.
            _sqlFactory.DisableCaches();
            _sqlFactory.ClearCaches();
            _sqlFactory.EnableCaches();
            // Creates and force updates join the update set. pendingTasks below is the same set
            // object, not a copy, so removals also shrink uniqueUpdateTasks.
            uniqueUpdateTasks.UnionWith(createOrUpdateWithReferences);
            var pendingTasks = uniqueUpdateTasks;
            // Ids still waiting to be written, split by whether the task is a force update; a
            // reference whose target is in either set holds back the task that owns the reference.
            var unresolvedIds = new HashSet<Identifier>(pendingTasks
                .Where(t => t.CommandType != TaskType.ForceUpdateTaskItem)
                .Select(t => t.IntermediateObjectGuid));
            var unresolvedForceUpdateIds = new HashSet<Identifier>(pendingTasks
                .Where(t => t.CommandType == TaskType.ForceUpdateTaskItem)
                .Select(t => t.IntermediateObjectGuid));
            logger.Info("CreateTaskItemCount = {0}", pendingTasks.Count);
            // Runs in passes, and each pass writes a snapshot of the tasks whose reference targets
            // have all left both id sets. Example: A references B and B references nothing; pass
            // one writes B and drops its id, and pass two writes A. A target that is not a pending
            // task never holds anything back. If A and B reference each other, no task is ready,
            // so the loop warns and both stay pending for the later phases.
            while (pendingTasks.Any())
            {
                var readyTasks = pendingTasks.Where(t => t.IntermediateReferences.Select(r => r.Target)
                        .All(target => !unresolvedIds.Contains(target) && !unresolvedForceUpdateIds.Contains(target)))
                    .ToList();
                logger.Debug("{0} tasks with resolved references", readyTasks.Count);
                var anyTaskProcessed = false;
                foreach (var task in CancellableEnumerable.WithCancellation(readyTasks,
                             taskTransaction.CancellationToken))
                {
                    anyTaskProcessed = true;
                    logger.Trace("elementTask {0} {1}", task.CommandType, task.IntermediateObjectGuid);
                    // Creates and force updates go through StoreNewElementWithReferences, which
                    // sends force updates to UpdateElementWithReferences; plain updates call
                    // UpdateElement.
                    if (task.CommandType == TaskType.CreateTaskItem ||
                        task.CommandType == TaskType.ForceUpdateTaskItem)
                    {
                        TryStoreNewElementWithReferences(transaction, task, exceptions, ReportProgress);
                    }
                    else if (task.CommandType == TaskType.UpdateTaskItem)
                    {
                        TryUpdateElement(transaction, task, exceptions, ReportProgress);
                    }

                    // The task is removed even when its write failed, because the Try methods
                    // collect the error instead of throwing; tasks that reference it become ready
                    // in the next pass.
                    lock (pendingTasks)
                    {
                        pendingTasks.Remove(task);
                        if (task.CommandType != TaskType.ForceUpdateTaskItem)
                        {
                            unresolvedIds.Remove(task.IntermediateObjectGuid);
                        }
                        else
                        {
                            unresolvedForceUpdateIds.Remove(task.IntermediateObjectGuid);
                        }
                    }
                }

                // A pass with no ready task means every pending task waits on another pending one.
                // At most 20 ids are logged, and the tasks fall through to the next phase.
                if (!anyTaskProcessed)
                {
                    logger.Warn("references could not be resolved for: {0}",
                        string.Join(", ", unresolvedIds.Concat(unresolvedForceUpdateIds).Take(20).Select(id => id.Id)));
                    break;
                }
            }

            #endregion

            #region CREATE remaining new elements

            // Caches stay off for the rest of the run, since no later phase calls EnableCaches.
            _sqlFactory.DisableCaches();
            // Holds the ids of every task still pending, whatever its command type; phase four
            // holds back a task while its owner id is in this set.
            var remainingIds = new HashSet<Identifier>(pendingTasks.Select(t => t.IntermediateObjectGuid));
            logger.Info("remaining tasks with unresolved references {0}", pendingTasks.Count);
            // Only create tasks are ordered and walked. ToList materializes the sequence, so the
            // loop may remove tasks from pendingTasks while it iterates.
            foreach (var task in CancellableEnumerable.WithCancellation(
                             GetElementTasksToProcess(pendingTasks.Where(t => t.CommandType == TaskType.CreateTaskItem)),
                             taskTransaction.CancellationToken)
                         .ToList())
            {
                var refKind = task.MetaInfo.GetInfoTag(MetaTagConstants.REF_KIND);
                var refUsage = task.MetaInfo.GetInfoTag(MetaTagConstants.REF_USAGE);
                logger.Trace("elementTask {0} {1}", task.CommandType, task.IntermediateObjectGuid);
                // Tasks whose ref kind is attribute, operation or connector, or whose ref usage is
                // parameter, are written in full right away and leave both sets, so phase four
                // never sees them. Every other create is stored without references and stays
                // pending for phase four.
                if (refKind == RefKind.ATTRIBUTE.ToInvariantString()
                    || refKind == RefKind.OPERATION.ToInvariantString()
                    || refKind == RefKind.CONNECTOR.ToInvariantString()
                    || refUsage == RefUsage.PARAMETER.ToInvariantString())
                {
                    TryStoreNewElementWithReferences(transaction, task, exceptions, ReportProgress);
                    remainingIds.Remove(task.IntermediateObjectGuid);
                    pendingTasks.Remove(task);
                    continue;
                }

                // Uses the every-other callback because phase four reports again for the same task
                // when it handles its references.
                TryStoreNewElementWithoutReferences(transaction, task, exceptions, ReportEveryOtherProgress);
            }

            logger.Debug("to update.. :  {0}", pendingTasks.Count);
            logger.Debug("left " + remainingIds.Count);
            logger.Debug("createOrUpdateWithReferencesOuter " + pendingTasks.Count);

            #endregion

            #region UPDATE remaining references

            // Writes the references of the remaining tasks owner-first: a task is ready once its
            // owner id is no longer in remainingIds. Example: P's owner is outside the set and E's
            // owner is P; pass one handles P and drops its id, and pass two handles E. Every
            // handled task leaves remainingIds and pendingTasks, even if its write failed.
            var handledIds = new HashSet<Identifier>();
            while (pendingTasks.Any())
            {
                var readyTasks = pendingTasks.Where(t =>
                        !handledIds.Contains(t.IntermediateObjectGuid) &&
                        !remainingIds.Contains(t.IntermediateObjectOwnerGuid))
                    .ToList();
                logger.Debug("handle references of " + readyTasks.Count);
                var anyTaskProcessed = false;
                foreach (var task in CancellableEnumerable.WithCancellation(readyTasks,
                             taskTransaction.CancellationToken))
                {
                    logger.Trace("elementTask {0} {1}", task.CommandType, task.IntermediateObjectGuid);
                    anyTaskProcessed = true;
                    // Create tasks get their references written by HandleNewElementReferences with
                    // the every-other callback. Force updates use the same call but report on
                    // every call, and plain updates run UpdateElement.
                    if (task.CommandType == TaskType.CreateTaskItem)
                    {
                        TryHandleNewElementReferences(transaction, task, exceptions, ReportEveryOtherProgress);
                    }
                    else if (task.CommandType == TaskType.ForceUpdateTaskItem)
                    {
                        TryHandleNewElementReferences(transaction, task, exceptions, ReportProgress);
                    }
                    else if (task.CommandType == TaskType.UpdateTaskItem)
                    {
                        TryUpdateElement(transaction, task, exceptions, ReportProgress);
                    }

                    remainingIds.Remove(task.IntermediateObjectGuid);
                    handledIds.Add(task.IntermediateObjectGuid);
                    pendingTasks.Remove(task);
                }

                // No ready task means every pending task's owner is itself still pending. Unlike
                // phase two, this adds an error listing every id left in remainingIds to the
                // collected errors.
                if (!anyTaskProcessed)
                {
                    logger.Error("owners could not be resolved for: {0}",
                        string.Join(", ", remainingIds.Select(id => id.Id)));
                    exceptions.Add(new ApplicationException(string.Format(
                        "The owners of the following elements could not be resolved: {0}",
                        string.Join(", ", remainingIds.Select(id => id.Id)))));
                    break;
                }
            }

            #endregion

            #region PropertyModuleProcessor PropertyGroup

            // Property-group tasks run last, updates before creates, outside the dependency
            // ordering above and with the every-other callback.
            logger.Info("update:{0}", propertyModuleProcessorGroupTasksUpdate.Count);
            foreach (var task in CancellableEnumerable.WithCancellation(propertyModuleProcessorGroupTasksUpdate,
                         taskTransaction.CancellationToken))
            {
                TryUpdateElement(transaction, task, exceptions, ReportEveryOtherProgress);
            }

            logger.Info("create:{0}", propertyModuleProcessorGroupTasks.Count);
            foreach (var task in CancellableEnumerable.WithCancellation(propertyModuleProcessorGroupTasks,
                         taskTransaction.CancellationToken))
            {
                TryStoreNewElementWithReferences(transaction, task, exceptions, ReportEveryOtherProgress);
            }

            #endregion

            // A cancelled run skips the final full-progress report but still reaches the commit
            // below if no errors were collected.
            if (taskTransaction.CancellationToken.IsCancellationRequested)
            {
                logger.Info("Operation cancelled.");
            }
            else
            {
                options?.OnSaveProgress?.Invoke(EaDbConnectionProvider.SanitizeConnectionString(_connectionString),
                    allTaskCount, allTaskCount);
                logger.Info("save operation has completed");
            }
        }
        catch (ColumnOverflowException e)
        {
            // A column overflow stops the run at once. The transaction is rolled back here and the
            // exception rethrown, so collected errors are not aggregated and nothing is committed.
            logger.Error(e, "There was an overflow of a column length in the database");
            this.RollbackTransaction(taskTransaction, transaction);
            throw;
        }
        catch (GenericTransactionException e)
        {
            // A transaction-level failure is collected, and the flag set here makes the code below
            // skip the rollback.
            exceptions.Add(e);
            isDbExceptionHappened = true;
            logger.Debug("GenericTransactionException");
            logger.Error(e, "GenericTransactionException");
        }
        catch (Exception e)
        {
            // Any other exception that escapes the phases is recorded through AddUnhandled and
            // handled below with the collected errors.
            exceptions.AddUnhandled(e);
            logger.Debug("try - catch");
            logger.Error(e, "try - catch");
        }

        // When errors were collected, rollback runs unless a GenericTransactionException was
        // caught, and all errors are thrown as one exception from Aggregate, so the commit below
        // is skipped.
        if (exceptions.HasExceptions())
        {
            logger.Error("error occurred");

            if (!isDbExceptionHappened)
            {
                this.RollbackTransaction(taskTransaction, transaction);
            }

            throw exceptions.Aggregate();
        }

        logger.Info("SaveAsync method comletted");

        // Commits through the factory's transaction, or does nothing when the factory has none.
        this.CloseTransaction(transaction);
    }

    /// <summary>
    /// Every Try helper has this shape. A column overflow propagates and aborts ExecuteTask, any
    /// other exception is collected so the phase continues, and the progress callback runs in
    /// finally, even for a task that failed or overflowed.
    /// </summary>
    private void TryDeleteElement(EaDbTaskTransaction transaction, IWriteTask task, ErrorCollector exceptions,
        Action onProcessed)
    {
        try
        {
            DeleteElement(transaction, task);
        }
        catch (ColumnOverflowException)
        {
            throw;
        }
        catch (Exception e)
        {
            exceptions.Add(e);
        }
        finally
        {
            onProcessed();
        }
    }

    private void TryStoreNewElementWithoutReferences(EaDbTaskTransaction transaction, IWriteTask task,
        ErrorCollector exceptions, Action onProcessed)
    {
        try
        {
            StoreNewElementWithoutReferences(transaction, task);
        }
        catch (ColumnOverflowException)
        {
            throw;
        }
        catch (Exception e)
        {
            exceptions.Add(e);
        }
        finally
        {
            onProcessed();
        }
    }

    /// <summary>
    /// Used for creates and force updates in phase two, for the immediate creates in phase three,
    /// and for property-group creates.
    /// </summary>
    private void TryStoreNewElementWithReferences(EaDbTaskTransaction transaction, IWriteTask task,
        ErrorCollector exceptions, Action onProcessed)
    {
        try
        {
            StoreNewElementWithReferences(transaction, task);
        }
        catch (ColumnOverflowException)
        {
            throw;
        }
        catch (Exception e)
        {
            exceptions.Add(e);
        }
        finally
        {
            onProcessed();
        }
    }

    /// <summary>
    /// Used in phase four for create and force-update tasks.
    /// </summary>
    private void TryHandleNewElementReferences(EaDbTaskTransaction transaction, IWriteTask task,
        ErrorCollector exceptions, Action onProcessed)
    {
        try
        {
            HandleNewElementReferences(transaction, task);
        }
        catch (ColumnOverflowException)
        {
            throw;
        }
        catch (Exception e)
        {
            exceptions.Add(e);
        }
        finally
        {
            onProcessed();
        }
    }

    /// <summary>
    /// Used for plain updates in phases two and four, and for property-group updates.
    /// </summary>
    private void TryUpdateElement(EaDbTaskTransaction transaction, IWriteTask task, ErrorCollector exceptions,
        Action onProcessed)
    {
        try
        {
            UpdateElement(transaction, task);
        }
        catch (ColumnOverflowException)
        {
            throw;
        }
        catch (Exception e)
        {
            exceptions.Add(e);
        }
        finally
        {
            onProcessed();
        }
    }

    #region start/commit/rollback

    public override ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to,
        SaveOptions? options)
    {
        // Equal object ids mean there is nothing to write, so an empty set is returned without
        // touching the database.
        if (from == to)
        {
            return new HashSet<Identifier>();
        }

        logger.Debug("Start of Save");

        #region Prepare Save

        var fromView = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.All);
        logger.Debug("from view created");
        var toView = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.All);
        logger.Debug("to view created");

        var changeSet = repository.Diff(fromView, toView, ReferenceConstraints.Outgoing,
            ReferenceConstraints.Incoming);

        // we have to incorporate lost and found to catch possible deletions: we check the old
        // tree and catch all elements that are in lost and found, that have no parent.
        changeSet.UnionWith(LostAndFound.Instance.Identifiers);

        logger.Debug("Read models with advanced feature reading");

        // The coordinator works on these converted models, not on the raw views.
        var fromConvert = _converterFactory(fromView);
        var toConvert = _converterFactory(toView);
        logger.Debug("models converted");

        #endregion

        // This writer goes to the coordinator together with both converted models. In the Write
        // call below, options! only silences the nullable warning, so a null options value still
        // reaches Write.
        var taskTransaction = new EaDbTransactionCoordinator(fromConvert, toConvert, this);
        logger.Debug("transaction coordinator created");

        // The transaction coordinator is capable of performing the data writing and will take
        // appropriate action to synchronize the incoming data to the outside...
        var resultIdentifierSet = taskTransaction.Write(changeSet, options!);
        return resultIdentifierSet;
    }

    public override Task<ISet<Identifier>> SaveAsync(IIntermediateRepository repository, ObjectId from, ObjectId to,
        SaveOptions? options)
    {
        // Runs the synchronous Save on the thread pool; its exceptions surface through the
        // returned task.
        return Task.Run(() => Save(repository, from, to, options));
    }

    /// <summary>
    /// Always returns a new adapter transaction wrapper, but starts the database transaction only
    /// when the factory exposes one. Without one, start, commit and rollback do nothing at the
    /// database level.
    /// </summary>
    protected override EaDbTaskTransaction StartTransaction(ITaskTransaction taskTransaction)
    {
        var transaction = new EaDbTaskTransaction(taskTransaction);
        var eaDbTransaction = _sqlFactory.Transaction;
        if (eaDbTransaction == null)
        {
            return transaction;
        }

        eaDbTransaction.Start();
        return transaction;
    }

    protected override void CloseTransaction(EaDbTaskTransaction? taskTransaction)
    {
        var eaDbTransaction = _sqlFactory.Transaction;
        if (eaDbTransaction == null)
        {
            return;
        }

        eaDbTransaction.Commit();
    }

    /// <summary>
    /// Rolls back through the adapter transaction when StartTransaction produced one and otherwise
    /// through the incoming transaction, so it works whether or not StartTransaction succeeded.
    /// </summary>
    private void RollbackTransaction(ITaskTransaction taskTransaction,
        EaDbTaskTransaction? eaDbTaskTransaction)
    {
        if (eaDbTaskTransaction != null)
        {
            this.RollbackTransaction(eaDbTaskTransaction);
            return;
        }

        this.RollbackTransaction(taskTransaction);
    }

    /// <summary>
    /// Ignores its argument and rolls back the factory's transaction when there is one.
    /// </summary>
    protected override void RollbackTransaction(ITaskTransaction taskTransaction)
    {
        var eaDbTransaction = _sqlFactory.Transaction;
        if (eaDbTransaction == null)
        {
            return;
        }

        eaDbTransaction.Rollback();
    }

    #endregion start/commit/rollback

    /// <summary>
    /// Looks up the processor for the task and runs the action with it. If no processor is
    /// registered for the element type, the task is skipped with only a debug log and no exception,
    /// so callers count it as processed. Errors from the action are logged and rethrown unchanged.
    /// </summary>
    private void ExecuteWithProcessor(IWriteTask task, Action<ISqlProcessor> action)
    {
        if (task == null)
        {
            logger.Error("Task is null!");
        }
        else if (logger.IsTraceEnabled)
        {
            // Meta info is turned into a string only when trace logging is enabled.
            logger.Trace(task.MetaInfo.ToInvariantString());
        }

        var processor = LookupProcessor(task!);
        if (processor == null)
        {
            if (task != null)
            {
                logger.Debug("no processor found for " + task.MetaInfo?.ToString() + " with guid " +
                             task.IntermediateObjectGuid?.ToString());
                return;
            }

            logger.Debug("no processor found, task is null");
            return;
        }

        try
        {
            action(processor);
        }
        catch (Exception e)
        {
            logger.Error(e, "error while saving");
            throw;
        }
    }

    /// <summary>
    /// The collectors are built once per writer, and each loads its existing rows from the database
    /// in its constructor. They are then applied in this fixed order to the same three sets, so
    /// each one sees the sets as the previous one left them.
    /// </summary>
    protected override void FixWriteTasks(HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks,
        HashSet<IWriteTask> deleteTasks)
    {
        if (_duplicatePropertyCollectors == null)
        {
            _duplicatePropertyCollectors = new List<IDuplicatePropertyCollector>
            {
                new PropertySetDuplicateCollector(_sqlFactory),
                new NamePairDuplicateCollector(_sqlFactory),
                new SuffixedGuidDuplicateCollector(_sqlFactory),
                new GuidDuplicateCollector(_sqlFactory),
            };
        }

        foreach (var collector in _duplicatePropertyCollectors)
        {
            FixWriteTasks(createNewTasks, updateTasks, deleteTasks, collector);
        }
    }

    /// <summary>
    /// Rewrites tasks of the collector's element type against the rows the collector knows. Creates
    /// that match a row become updates of that row, updates whose key matches are redirected to the
    /// row's id, and deletes are replaced by deletes of every row registered under an equal key.
    /// </summary>
    private void FixWriteTasks(HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks,
        HashSet<IWriteTask> deleteTasks, IDuplicatePropertyCollector collector)
    {
        bool IsHandledByCollector(IWriteTask task)
        {
            return task.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE) == collector.ElementType;
        }

        // Filtering applies only to the collector whose element type is the duplicate-filter type
        // and only when the filter property is non-empty; tasks of the two excluded kinds are then
        // left alone. Every other task counts as relevant.
        bool IsRelevant(IElementWriteTask task)
        {
            var kind = task.IntermediateObject.GetPropertyValue(Constants.DUPLICATE_FILTER_PROPERTY,
                Constants.DUPLICATE_FILTER_PROPERTY_GROUP, string.Empty);
            if (!string.IsNullOrEmpty(kind) && collector.ElementType == Constants.DUPLICATE_FILTER_ELEMENT_TYPE)
            {
                return kind != Constants.DUPLICATE_FILTER_EXCLUDED_KIND &&
                       kind != Constants.DUPLICATE_FILTER_SECOND_EXCLUDED_KIND;
            }

            return true;
        }

        // These queries run lazily over the sets, so each loop below takes a ToList snapshot
        // before it changes a set.
        var createTasks = createNewTasks.Where(IsHandledByCollector).OfType<IElementWriteTask>().Where(IsRelevant);
        var propertyUpdateTasks = updateTasks.Where(IsHandledByCollector).OfType<IPropertyWriteTask>();
        var elementDeleteTasks = deleteTasks.Where(IsHandledByCollector).OfType<IElementWriteTask>().Where(IsRelevant);

        // a new element that already exists in the database becomes an update of the existing row
        foreach (var createTask in createTasks.ToList())
        {
            // On a match, the new update keeps the create task's meta info, property bag,
            // references and owner, but targets the existing id.
            var key = collector.CreateKey(createTask);
            if (collector.TryFindExisting(key, out var existingId))
            {
                var updateTask = new PropertyWriteTask(TaskType.UpdateTaskItem, existingId!, createTask.MetaInfo,
                    createTask.IntermediateObject.PropertyBag, createTask.IntermediateReferences,
                    createTask.IntermediateObjectOwnerGuid);
                updateTasks.Add(updateTask);
                createNewTasks.Remove(createTask);
                continue;
            }

            // Without a match the create is registered, so a later create with an equal key, in
            // this run or a later one, becomes an update of it. Example: two creates carry the
            // same name pair and no row has it; the first registers its entry, and the second
            // becomes an update of the first entry's id.
            collector.Entries[key].Add(collector.CreateEntry(createTask));
        }

        // Only the GUID and suffixed-GUID collectors build real keys for property updates. The
        // base CreateKey returns a key that never matches, so the other two collectors leave
        // updates untouched. A redirected update gets Identifier.Empty as its owner.
        foreach (var propertyTask in propertyUpdateTasks.ToList())
        {
            var key = collector.CreateKey(propertyTask);
            if (collector.TryFindExisting(key, out var existingId))
            {
                var updateTask = new PropertyWriteTask(TaskType.UpdateTaskItem, existingId!, propertyTask.MetaInfo,
                    propertyTask.IntermediateProperties, propertyTask.IntermediateReferences, Identifier.Empty);
                updateTasks.Add(updateTask);
                updateTasks.Remove(propertyTask);
            }
        }

        // a deleted element removes all existing rows that are duplicates of it
        foreach (var deleteTask in elementDeleteTasks.ToList())
        {
            // GetEntries returns a copy, so entries can be removed from the registry afterwards.
            // Unlike TryFindExisting, it takes every entry under an equal key without calling
            // Matches.
            var key = collector.CreateKey(deleteTask);
            var replacedEntries = new List<IDuplicateEntry>();
            foreach (var entry in collector.GetEntries(key))
            {
                var duplicateDeleteTask = new ElementWriteTask(TaskType.DeleteTaskItem, Identifier.Create(entry.Id),
                    deleteTask.MetaInfo, deleteTask.IntermediateObject, deleteTask.IntermediateReferences,
                    deleteTask.IntermediateObjectOwnerGuid);
                // The original delete is dropped as soon as any entry exists. A replacement is
                // added only when no update task targets that entry's id, and only replaced
                // entries leave the registry. With no entries the original delete stays; if every
                // entry is being updated, no delete remains.
                deleteTasks.Remove(deleteTask);
                if (!updateTasks.Any(t => t.IntermediateObjectGuid == duplicateDeleteTask.IntermediateObjectGuid))
                {
                    deleteTasks.Add(duplicateDeleteTask);
                    replacedEntries.Add(entry);
                }
            }

            foreach (var entry in replacedEntries)
            {
                collector.Entries[key].Remove(entry);
            }
        }
    }

    /// <summary>
    /// Property-group and property-module tasks first align the two processors' id counters, so
    /// either processor continues from the higher value. An element type that is not registered
    /// yields null.
    /// </summary>
    private ISqlProcessor? LookupProcessor(IWriteTask task)
    {
        var elementType = task.MetaInfo.GetInfoTag(MetaTagConstants.ELEMENT_TYPE);
        if (elementType.Equals(Constants.ELEMENT_TYPE_PROPERTY_GROUP) ||
            elementType.Equals(Constants.ELEMENT_TYPE_PROPERTY_MODULE))
        {
            SyncPropertyModuleProcessorIds();
        }

        if (_processors.ContainsKey(elementType))
        {
            return _processors[elementType];
        }

        return null;
    }

    /// <summary>
    /// Registers one processor per element-type tag. Dictionary.Add throws on a repeated key, so
    /// two constants with the same value would make the constructor fail. The two property
    /// processors are also kept in fields for id syncing.
    /// </summary>
    private void RegisterSqlProcessors()
    {
        _processors.Add(Constants.ELEMENT_TYPE_PACKAGE, new PackageProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_CLASS, new ClassProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_ACTOR, new ActorProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_COMPONENT, new ComponentProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_INTERFACE, new InterfaceProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_BOUNDARY, new BoundaryProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_DATA_TYPE, new DataTypeProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_ENUMERATION, new EnumerationProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_EVENT, new EventProcessor(_sqlFactory));
        _propertyModuleProcessor = new PropertyModuleProcessor(_sqlFactory);
        _processors.Add(Constants.ELEMENT_TYPE_PROPERTY_MODULE, _propertyModuleProcessor);
        _processors.Add(Constants.ELEMENT_TYPE_NODE, new NodeProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_NOTE, new NoteProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_OBJECT, new ObjectProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_ARTIFACT, new ArtifactProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_PORT, new PortProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_REQUIREMENT, new RequirementProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_SIGNAL, new SignalProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_STATE, new StateProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_STATE_MACHINE, new StateMachineProcessor(_sqlFactory));
        _propertyModuleProcessorGroup = new PropertyGroupProcessor(_sqlFactory);
        _processors.Add(Constants.ELEMENT_TYPE_PROPERTY_GROUP, _propertyModuleProcessorGroup);
        _processors.Add(Constants.ELEMENT_TYPE_USE_CASE, new UseCaseProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_ACTIVITY, new ActivityProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_ACTION, new ActionProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_DECISION, new DecisionProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_PART, new PartProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_TEXT, new TextProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_SYNCHRONIZATION, new SynchronizationProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_INTERACTION, new InteractionProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_COLLABORATION, new CollaborationProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_ATTRIBUTE, new AttributeProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_OPERATION, new OperationProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_PARAMETER, new ParameterProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_TAGGED_VALUE, new TaggedValueProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_CONNECTOR, new ConnectorProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_UML_DIAGRAM, new DiagramProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_DIAGRAM_OBJECT, new DiagramObjectProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_DIAGRAM_LINK, new DiagramLinkProcessor(_sqlFactory));
        _processors.Add(Constants.CONSTRAINT, new ConstraintProcessor(_sqlFactory));
        _processors.Add(Constants.ELEMENT_TYPE_STEREOTYPE, new StereotypeProcessor(_sqlFactory));
    }

    /// <summary>
    /// Creates one instance of each cache and gives the same instances to every registered
    /// processor. A value that one processor records is therefore visible to all the others for the
    /// lifetime of this writer, and nothing here clears them.
    /// </summary>
    private void ShareProcessorCaches()
    {
        var guidCache = new ConcurrentDictionary<string, string>();
        var attributeCache = new ConcurrentDictionary<string, string>();
        var stereotypeCache = new ConcurrentDictionary<string, string>();
        var operationCache = new ConcurrentDictionary<string, string>();
        var taggedValueCache = new ConcurrentDictionary<string, string>();
        var objectCache = new ConcurrentDictionary<string, string>();
        var packageCache = new ConcurrentDictionary<string, string>();
        var diagramObjectCache = new ConcurrentDictionary<string, string>();
        var diagramLinkCache = new ConcurrentDictionary<string, string>();
        var connectorEndCache = new ConcurrentDictionary<string, Tuple<string, string>>();
        var parameterCache = new ConcurrentDictionary<string, string>();
        var connectorCache = new ConcurrentDictionary<string, string>();
        var diagramCache = new ConcurrentDictionary<string, string>();

        foreach (var processor in _processors.Values)
        {
            processor.GuidCache = guidCache;
            processor.AttributeCache = attributeCache;
            processor.StereotypeCache = stereotypeCache;
            processor.OperationCache = operationCache;
            processor.TaggedValueCache = taggedValueCache;
            processor.ObjectCache = objectCache;
            processor.PackageCache = packageCache;
            processor.DiagramObjectCache = diagramObjectCache;
            processor.DiagramLinkCache = diagramLinkCache;
            processor.ConnectorEndCache = connectorEndCache;
            processor.ParameterCache = parameterCache;
            processor.ConnectorCache = connectorCache;
            processor.DiagramCache = diagramCache;
        }
    }

    /// <summary>
    /// Raises the lower of the two counters to the higher one. Example: group CurrentId 10 and
    /// module ReservedId 7 set ReservedId to 10; 5 and 8 set CurrentId to 8; equal values change
    /// nothing.
    /// </summary>
    private void SyncPropertyModuleProcessorIds()
    {
        if (_propertyModuleProcessorGroup == null || _propertyModuleProcessor == null)
        {
            return;
        }

        if (_propertyModuleProcessorGroup.CurrentId > _propertyModuleProcessor.ReservedId)
        {
            _propertyModuleProcessor.ReservedId = _propertyModuleProcessorGroup.CurrentId;
        }
        else if (_propertyModuleProcessor.ReservedId > _propertyModuleProcessorGroup.CurrentId)
        {
            _propertyModuleProcessorGroup.CurrentId = _propertyModuleProcessor.ReservedId;
        }
    }

    /// <summary>
    /// A collector handles tasks whose element-type tag equals ElementType and keeps its known rows
    /// in Entries, keyed by value-equal key structs.
    /// </summary>
    private interface IDuplicatePropertyCollector
    {
        DuplicateRegistry Entries { get; }

        string ElementType { get; }

        IDuplicateKey CreateKey(IElementWriteTask task);

        IDuplicateKey CreateKey(IPropertyWriteTask task);

        IDuplicateEntry CreateEntry(IElementWriteTask task);

        IEnumerable<IDuplicateEntry> GetEntries(IDuplicateKey key);

        bool TryFindExisting(IDuplicateKey key, out Identifier? existingId);
    }

    private interface IDuplicateEntry
    {
        string Id { get; }
    }

    /// <summary>
    /// Keys serve as dictionary keys through Equals and GetHashCode, and they also test single
    /// entries through Matches. Each key struct equals only its own type, so keys of different
    /// collectors never collide.
    /// </summary>
    private interface IDuplicateKey
    {
        bool Matches(IDuplicateEntry entry);
    }

    /// <summary>
    /// Holds the list of entries for each key. The indexer creates and stores an empty list when a
    /// key is missing, so reading through it adds the key; ContainsKey does not.
    /// </summary>
    private class DuplicateRegistry
    {
        private readonly IDictionary<IDuplicateKey, List<IDuplicateEntry>> _entries;

        public DuplicateRegistry()
        {
            _entries = new Dictionary<IDuplicateKey, List<IDuplicateEntry>>();
        }

        public bool ContainsKey(IDuplicateKey key)
        {
            return _entries.ContainsKey(key);
        }

        public List<IDuplicateEntry> this[IDuplicateKey primaryKey]
        {
            get
            {
                if (!ContainsKey(primaryKey))
                {
                    _entries[primaryKey] = new List<IDuplicateEntry>();
                }

                return _entries[primaryKey];
            }
        }
    }

    /// <summary>
    /// Shared collector behaviour: its own fresh registry, lookups that return copies, and a
    /// default property-task key that never matches.
    /// </summary>
    private abstract class AbstractDuplicatePropertyCollector : IDuplicatePropertyCollector
    {
        private readonly DuplicateRegistry _entries;

        protected AbstractDuplicatePropertyCollector()
        {
            _entries = new DuplicateRegistry();
        }

        public abstract string ElementType { get; }

        public DuplicateRegistry Entries => _entries;

        public abstract IDuplicateKey CreateKey(IElementWriteTask task);

        public abstract IDuplicateEntry CreateEntry(IElementWriteTask task);

        /// <summary>
        /// Default for collectors that do not redirect property updates. NoMatchKey keeps reference
        /// equality, so a fresh instance never equals a registered key, and its Matches always
        /// returns false.
        /// </summary>
        public virtual IDuplicateKey CreateKey(IPropertyWriteTask task)
        {
            return new NoMatchKey();
        }

        private bool HasEntries(IDuplicateKey key)
        {
            return Entries.ContainsKey(key);
        }

        /// <summary>
        /// Checks ContainsKey first so that looking up an unknown key does not add an empty list
        /// through the indexer; the copy lets callers change the registry while they use the
        /// result.
        /// </summary>
        public IEnumerable<IDuplicateEntry> GetEntries(IDuplicateKey key)
        {
            var result = new List<IDuplicateEntry>();
            if (HasEntries(key))
            {
                foreach (var entry in Entries[key])
                {
                    result.Add(entry);
                }
            }

            return result;
        }

        /// <summary>
        /// Equal keys pick the candidates, Matches then checks each one, and the first entry that
        /// passes supplies the id. With no candidates or no match, existingId is null and the
        /// result is false.
        /// </summary>
        public bool TryFindExisting(IDuplicateKey key, out Identifier? existingId)
        {
            foreach (var entry in GetEntries(key))
            {
                if (key.Matches(entry))
                {
                    existingId = Identifier.Create(entry.Id);
                    return true;
                }
            }

            existingId = null;
            return false;
        }

        private class NoMatchKey : IDuplicateKey
        {
            public bool Matches(IDuplicateEntry entry)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Loads existing rows through its query. Each row is keyed by a GUID generated from a fixed
    /// prefix and the row's id column, while the entry keeps the raw id, which redirected tasks
    /// then target.
    /// </summary>
    private class GuidDuplicateCollector : AbstractDuplicatePropertyCollector
    {
        public GuidDuplicateCollector(ISqlFactory sqlFactory)
        {
            sqlFactory.ExecuteQueryReadingFunc(Constants.GUID_COLLECTOR_QUERY, ReadExistingRow);
        }

        public override string ElementType => Constants.GUID_COLLECTOR_ELEMENT_TYPE;

        private GuidKey CreateGuidKey(IElementWriteTask task)
        {
            // Element tasks are keyed by their intermediate object's identifier; property tasks
            // below are keyed by their intermediate object GUID.
            return new GuidKey { Id = task.IntermediateObject.Identifier.Id };
        }

        private GuidKey CreateGuidKey(IPropertyWriteTask task)
        {
            return new GuidKey { Id = task.IntermediateObjectGuid.Id };
        }

        public override IDuplicateKey CreateKey(IElementWriteTask task)
        {
            return CreateGuidKey(task);
        }

        public override IDuplicateKey CreateKey(IPropertyWriteTask task)
        {
            return CreateGuidKey(task);
        }

        public override IDuplicateEntry CreateEntry(IElementWriteTask task)
        {
            // An entry made from a task stores the task's key id, not a row id.
            var key = CreateGuidKey(task);
            return new GuidEntry { Id = key.Id };
        }

        private void ReadExistingRow(IDataReader reader)
        {
            // The id column, as an invariant string, and the prefix go into GuidGenerator;
            // GuidKey.Matches repeats the same generation to check an entry against a key.
            var id = reader[Constants.GUID_COLLECTOR_ID_COLUMN].ToInvariantString();
            var guid = GuidGenerator.GetGuid(new[] { Constants.GUID_COLLECTOR_PREFIX, id });
            var entry = new GuidEntry { Id = id };
            var key = new GuidKey { Id = guid };
            Entries[key].Add(entry);
        }
    }

    /// <summary>
    /// Matches rows on a pair of name values, made case-insensitive by lower-casing both the task
    /// side and the row side.
    /// </summary>
    private class NamePairDuplicateCollector : AbstractDuplicatePropertyCollector
    {
        public NamePairDuplicateCollector(ISqlFactory sqlFactory)
        {
            sqlFactory.ExecuteQueryReadingFunc(Constants.NAME_PAIR_COLLECTOR_QUERY, ReadExistingRow);
        }

        public override string ElementType => Constants.NAME_PAIR_COLLECTOR_ELEMENT_TYPE;

        private NamePairKey CreateNamePairKey(IElementWriteTask task)
        {
            // Both values are lower-cased as in ReadExistingRow, so names that differ only in case
            // give equal keys.
            var first = task.IntermediateObject.GetPropertyValue(Constants.NAME_PAIR_COLLECTOR_FIRST_PROPERTY,
                Constants.NAME_PAIR_COLLECTOR_PROPERTY_GROUP, null).ToLowerInvariant();
            var second = task.IntermediateObject.GetPropertyValue(Constants.NAME_PAIR_COLLECTOR_SECOND_PROPERTY,
                Constants.NAME_PAIR_COLLECTOR_PROPERTY_GROUP, null).ToLowerInvariant();
            return new NamePairKey { First = first, Second = second };
        }

        public override IDuplicateKey CreateKey(IElementWriteTask task)
        {
            return CreateNamePairKey(task);
        }

        public override IDuplicateEntry CreateEntry(IElementWriteTask task)
        {
            var key = CreateNamePairKey(task);
            // The entry id is read from the id property, with the object's identifier passed as
            // the default value.
            return new NamePairEntry
            {
                Id = task.IntermediateObject.GetPropertyValue(Constants.NAME_PAIR_COLLECTOR_ID_PROPERTY,
                    Constants.NAME_PAIR_COLLECTOR_ID_PROPERTY_GROUP, task.IntermediateObject.Identifier.Id),
                First = key.First,
                Second = key.Second,
            };
        }

        private void ReadExistingRow(IDataReader reader)
        {
            var entry = new NamePairEntry
            {
                Id = reader[Constants.NAME_PAIR_COLLECTOR_ID_COLUMN].ToInvariantString(),
                First = reader[Constants.NAME_PAIR_COLLECTOR_FIRST_COLUMN].ToInvariantString().ToLowerInvariant(),
                Second = reader[Constants.NAME_PAIR_COLLECTOR_SECOND_COLUMN].ToInvariantString().ToLowerInvariant(),
            };
            var key = new NamePairKey { First = entry.First, Second = entry.Second };
            Entries[key].Add(entry);
        }
    }

    /// <summary>
    /// Matches rows on five property values taken from one property group.
    /// </summary>
    private class PropertySetDuplicateCollector : AbstractDuplicatePropertyCollector
    {
        public PropertySetDuplicateCollector(ISqlFactory sqlFactory)
        {
            sqlFactory.ExecuteQueryReadingFunc(Constants.PROPERTY_SET_COLLECTOR_QUERY, ReadExistingRow);
        }

        public override string ElementType => Constants.PROPERTY_SET_COLLECTOR_ELEMENT_TYPE;

        private PropertySetKey CreatePropertySetKey(IElementWriteTask task)
        {
            var first = task.IntermediateObject.GetPropertyValue(Constants.PROPERTY_SET_COLLECTOR_FIRST_PROPERTY,
                Constants.PROPERTY_SET_COLLECTOR_PROPERTY_GROUP, null);
            var second = task.IntermediateObject.GetPropertyValue(Constants.PROPERTY_SET_COLLECTOR_SECOND_PROPERTY,
                Constants.PROPERTY_SET_COLLECTOR_PROPERTY_GROUP, null);
            var third = task.IntermediateObject.GetPropertyValue(Constants.PROPERTY_SET_COLLECTOR_THIRD_PROPERTY,
                Constants.PROPERTY_SET_COLLECTOR_PROPERTY_GROUP, null);
            var fourth = task.IntermediateObject.GetPropertyValue(Constants.PROPERTY_SET_COLLECTOR_FOURTH_PROPERTY,
                Constants.PROPERTY_SET_COLLECTOR_PROPERTY_GROUP, null);
            var fifth = task.IntermediateObject.GetPropertyValue(Constants.PROPERTY_SET_COLLECTOR_FIFTH_PROPERTY,
                Constants.PROPERTY_SET_COLLECTOR_PROPERTY_GROUP, null);
            // Fifth is normalised as in ReadExistingRow: the empty marker becomes an empty string,
            // so the marker and an empty value give equal keys.
            return new PropertySetKey
            {
                First = first,
                Second = second,
                Third = third,
                Fourth = fourth,
                Fifth = fifth == Constants.PROPERTY_SET_COLLECTOR_EMPTY_MARKER ? "" : fifth,
            };
        }

        public override IDuplicateKey CreateKey(IElementWriteTask task)
        {
            return CreatePropertySetKey(task);
        }

        public override IDuplicateEntry CreateEntry(IElementWriteTask task)
        {
            var key = CreatePropertySetKey(task);
            // The entry records the first four values, which are the only ones
            // PropertySetKey.Matches compares.
            return new PropertySetEntry
            {
                Id = task.IntermediateObject.Identifier.Id,
                Second = key.Second,
                Third = key.Third,
                First = key.First,
                Fourth = key.Fourth,
            };
        }

        private void ReadExistingRow(IDataReader reader)
        {
            var entry = new PropertySetEntry
            {
                Id = reader[Constants.PROPERTY_SET_COLLECTOR_ID_COLUMN].ToInvariantString(),
                Second = reader[Constants.PROPERTY_SET_COLLECTOR_SECOND_COLUMN].ToInvariantString(),
                Third = reader[Constants.PROPERTY_SET_COLLECTOR_THIRD_COLUMN].ToInvariantString(),
                First = reader[Constants.PROPERTY_SET_COLLECTOR_FIRST_COLUMN].ToInvariantString(),
                Fourth = reader[Constants.PROPERTY_SET_COLLECTOR_FOURTH_COLUMN].ToInvariantString(),
                Fifth = reader[Constants.PROPERTY_SET_COLLECTOR_FIFTH_COLUMN].ToInvariantString(),
            };
            var key = new PropertySetKey
            {
                First = entry.First,
                Second = entry.Second,
                Third = entry.Third,
                Fourth = entry.Fourth,
                Fifth = entry.Fifth == Constants.PROPERTY_SET_COLLECTOR_EMPTY_MARKER ? "" : entry.Fifth,
            };
            Entries[key].Add(entry);
        }
    }

    /// <summary>
    /// Loads existing rows keyed by a GUID generated from the row id followed by a fixed suffix.
    /// Tasks are keyed by their intermediate GUID, so a task's key equals a row's key when its GUID
    /// equals the one generated for that row.
    /// </summary>
    private class SuffixedGuidDuplicateCollector : AbstractDuplicatePropertyCollector
    {
        public SuffixedGuidDuplicateCollector(ISqlFactory sqlFactory)
        {
            sqlFactory.ExecuteQueryReadingFunc(Constants.SUFFIXED_GUID_COLLECTOR_QUERY, ReadExistingRow);
        }

        public override string ElementType => Constants.SUFFIXED_GUID_COLLECTOR_ELEMENT_TYPE;

        private SuffixedGuidKey CreateSuffixedGuidKey(IElementWriteTask task)
        {
            return new SuffixedGuidKey { Id = task.IntermediateObjectGuid.Id };
        }

        private SuffixedGuidKey CreateSuffixedGuidKey(IPropertyWriteTask task)
        {
            return new SuffixedGuidKey { Id = task.IntermediateObjectGuid.Id };
        }

        public override IDuplicateKey CreateKey(IPropertyWriteTask task)
        {
            return CreateSuffixedGuidKey(task);
        }

        public override IDuplicateKey CreateKey(IElementWriteTask task)
        {
            return CreateSuffixedGuidKey(task);
        }

        public override IDuplicateEntry CreateEntry(IElementWriteTask task)
        {
            var key = CreateSuffixedGuidKey(task);
            return new SuffixedGuidEntry { Id = key.Id };
        }

        private void ReadExistingRow(IDataReader reader)
        {
            var entry = new SuffixedGuidEntry
            {
                Id = reader[Constants.SUFFIXED_GUID_COLLECTOR_ID_COLUMN].ToInvariantString(),
            };
            var guid = GuidGenerator.GetGuid(new[] { entry.Id, Constants.SUFFIXED_GUID_COLLECTOR_SUFFIX });
            var key = new SuffixedGuidKey { Id = guid };
            Entries[key].Add(entry);
        }
    }

    /// <summary>
    /// Equality covers all five values, while Matches compares only the first four against an
    /// entry. Fifth has a private getter, so only code inside the struct can read it.
    /// </summary>
    private struct PropertySetKey : IDuplicateKey
    {
        public string First { get; set; }

        public string Second { get; set; }

        public string Third { get; set; }

        public string Fourth { get; set; }

        public string Fifth { private get; set; }

        public override bool Equals(object? obj)
        {
            return obj is PropertySetKey other && this == other;
        }

        /// <summary>
        /// XORs the five hashes, so equal keys hash alike, but swapping two values also gives the
        /// same hash and == decides. Example: First=a, Second=b and First=b, Second=a share a hash
        /// yet are unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return First.GetHashCode() ^ Second.GetHashCode() ^ Third.GetHashCode() ^ Fourth.GetHashCode() ^
                   Fifth.GetHashCode();
        }

        public static bool operator ==(PropertySetKey x, PropertySetKey y)
        {
            return x.First == y.First && x.Second == y.Second && x.Third == y.Third && x.Fourth == y.Fourth &&
                   x.Fifth == y.Fifth;
        }

        public static bool operator !=(PropertySetKey x, PropertySetKey y)
        {
            return !(x == y);
        }

        public bool Matches(IDuplicateEntry entry)
        {
            if (entry is not PropertySetEntry other)
            {
                return false;
            }

            return other.First == First && other.Second == Second && other.Third == Third &&
                   other.Fourth == Fourth;
        }
    }

    private struct SuffixedGuidKey : IDuplicateKey
    {
        public string Id { get; set; }

        public override bool Equals(object? obj)
        {
            return obj is SuffixedGuidKey other && this == other;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static bool operator ==(SuffixedGuidKey x, SuffixedGuidKey y)
        {
            return x.Id == y.Id;
        }

        public static bool operator !=(SuffixedGuidKey x, SuffixedGuidKey y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Regenerates the GUID from the entry's id and the suffix, as ReadExistingRow does, and
        /// compares it with the key's id.
        /// </summary>
        public bool Matches(IDuplicateEntry entry)
        {
            if (entry is not SuffixedGuidEntry other)
            {
                return false;
            }

            var guid = GuidGenerator.GetGuid(new[] { other.Id, Constants.SUFFIXED_GUID_COLLECTOR_SUFFIX });
            return guid == Id;
        }
    }

    private struct GuidKey : IDuplicateKey
    {
        public string Id { get; set; }

        public override bool Equals(object? obj)
        {
            return obj is GuidKey other && this == other;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static bool operator ==(GuidKey x, GuidKey y)
        {
            return x.Id == y.Id;
        }

        public static bool operator !=(GuidKey x, GuidKey y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Regenerates the GUID from the prefix and the entry's id, as ReadExistingRow does, and
        /// compares it with the key's id.
        /// </summary>
        public bool Matches(IDuplicateEntry entry)
        {
            if (entry is not GuidEntry other)
            {
                return false;
            }

            var guid = GuidGenerator.GetGuid(new[] { Constants.GUID_COLLECTOR_PREFIX, other.Id });
            return guid == Id;
        }
    }

    /// <summary>
    /// Callers lower-case both values before building the key, so equality here is a plain ordinal
    /// comparison of already normalised strings.
    /// </summary>
    private struct NamePairKey : IDuplicateKey
    {
        public string First { get; set; }

        public string Second { get; set; }

        public override bool Equals(object? obj)
        {
            return obj is NamePairKey other && this == other;
        }

        public override int GetHashCode()
        {
            // XOR makes (x, y) and (y, x) hash alike; == still tells them apart.
            return First.GetHashCode() ^ Second.GetHashCode();
        }

        public static bool operator ==(NamePairKey x, NamePairKey y)
        {
            return x.First == y.First && x.Second == y.Second;
        }

        public static bool operator !=(NamePairKey x, NamePairKey y)
        {
            return !(x == y);
        }

        public bool Matches(IDuplicateEntry entry)
        {
            if (entry is not NamePairEntry other)
            {
                return false;
            }

            return other.First == First && other.Second == Second;
        }
    }

    /// <summary>
    /// Data for one row or task registered under a PropertySetKey; Id is the value that redirected
    /// tasks target.
    /// </summary>
    private struct PropertySetEntry : IDuplicateEntry
    {
        public string Second;

        public string Third;

        public string First;

        public string Fourth;

        public string Fifth;

        public string Id { get; set; }
    }

    /// <summary>
    /// Holds only the id; matching regenerates the key GUID from it.
    /// </summary>
    private struct SuffixedGuidEntry : IDuplicateEntry
    {
        public string Id { get; set; }
    }

    private struct GuidEntry : IDuplicateEntry
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// Stores the lower-cased names next to the id so NamePairKey.Matches can compare them.
    /// </summary>
    private struct NamePairEntry : IDuplicateEntry
    {
        public string First;

        public string Second;

        public string Id { get; set; }
    }
}
