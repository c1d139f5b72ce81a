/*
 * Loads the whole model from the database into the model store in one pass, with an approximate
 * element count for progress reports. PrepareReading runs ReadContext at most once. ReadContext
 * reads the package table first, then runs the other table readers in parallel (or one by one on a
 * MySqlConnector connection), all filling a shared TableCache. After every reader has finished, it
 * resolves id references through that cache and adds virtual objects. ApproximateElementCount is
 * computed lazily, once, by summing row counts over the tables named in the EaTable enum.
 */
using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    /// <summary>
    /// Reads the entire EA model. Use this reader if all model data is required at once (e.g. for DIA X2X transitions)
    /// </summary>
    public sealed class EaDbWholeModelReader : EaDbReaderBase
    {
        /// <summary>
        /// Shared by all instances; reader threads also log through it when they fail or are
        /// cancelled.
        /// </summary>
        private static readonly NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Guards _prepareCalled so that concurrent PrepareReading calls cannot start a second full
        /// read.
        /// </summary>
        private readonly object _prepareLock = new();
        /// <summary>
        /// A separate lock from _prepareLock, so the row count can be computed while a read still
        /// holds _prepareLock.
        /// </summary>
        private readonly object _approximateElementCountLock = new();
        private bool _prepareCalled;

        private bool _readSizeSet;

        private long _approximateElementCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="EaDbWholeModelReader"/> class.
        /// <param name="dbConnection">An existing connection to the MS Sql Database holding an Enterprise Architect model</param>
        ///  <param name="provider">The Provider used to access EA's Database. Can be "MsSql" or "MySql"</param>
        /// </summary>
        public EaDbWholeModelReader(string provider, System.Data.Common.DbConnection dbConnection) : base(provider,dbConnection)
        {
        }

        /// <summary>
        /// Fills the model in three phases: the package table alone, then all other table readers,
        /// then cross-table id resolution. Each resolve call reads the shared cache, so it must
        /// wait until every reader has finished.
        /// </summary>
        private void ReadContext(Contracts.ReadOptions options)
        {
            // Progress is reported as elements already in the store against the approximate total.
            // The first report triggers the COUNT queries behind ApproximateElementCount.
            OnUpdate = () =>
            {
                options.ReportProgress(ModelStore.ElementCount, ApproximateElementCount);
            };

            // One cache holds the rows of every table, so later resolve steps can look up entries
            // read by other readers.
            var tableData = new TableEntry.TableCache();
            // Runs on the calling thread and finishes before any reader in the list below starts.
            PackageTableReader.ReadAllTableEntries(tableData, this);

            var readTasks = new System.Collections.Generic.List<System.Action>()
            {
                () => StereotypesTableReader.ReadAllTableEntries(tableData, this),
                () => XRefsTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectsTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectTagsTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectConstraintTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectFileTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectRequiresTableReader.ReadAllTableEntries(tableData, this),
                () => AttributesTableReader.ReadAllTableEntries(tableData, this),
                () => AttributeTagsTableReader.ReadAllTableEntries(tableData, this),
                () => AttributeConstraintsTableReader.ReadAllTableEntries(tableData, this),
                () => OperationsTableReader.ReadAllTableEntries(tableData, this),
                () => OperationTagsTableReader.ReadAllTableEntries(tableData, this),
                () => OperationPresTableReader.ReadAllTableEntries(tableData, this),
                () => OperationParamsTableReader.ReadAllTableEntries(tableData, this),
                () => TaggedValueTableReader.ReadAllTableEntries(tableData, this),
                () => ConnectorsTableReader.ReadAllTableEntries(tableData, this),
                () => ConnectorTagsTableReader.ReadAllTableEntries(tableData, this),
                () => ConnectorConstraintTableReader.ReadAllTableEntries(tableData, this),
                () => DiagramsTableReader.ReadAllTableEntries(tableData, this),
                () => DiagramObjectsTableReader.ReadAllTableEntries(tableData, this),
                () => DiagramLinksTableReader.ReadAllTableEntries(tableData, this),
                () => DocumentTableReader.ReadAllTableEntries(tableData, this),
                () => ImageTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectScenariosTableReader.ReadAllTableEntries(tableData, this),
                () => GlossaryTableReader.ReadAllTableEntries(tableData, this),
                () => TrxTypesTableReader.ReadAllTableEntries(tableData, this),
                () => StatusTypesTableReader.ReadAllTableEntries(tableData, this),
                () => ScriptsTableReader.ReadAllTableEntries(tableData, this),
                () => ScenarioTypesTableReader.ReadAllTableEntries(tableData, this),
                () => RequireTypesTableReader.ReadAllTableEntries(tableData, this),
                () => ConstraintTypesTableReader.ReadAllTableEntries(tableData, this),
                () => GenOptTableReader.ReadAllTableEntries(tableData, this),
                () => ListsTableReader.ReadAllTableEntries(tableData, this),
                () => XRefSystemTableReader.ReadAllTableEntries(tableData, this),
                () => PropertyTypesTableReader.ReadAllTableEntries(tableData, this),
                () => ObjectTestsTableReader.ReadAllTableEntries(tableData, this),
                () => UsysTableReader.ReadAllTableEntries(tableData, this),
                () => TemplateTableReader.ReadAllTableEntries(tableData, this)
            };

            // Starts at the number of tasks and drops by one as each task ends, so Wait returns
            // only when all of them are done.
            using var singleTheadDoneEvent = new System.Threading.CountdownEvent(readTasks.Count);

            int activeThreadsCount = 0;
            // Holds the first non-cancellation failure from any reader thread. Later failures are
            // logged but not kept.
            Exception readFailure = null;
            foreach (var readTask in readTasks)
            {
                void ReadTaskAndReportDone()
                {
                    try
                    {
                        // Signal once the reader ends, however it ends. Any exception other than
                        // OperationCanceledException is kept and rethrown after the Wait below.
                        readTask();
                    }
                    catch (OperationCanceledException ex)
                    {
                        log.Warn(ex);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        // Stores ex only while readFailure is still null, so racing threads cannot
                        // overwrite the first recorded error.
                        System.Threading.Interlocked.CompareExchange(ref readFailure, ex, null);
                    }
                    finally
                    {
                        singleTheadDoneEvent.Signal();
                    }
                }

                // On this path the task runs inline with no catch. An exception leaves ReadContext
                // at once, and later tasks never start.
                if (SqlFactory.DbConnection is MySqlConnector.MySqlConnection)
                {
                    // Ugly but fast work around:
                    // EA elements with MySQL backend sometimes fail because of misuse of MySQLConnection objects from different threads.
                    // Probably a bug in MySqlConnector or incompatibility with Eas MySQL Driver. Quick fix: Run in single thread. 
                    readTask();
                    singleTheadDoneEvent.Signal();
                    continue;
                }

                // CurrentCount minus the tasks not yet started gives the threads still running.
                // Example with 38 tasks on 8 processors: after 8 threads start and none has
                // finished, 38 - (38 - 8) = 8 ≥ 8, so the loop sleeps until one thread signals.
                while (singleTheadDoneEvent.CurrentCount - (singleTheadDoneEvent.InitialCount - activeThreadsCount) >= Environment.ProcessorCount)
                {
                    System.Threading.Thread.Sleep(1);
                }

                // Each thread runs the local function, so its Signal sits in a finally block and
                // fires even when the reader throws.
                System.Threading.Thread readingThread = new(ReadTaskAndReportDone)
                {
                    Name = "Read EA Table Entries"
                };
                // Incremented before Start, so the throttle check on the next pass already counts
                // this thread as running.
                ++activeThreadsCount;
                readingThread.Start();
            }

            // Blocks until every task has signalled, on both the threaded and the inline path.
            singleTheadDoneEvent.Wait();
            if (readFailure != null)
            {
                // Rethrows the stored exception with its original stack trace. A reader that was
                // only cancelled does not stop the resolve phase.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(readFailure).Throw();
            }

            // Parent ids are resolved first, before the other tables' id-to-GUID references.
            PackageTableReader.ResolveParentIdTriggers(tableData, this);
            StereotypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectConstraintTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectFileTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectRequiresTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            AttributesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            AttributeTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            AttributeConstraintsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            OperationsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            OperationTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            OperationPresTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            OperationParamsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ConnectorsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ConnectorTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ConnectorConstraintTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            DiagramsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            DiagramObjectsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            DiagramLinksTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            TaggedValueTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            XRefsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            DocumentTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ImageTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectScenariosTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            GlossaryTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            TrxTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            StatusTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ConstraintTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ScenarioTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            RequireTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            GenOptTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ListsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            XRefSystemTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            PropertyTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            ObjectTestsTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            UsysTableReader.ResolveIdToGuidReferencesUsingCache(tableData, this);
            // Runs last, after all references have been resolved.
            AddVirtualObjects(tableData);
        }
#pragma warning restore MA0051 // Method is too long

        /// <inheritdoc/> 
        public override void PrepareReading(Contracts.ReadOptions options)
        {
            // Concurrent callers block here until the first call finishes. If ReadContext throws,
            // _prepareCalled stays false, so a later call starts the full read again.
            lock (_prepareLock)
            {
                if (!_prepareCalled)
                {
                    ReadContext(options);
                    _prepareCalled = true;
                }
            }
        }

        /// <summary>
        /// Computed on first access only. A failed count is never retried, because the flag is set
        /// after SetApproximateElementCount returns, whatever it managed to add up.
        /// </summary>
        public override long ApproximateElementCount
        {
            get
            {
                lock (_approximateElementCountLock)
                {
                    if (!_readSizeSet)
                    {
                        SetApproximateElementCount();
                        _readSizeSet = true;
                    }
                }
                return _approximateElementCount;
            }
        }

        /// <summary>
        /// Issues one COUNT(*) query per name in the EaTable enum, using each name as the table
        /// name, and sums the results. Example: tables with 120 and 30 rows give 150.
        /// </summary>
        private void SetApproximateElementCount()
        {
            var tableNames = Enum.GetNames(typeof(DataModels.EaDb.EaTable));
            long approximateElementCount = 0;
            for (int i = 0; i < tableNames.Length; i++)
            {
                string tableName = tableNames[i];
                // The t_xref table is left out of the total.
                if (tableName == DataModels.EaDb.EaTable.t_xref.ToString())
                {
                    continue;
                }
                try
                {
                    var queryForNumberOfElements = SqlFactory.DbConnection.CreateCommand();
                    queryForNumberOfElements.CommandText = "SELECT COUNT(*) FROM " + tableName;
                    queryForNumberOfElements.CommandType = System.Data.CommandType.Text;
                    // ChangeType turns whatever numeric type the provider returns for COUNT(*)
                    // into a long.
                    var approxElementSizePerTable = (long)Convert.ChangeType(queryForNumberOfElements.ExecuteScalar(), typeof(long));

                    approximateElementCount += approxElementSizePerTable;
                }
                catch (Exception e)
                {
                    // A table that cannot be counted adds 0 and is logged only at debug level, so
                    // the total is a lower bound.
                    log.Debug(e, "Could not determine number of elements for table " + tableName);
                }

            }
            // Assigned once, after the loop, so a reader of the field sees either the old value or
            // the finished sum.
            _approximateElementCount = approximateElementCount;
        }
    }
}
