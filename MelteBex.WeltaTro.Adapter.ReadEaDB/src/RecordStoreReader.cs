/*
 * Reads a set of database tables into an in-memory model store of intermediate objects and
 * references, and serves them by identifier. The constructor creates the model store and the SQL
 * factory, then asks two callbacks for the plain and the "through" table cache writers. The first
 * GetRootIdentifiers call queries the root folder IDs and then calls PrepareReading.
 * PrepareReading runs once: it fills a TableCache from all writers, merges packages, restores the
 * through-table entries and appends virtual package objects. Writers feed objects and references
 * back through AddToModelStore and AddReferenceToModel. Progress is reported against a row count
 * that is summed lazily over the writers' tables.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MySqlConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Microsoft.Extensions.Logging;

/// <summary>
/// Abstract base: subclasses supply the writer callbacks through the constructor and may override
/// ReadRootIdentifiers, GetModelObject and LoadTableSets.
/// </summary>
internal abstract class RecordStoreReader : ReaderBase, IEaDbReader
{
    private static readonly ILogger Logger = LogManager.CreateLogger<RecordStoreReader>();

    internal TableCache Cache { get; private set; }

    public ISqlFactory SqlFactory { get; private set; }
    /// <summary>
    /// Builds a new metadata instance on every access, using the sanitized form of the factory's
    /// connection string.
    /// </summary>
    public override ModelMetadata Metadata => new(Resources.EA_DB_File_Adpater, EaDbConnectionProvider.SanitizeConnectionString(SqlFactory.ConnectionString), true);

    /// <summary>
    /// Set only after PrepareModel has returned, under the lock below, so preparation runs at most
    /// once; if PrepareModel throws it stays false and the next call retries.
    /// </summary>
    private bool _getApproximateRowCount;
    private readonly object  _getApproximateRowCountLock = new object();
    /// <summary>
    /// Guards the one-time row count behind ApproximateElementCount, not the root identifiers.
    /// </summary>
    private bool _rootIdentifiversCollected = false;
    private readonly object _rootIdentifiversCollectedLock = new object();
    /// <summary>
    /// Stays null until the first GetRootIdentifiers call fills it.
    /// </summary>
    private List<Identifier> _rootIdentifiers = null;
    private IList<ITableCacheWriter> _tableInfoProviders;
    private IList<ITableCacheWriter> _throughTableInfoProviders;
    private long approximateElementCount;

    /// <summary>
    /// New reader instance
    /// </summary>
    /// <param name="connectionString">Connection string for reader instance. Not used if connection is provided</param>
    /// <param name="connection">Connection to database. If connection is provided, the connectionstring will not be used.</param>
    protected RecordStoreReader(string connectionString, DbConnection connection, Func<ISqlFactory, IEnumerable<ITableCacheWriter>> tableInfoProviderCallback, Func<ISqlFactory, IEnumerable<ITableCacheWriter>> throughTableInfoProviderCallback)
    {
        // The model store must exist before any writer runs, because writers add objects through
        // this reader.
        ModelStore = ModelStoreFactory.GetModelStore();

        // InitConnection has to run before the callbacks, since each callback is handed the
        // resulting SqlFactory.
        InitConnection(connectionString, connection);
        // ToList enumerates each callback once, so the same writer instances are reused for
        // caching, restoring, counting and closing connections.
        _tableInfoProviders = tableInfoProviderCallback(SqlFactory).ToList();
        _throughTableInfoProviders = throughTableInfoProviderCallback(SqlFactory).ToList();
    }

    private void InitConnection(string connectionString, DbConnection connection)
    {
        if (SqlFactory == null)
        {
            SqlFactory = SqlFactoryProvider.InitializeFactory(connectionString, connection);
            // The given connection is assigned after the factory is created, so that it is the one
            // later commands are built on.
            SqlFactory.DbConnection = connection;
        }
        Logger.LogDebug("New " + SqlFactory);
    }

    internal void ReportReadError(Identifier source, IErrorInfo error, string target, string targetMetamodelElementName)
    {
        base.AddError(source, error);
        // A null target or type is logged as an empty string; the error itself is recorded by the
        // base class first.
        Logger.LogWarning("Object {source} reported error {error} regarding target {target} with type {type}", source, error.ErrorMessage, target ?? string.Empty, targetMetamodelElementName ?? string.Empty);
    }

    public override void AdviseObjectChange(Identifier id)
    {
        // Drops the cached object so it is no longer returned by GetElements.
        ModelStore.Remove(id);
    }

    /// <summary>
    /// Registers each virtual object as a package owned by the root and records it in PageEntries
    /// under a new key below all existing keys.
    /// </summary>
    protected void AddVirtualObjects(TableCache tableCache)
    {
        Dictionary<int, DiagramEntry> virtualObjectsDictionary = tableCache.PageEntries;
        Identifier owningPackageIdentifier = ReferenceData.Instance.Root;
        // Without a page dictionary no virtual objects are created at all.
        if (virtualObjectsDictionary is null)
        {
            return;
        }

        int virtualObjectsIndex = 0;
        if (tableCache.PageEntries.Any())
        {
            // Keys are handed out by pre-decrement from the current minimum, so they never
            // collide. For example, with keys {5, 9} two virtual objects get 4 and 3, and with no
            // keys they get -1 and -2.
            virtualObjectsIndex = tableCache.PageEntries.Keys.Min();
        }

        foreach (var key in VirtualObjects.Keys)
        {
            var identifier = AddVirtualObject(owningPackageIdentifier, key, VirtualObjects.GetObject(key));
            virtualObjectsDictionary.Add(--virtualObjectsIndex, new DiagramEntry(identifier));
        }
    }

    /// <summary>
    /// Any kind of virtual array or virtual object shall be added here that are not DB table entry objects
    /// </summary>
    private Identifier AddVirtualObject(Identifier owningPackage, string virtualObjectIdentifier, string virtualObjectName)
    {
        // The object is tagged as a t_object row carrying the virtual flag, with UML and
        // represented type Package, so later code can tell it apart from real table entries.
        var builder = new MetaInfoBuilder();
        var intermediateBuilder = new IntermediateObjectBuilder(builder, Identifier.Create(virtualObjectIdentifier));
        DbReaderExtensions.AddTableInfoTag(builder, EaTable.t_object);
        VirtualObjects.SetFlag(builder, VirtualObjects.Flag);
        builder.SetUmlType(AllUmlTypes.Package);
        builder.AddOrUpdateInfoTag(Constants.RepresentedEaType, AllEaTypes.Package.ToInvariantString());
        DbReaderExtensions.AddStringProperty(intermediateBuilder, Constants.Name, virtualObjectName);
        // Ownership is added without replacement, so an existing single-valued owner reference
        // with another target is reported as a duplicate rather than overwritten.
        AddReferenceToModel(new IntermediateReference(intermediateBuilder.Identifier, owningPackage, EnterpriseArchitectSemantics.OwnedMember), false);
        AddToModelStore(intermediateBuilder.ToIntermediateObject());
        return intermediateBuilder.Identifier;
    }

    /// <summary>
    /// Prepares the data model based on the specified read options.
    /// </summary>
    /// <param name="readOptions">The read options used to control the preparation process.</param>
    /// <remarks>
    /// This method ensures that the model is prepared only once by using a lock to synchronize access.
    /// It updates internal caches and initializes tables based on the provided read options.
    /// </remarks>
    public virtual void PrepareReading(ReadOptions readOptions)
    {
        // The lock makes concurrent callers wait until the first preparation has finished, instead
        // of preparing twice.
        lock (_getApproximateRowCountLock)
        {
            if (!_getApproximateRowCount)
            {
                PrepareModel(readOptions);
                _getApproximateRowCount = true;
            }
        }
    }

    /// <summary>
    /// Writes tables to cache to minimize further database read access and prepares the reader's model
    /// </summary>
    /// <param name="readOptions">Read options used to report progress</param>
    private void PrepareModel(ReadOptions readOptions)
    {
        Cache = new TableCache();
        // The first progress report reads ApproximateElementCount, which runs the row count
        // queries at that point.
        ProgressCallback = new Action(() => readOptions.ReportProgress(ModelStore.ElementCount, ApproximateElementCount));

        // Plain writers fill the cache one after another on the calling thread; the through-table
        // writers only start after all of them have finished.
        foreach (ITableCacheWriter tableInfo in _tableInfoProviders)
        {
            tableInfo.CacheTableEntries(Cache, this);
        }
        PrepareConcurrently(_throughTableInfoProviders);

        // Merging and restoring run only after every writer has cached its entries, and virtual
        // objects are appended last.
        LoadTableSets(_tableInfoProviders, _throughTableInfoProviders);
        AddVirtualObjects(Cache);
    }

    /// <summary>
    /// Executes the specified actions concurrently, limiting the number of simultaneous threads.
    /// </summary>
    private void PrepareConcurrently(IList<ITableCacheWriter> actions)
    {
        // Each writer signals exactly once, inline or in its thread's finally block, so Wait
        // returns only when every writer has finished.
        var threadCounter = new CountdownEvent(actions.Count);
        var workerExceptions = new ConcurrentQueue<Exception>();
        int alreadyRestoredFinishedTableCount = 0;
        foreach (var itemOfThroughTable in actions)
        {
            // On a MySqlConnection every writer runs inline on the calling thread, and its
            // exceptions propagate immediately.
            if (SqlFactory.DbConnection is MySqlConnection)
            {
                itemOfThroughTable.CacheTableEntries(Cache, this);
                threadCounter.Signal();
                continue;
            }

            // The expression equals threads started minus threads finished. For example, with 10
            // writers and 8 started, none finished: 10 - (10 - 8) = 8, so on 8 processors the loop
            // waits until one thread signals.
            while (threadCounter.CurrentCount - (threadCounter.InitialCount - alreadyRestoredFinishedTableCount) >= Environment.ProcessorCount)
            {
                System.Threading.Thread.Sleep(1);
            }

            var t = new Thread(() =>
            {
                try
                {
                    // All worker threads write into the same Cache instance.
                    itemOfThroughTable.CacheTableEntries(Cache, this);
                }
                catch (OperationCanceledException exception)
                {
                    // Cancellation is logged and swallowed, so it does not fail preparation.
                    Logger.LogWarning(exception, exception.Message);
                }
                catch (Exception exception)
                {
                    workerExceptions.Enqueue(exception);
                }
                finally
                {
                    // Signalling in finally keeps Wait from blocking forever when a writer throws.
                    threadCounter.Signal();
                }
            });
            t.Name = nameof(ITableCacheWriter);
            // Counted before Start so the throttle sees the thread as running at once.
            alreadyRestoredFinishedTableCount++;
            t.Start();
        }
        threadCounter.Wait();
        if (workerExceptions.TryDequeue(out var workerException))
        {
            // Only the first queued failure is rethrown, with its original stack trace preserved;
            // any further failures are dropped.
            ExceptionDispatchInfo.Capture(workerException).Throw();
        }
    }

    internal virtual void LoadTableSets(IList<ITableCacheWriter> tableWriters, IList<ITableCacheWriter> throughTableWriters)
    {
        // Packages are merged only when one of the plain writers reads the t_package table.
        if (tableWriters.Any(writer => writer.ProviderName == EaTable.t_package.ToInvariantString()))
        {
            PackageReader.MergePackages(Cache, this);
        }
        // Through-table entries are restored sequentially, in list order.
        foreach (var writer in throughTableWriters)
        {
            writer.RestoreTableEntries(Cache, this);
        }
    }

    public void RemoveFromModelStore(IIntermediateObject fullEaObject)
    {
        ModelStore.Remove(fullEaObject.Identifier);
    }

    /// <summary>
    /// Null until PrepareModel sets it, so objects added earlier trigger no progress report.
    /// </summary>
    protected Action ProgressCallback { get; set; }

    internal bool AddToModelStore(IIntermediateObject virtualObject)
    {
        ProgressCallback?.Invoke();
        return ModelStore.AddOrUpdate(virtualObject);
    }

    /// <summary>
    /// Adds the specified intermediate reference to the collection, handling duplicate reference cases.
    /// </summary>
    internal void AddReferenceToModel(IntermediateReference reference, bool replaceExisting = false)
    {
        // A reference with an empty end is logged with "-" for the missing side and dropped,
        // without recording a read error.
        if (reference.Source.IsEmpty() || reference.Target.IsEmpty())
        {
            Logger.LogError("At least one end of reference is missing, {ReferenceSource} -> {ReferenceTarget}",
                reference.Source.IsEmpty() ? "-" : (object)reference.Source,
                reference.Target.IsEmpty() ? "-" : (object)reference.Target);
            return;
        }

        // For single-valued groups only one outgoing edge per group name is kept. The same target
        // again is ignored silently. A different target replaces the old edge when replaceExisting
        // is set, and otherwise records a DuplicateReferenceErrorInfo and keeps the old edge.
        bool containsReference = true;
        if (reference.Constraints.HasFlag(EnterpriseArchitectSemantics.SingleValued))
        {
            var existingReference = this.ModelStore.OutEdges(reference.Source).FirstOrDefault(e => e.GroupName == reference.GroupName);
            if (existingReference is not null)
            {
                containsReference = false;
                if (existingReference.Target != reference.Target)
                {
                    if (replaceExisting)
                    {
                        this.ModelStore.RemoveReference(existingReference);
                        containsReference = true;
                    }
                    else
                    {
                        AddError(reference.Source, new DuplicateReferenceErrorInfo(existingReference, reference));
                    }
                }
            }
        }
        if (containsReference)
        {
            this.ModelStore.AddReference(reference);
        }
    }

    public override IEnumerable<IIntermediateElement> GetElements(Identifier id)
    {
        // The result is empty for an unknown id; otherwise it holds the object first, then its
        // outgoing references.
        var ret = new List<IIntermediateElement>();
        var obj = GetModelObject(id);
        if (obj != null)
        {
            ret.Add(obj);
            ret.AddRange(ModelStore.OutEdges(id));
        }

        return ret;
    }

    internal virtual IIntermediateObject GetModelObject(Identifier id)
    {
        return ModelStore.Get(id);
    }

    public override IEnumerable<Identifier> GetRootIdentifiers()
    {
        return GetRootIdentifiers(ReadOptions.Default);
    }

    public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions readOptions)
    {
        // Only the first call queries the roots and prepares the model, so read options passed on
        // later calls are ignored.
        if (_rootIdentifiers is null)
        {
            _rootIdentifiers = ReadRootIdentifiers();
            PrepareReading(readOptions);
        }
        return _rootIdentifiers;
    }

    protected virtual List<Identifier> ReadRootIdentifiers()
    {
        List<Identifier> ret = new List<Identifier>();
        // The factory's statement template gets the package table and ID column names, and each
        // returned ID becomes an Identifier.
        var query = string.Format(SqlFactory.ProvideSqlStatement(SqlStatements.SelectRootFolder, false), EaTable.t_package, Constants.ID);
        SqlFactory.ExecuteQueryReadingFunc(query, r => ret.Add(Identifier.Create(r[Constants.ID].ToInvariantString())));
        return ret;
    }

    public bool IsTablePresent(string tableName)
    {
        // Names with characters other than letters, digits, '_', '.', '$' or '#' are rejected
        // before they are formatted into SQL.
        if (tableName != null && !tableName.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '$' || c == '#'))
        {
            return false;
        }
        using var command = SqlFactory.DbConnection.CreateCommand();
        command.CommandText = string.Format((SqlFactory.ProvideSqlStatement(SqlStatements.CheckTablePresenceSafe, false)), tableName);
        try
        {
            // Any non-null scalar counts as present, and any query failure is reported as absent.
            return (command.ExecuteScalar() != null);
        }
        catch { return false; }
    }
    #region dispose pattern

    private bool _disposed = false;
    /// <summary>
    /// Disposal only releases the model store; database connections are closed separately through
    /// CloseDbConnection.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!this._disposed)
        {
            if (disposing)
            {
                this.ModelStore?.Dispose();
            }
            this._disposed = true;
        }
    }
    public override void Dispose()
    {
        Dispose(true);
    }

    #endregion

    public void CloseDbConnection()
    {
        if (SqlFactory is null)
        {
            return;
        }
        // Union skips writer instances listed twice; each remaining writer's own factory
        // connection is closed.
        foreach (var item in _throughTableInfoProviders.Union(_tableInfoProviders))
        {
            item.SqlFactory.DbConnection.Close();
        }
    }

    /// <summary>
    /// Converts a binary.data value into a base 64 string representation
    /// </summary>
    public string ReadBinaryData(IDataReader reader, int index)
    {
        return Convert.ToBase64String(ReadBinaryDataRaw(reader, index));
    }

    /// <summary>
    /// Converts a binary.data value into a byte array
    /// </summary>
    public byte[] ReadBinaryDataRaw(IDataReader reader, int index)
    {
        byte[] buffer = null;
        try
        {
            // For SQLite the whole value is read in one step; if the cast or read fails, the
            // chunked read below is used instead.
            if (SqlFactory is SqlSqliteFactory)
            {
                buffer = (byte[])reader.GetValue(index);
            }
        }
        catch { }

        if (buffer == null)
        {
            // GetBytes with a null buffer returns the total length; the loop then reads chunks
            // until that many bytes are copied. For example, with a length of 10 and a first read
            // of 4, the offset becomes 4 and the next request is trimmed to 6.
            long length = reader.GetBytes(index, 0, null, 0, 0);
            buffer = new byte[length];
            int bufferSize = (int)Math.Min(length, int.MaxValue);
            long actualSize = 0;
            int index2 = 0;
            while (actualSize < length)
            {
                if (index2 + bufferSize > length)
                {
                    bufferSize = (int)length - index2;
                }
                int chunkRead = (int)reader.GetBytes(index, index2, buffer, index2, bufferSize);
                actualSize += chunkRead;
                index2 += chunkRead;
            }
        }
        return buffer;
    }

    /// <summary>
    /// Gets the approximate number of elements in the data source.
    /// Reading this property may take a long time, so it should be used with care, e.g. only for diagnostic purposes.
    /// </summary>
    /// <value>
    /// The element count.
    /// </value>
    public virtual long ApproximateElementCount
    {
        get
        {
            // Counted once under the lock; later reads return the cached total, even if the tables
            // have changed since.
            lock (_rootIdentifiversCollectedLock)
            {
                if (!_rootIdentifiversCollected)
                {
                    CollectApproxmiateElementCount();
                    _rootIdentifiversCollected = true;
                }
            }
            return approximateElementCount;
        }
    }

    /// <summary>
    /// Collects and updates the approximate count of elements in the database.
    /// </summary>
    void CollectApproxmiateElementCount()
    {
        long rowCount;
        long approximateCount = 0;
        // Each writer's ProviderName is used as a table name. For example, tables with 100 and 250
        // rows give 350, and a table whose count query fails is logged and adds nothing.
        foreach (ITableCacheWriter ti in Enumerable.Union(_throughTableInfoProviders, _tableInfoProviders))
        {
            try
            {
                var cmd = SqlFactory.DbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "select count(*) from " + ti.ProviderName;
                // ChangeType converts whatever numeric type the provider returns for count(*) to
                // long.
                rowCount = (long)Convert.ChangeType(cmd.ExecuteScalar(), typeof(long));
                approximateCount += rowCount;
            }
            catch (Exception ex)
            {
                Logger.LogDebug(ex, "Error on executing approximate element count |" + ti.ProviderName);
            }
        }
        approximateElementCount = approximateCount;
    }
}
