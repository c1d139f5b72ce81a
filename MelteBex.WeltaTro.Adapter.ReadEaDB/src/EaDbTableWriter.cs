/*
 * Turns write tasks into SQL commands against model tables through an ISqlFactory, and keeps
 * shared lookup caches that map generated keys to database values. Each public Schedule method
 * wraps its task in a TableWriterProperties and sets up the task's id container. It then builds a
 * ColumnMapList from the property bag, the references and the subclass columns, and commits one
 * command per table, adding each command to ExecutedCommands. On success those commands are
 * traced; on failure they are logged as errors and the exception is rethrown. Subclasses define
 * the columns and conditions, and lookup methods fill their caches from a single query the first
 * time a cache is empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

/// <summary>
/// Abstract base for one writer per target table. ProviderName doubles as that table's name.
/// Subclasses register their column maps with the AddColumn helpers and supply the per-task columns
/// and conditions.
/// </summary>
internal abstract class EaDbTableWriter
{
    /// <summary>
    /// Static, so every writer instance logs through the same logger.
    /// </summary>
    private static readonly ILogger Log = LogManager.CreateLogger<EaDbTableWriter>();
    /// <summary>
    /// One-element separator array, created once, for the string.Split overload that
    /// SplitQualifiedName uses.
    /// </summary>
    private static readonly string[] QualifiedNameSeparators = { ResourceStrings.GetString(57240) };
    /// <summary>
    /// The lookup statements below are built once per instance. Four of them put a keyword, escaped
    /// by the factory, between two fixed fragments; the rest are taken as they are.
    /// </summary>
    private readonly string _sourceIdSql;
    private readonly string _targetIdSql;
    private readonly string _categoryIdSql;
    private readonly string _relationSql;
    private readonly string _nameSql;
    private readonly string _guidSql;
    private readonly string _typeIdSql;
    private readonly string _tagSql;
    private ISqlFactory _sqlFactory;
    /// <summary>
    /// Primary column definitions. Every helper that adds to them sets TableName to ProviderName.
    /// AddNamespacedColumns can also add to them while tasks run, and those additions stay for all
    /// later tasks.
    /// </summary>
    private ColumnMapBag _columnMaps;
    /// <summary>
    /// Only read by AddDefaultColumns, which takes DefaultValue from these items to fill columns a
    /// task left out.
    /// </summary>
    private ColumnMapBag _secondaryColumnMaps;
    private string _providerName;
    /// <summary>
    /// Despite the names, these two fields hold the last sequence values that AddIdColumn read, not
    /// timeouts.
    /// </summary>
    private int _readingTimeout;
    private int _writingTimeout;
    /// <summary>
    /// Set under _lock by MarkInitialized, the first time AddIdColumn runs against an Oracle
    /// factory.
    /// </summary>
    protected bool isInitialized;
    /// <summary>
    /// None of the caches is created in the constructor. They must be assigned through their
    /// properties before any lookup or insert touches them, because every user reads them without a
    /// null check.
    /// </summary>
    private ConcurrentDictionary<string, string> _objectIdCache;
    private ConcurrentDictionary<string, string> _packageIdCache;
    private ConcurrentDictionary<string, string> _connectorIdCache;
    private ConcurrentDictionary<string, string> _guidCache;
    private ConcurrentDictionary<string, Tuple<string, string>> _resolvedOwnerCache;
    private ConcurrentDictionary<string, string> _nameCache;
    private ConcurrentDictionary<string, string> _stereotypeCache;
    private ConcurrentDictionary<string, string> _attributeCache;
    private ConcurrentDictionary<string, string> _operationCache;
    private ConcurrentDictionary<string, string> _diagramCache;
    private ConcurrentDictionary<string, string> _tagCache;
    private ConcurrentDictionary<string, string> _xrefCache;
    private ConcurrentDictionary<string, string> _scenarioCache;
    /// <summary>
    /// Guards isInitialized and the sequence reads in AddIdColumn, so two threads cannot interleave
    /// reading and storing a sequence value.
    /// </summary>
    private readonly object _lock = new object();

    /// <summary>
    /// Called with onCreation true from the delete and select paths, and with false from
    /// WriteElementColumns.
    /// </summary>
    protected abstract void AddTableColumns(TableWriterProperties resolvedTask, ColumnMapList columns, bool onCreation);

    /// <summary>
    /// Always called with ProviderName as tableName. UpdateRows and DeleteRows then pick the
    /// conditions for each table by matching EaDbCondition.TableName.
    /// </summary>
    protected abstract List<EaDbCondition> BuildConditions(TableWriterProperties resolvedTask, string tableName);

    /// <summary>
    /// Only stores the factory and provider name, creates empty column bags and builds the lookup
    /// SQL. Caches and column maps are filled in later.
    /// </summary>
    internal EaDbTableWriter(ISqlFactory sqlFactory, string providerName)
    {
        SqlFactory = sqlFactory;
        ProviderName = providerName;
        ColumnMaps = new ColumnMapBag();
        SecondaryColumnMaps = new ColumnMapBag();
        // EscapeReservedKeyWord is called with an empty second argument, so only the factory's own
        // quoting of the keyword is applied.
        _sourceIdSql = ResourceStrings.GetString(50332) + sqlFactory.EscapeReservedKeyWord(ResourceStrings.GetString(50324), "") + ResourceStrings.GetString(50430);
        _targetIdSql = ResourceStrings.GetString(50332) + sqlFactory.EscapeReservedKeyWord(ResourceStrings.GetString(51030), "") + ResourceStrings.GetString(51134);
        _categoryIdSql = ResourceStrings.GetString(50332) + sqlFactory.EscapeReservedKeyWord(ResourceStrings.GetString(51094), "") + ResourceStrings.GetString(51196);
        _relationSql = ResourceStrings.GetString(50974);
        _nameSql = ResourceStrings.GetString(50399);
        _guidSql = ResourceStrings.GetString(50366);
        _typeIdSql = ResourceStrings.GetString(50332) + sqlFactory.EscapeReservedKeyWord(ResourceStrings.GetString(50951), "") + ResourceStrings.GetString(51065);
        _tagSql = ResourceStrings.GetString(51004);
    }

    public ISqlFactory SqlFactory
    {
        get => _sqlFactory;
        private set => _sqlFactory = value;
    }

    protected ColumnMapBag ColumnMaps
    {
        get => _columnMaps;
        private set => _columnMaps = value;
    }

    protected ColumnMapBag SecondaryColumnMaps
    {
        get => _secondaryColumnMaps;
        private set => _secondaryColumnMaps = value;
    }

    public string ProviderName
    {
        get => _providerName;
        private set => _providerName = value;
    }

    /// <summary>
    /// Public and settable, but AddIdColumn overwrites both with sequence values. Any value set
    /// from outside only counts as the starting point for the "previous + 1" fallback.
    /// </summary>
    public int ReadingTimeout
    {
        get { return _readingTimeout; }
        set { _readingTimeout = value; }
    }

    public int WritingTimeout
    {
        get { return _writingTimeout; }
        set { _writingTimeout = value; }
    }

    /// <summary>
    /// The caches are settable so one set of dictionaries can be shared by several writers. Inserts
    /// by one writer then show up in the lookups of the others.
    /// </summary>
    public ConcurrentDictionary<string, string> ObjectIdCache
    {
        get => _objectIdCache;
        set => _objectIdCache = value;
    }

    public ConcurrentDictionary<string, string> PackageIdCache
    {
        get => _packageIdCache;
        set => _packageIdCache = value;
    }

    public ConcurrentDictionary<string, string> ConnectorIdCache
    {
        get => _connectorIdCache;
        set => _connectorIdCache = value;
    }

    public ConcurrentDictionary<string, string> GuidCache
    {
        get => _guidCache;
        set => _guidCache = value;
    }

    public ConcurrentDictionary<string, Tuple<string, string>> ResolvedOwnerCache
    {
        get => _resolvedOwnerCache;
        set => _resolvedOwnerCache = value;
    }

    public ConcurrentDictionary<string, string> NameCache
    {
        get => _nameCache;
        set => _nameCache = value;
    }

    public ConcurrentDictionary<string, string> StereotypeCache
    {
        get => _stereotypeCache;
        set => _stereotypeCache = value;
    }

    public ConcurrentDictionary<string, string> AttributeCache
    {
        get => _attributeCache;
        set => _attributeCache = value;
    }

    public ConcurrentDictionary<string, string> OperationCache
    {
        get => _operationCache;
        set => _operationCache = value;
    }

    public ConcurrentDictionary<string, string> DiagramCache
    {
        get => _diagramCache;
        set => _diagramCache = value;
    }

    public ConcurrentDictionary<string, string> TagCache
    {
        get => _tagCache;
        set => _tagCache = value;
    }

    public ConcurrentDictionary<string, string> XrefCache
    {
        get => _xrefCache;
        set => _xrefCache = value;
    }

    public ConcurrentDictionary<string, string> ScenarioCache
    {
        get => _scenarioCache;
        set => _scenarioCache = value;
    }

    /// <summary>
    /// AddIdColumn calls this while it already holds _lock. C# lock is re-entrant on the same
    /// thread, so the nested lock does not deadlock.
    /// </summary>
    protected virtual void MarkInitialized()
    {
        lock (_lock)
        {
            isInitialized = true;
        }
    }

    /// <summary>
    /// Hook with an empty default. It runs in insert and update after the property and reference
    /// columns are added and before WriteElementColumns adds defaults and table columns.
    /// </summary>
    protected virtual void OnAddColumns(TableWriterProperties resolvedTask, ColumnMapList columns)
    {
    }

    /// <summary>
    /// Hook with an empty default. It is only called on the package path of WriteElementColumns,
    /// with the object columns, after the package rows have been inserted.
    /// </summary>
    protected virtual void AddPostColumns(TableWriterProperties resolvedTask, ColumnMapList columns)
    {
    }

    /// <summary>
    /// Builds columns from the task's intermediate properties and references and writes them with
    /// UpdateRows under the subclass conditions. It issues UPDATE commands, not DELETE.
    /// </summary>
    public void ScheduleDeleteTask(IWriteTask task)
    {
        var resolvedTask = new TableWriterProperties(task);
        try
        {
            // The id container must exist first: GetReferenceNames compares each reference source
            // with IdContainer.Guid.
            InitializeGuidContainer(resolvedTask);
            // Returns without issuing a command and without logging when the task is not a
            // property task, or when it has neither properties nor references.
            if (!(task is IPropertyWriteTask propertyWriteTask)
                || !propertyWriteTask.IntermediateProperties.Any() && !propertyWriteTask.IntermediateReferences.Any())
            {
                return;
            }

            // Can add columns to the shared ColumnMaps, so it must run before AddPropertyBag,
            // which matches property names against those maps.
            AddNamespacedColumns(resolvedTask);
            List<IntermediateProperty> props =
                propertyWriteTask.IntermediateProperties.ToList();
            List<IntermediateReference> intRefs =
                propertyWriteTask.IntermediateReferences.ToList();
            var columns = new ColumnMapList();
            // Order matters: reference columns replace any property column with the same table and
            // column, and subclass columns come last.
            AddPropertyBag(columns, props);
            AddReferenceColumns(resolvedTask, columns, intRefs);
            AddTableColumns(resolvedTask, columns, true);
            List<EaDbCondition> conditions = BuildConditions(resolvedTask, ProviderName);
            UpdateRows(resolvedTask, columns, conditions);
            LogExecutedCommands(resolvedTask);
        }
        catch (Exception)
        {
            LogFailedCommands(resolvedTask);
            throw;
        }
    }

    /// <summary>
    /// Shared set-up for insert, update and select. It returns null for tasks that are not element
    /// tasks, and callers then return without commands or logs.
    /// </summary>
    private IElementWriteTask ExecutionPrechecks(TableWriterProperties resolvedTask)
    {
        InitializeGuidContainer(resolvedTask);
        if (resolvedTask.WriteTask is not IElementWriteTask elementTask)
        {
            return null;
        }

        AddNamespacedColumns(resolvedTask);
        return elementTask;
    }

    /// <summary>
    /// Builds an element's columns from its property bag and references, lets the subclass add
    /// more, and hands them to WriteElementColumns.
    /// </summary>
    public void ScheduleInsertTask(IWriteTask task)
    {
        var resolvedTask = new TableWriterProperties(task);
        try
        {
            IElementWriteTask elementTask = ExecutionPrechecks(resolvedTask);
            if (elementTask == null)
            {
                return;
            }

            var columns = new ColumnMapList();
            AddPropertyBag(columns, elementTask.IntermediateObject.PropertyBag);
            // References are added here and in select, but not in update.
            AddReferenceColumns(resolvedTask, columns, elementTask.IntermediateReferences.ToList());
            OnAddColumns(resolvedTask, columns);
            WriteElementColumns(resolvedTask, columns);
            LogExecutedCommands(resolvedTask);
        }
        catch (Exception)
        {
            LogFailedCommands(resolvedTask);
            throw;
        }
    }

    /// <summary>
    /// Same flow as insert without the reference columns. WriteElementColumns still produces its
    /// commands through InsertRows and SqlFactory.Insert.
    /// </summary>
    public void ScheduleUpdateTask(IWriteTask task)
    {
        var resolvedTask = new TableWriterProperties(task);
        try
        {
            IElementWriteTask elementTask = ExecutionPrechecks(resolvedTask);
            if (elementTask == null)
            {
                return;
            }

            var columns = new ColumnMapList();
            AddPropertyBag(columns, elementTask.IntermediateObject.PropertyBag);
            OnAddColumns(resolvedTask, columns);
            WriteElementColumns(resolvedTask, columns);
            LogExecutedCommands(resolvedTask);
        }
        catch (Exception)
        {
            LogFailedCommands(resolvedTask);
            throw;
        }
    }

    /// <summary>
    /// Uses only reference and subclass columns, with no property bag. It updates rows under the
    /// subclass conditions, but only when at least one column was produced.
    /// </summary>
    public void ScheduleSelectTask(IWriteTask task)
    {
        var resolvedTask = new TableWriterProperties(task);
        try
        {
            IElementWriteTask elementTask = ExecutionPrechecks(resolvedTask);
            if (elementTask == null)
            {
                return;
            }

            var columns = new ColumnMapList();
            AddReferenceColumns(resolvedTask, columns, elementTask.IntermediateReferences.ToList());
            AddTableColumns(resolvedTask, columns, true);
            if (columns.Any())
            {
                List<EaDbCondition>
                    conditions = BuildConditions(resolvedTask, ProviderName);
                UpdateRows(resolvedTask, columns, conditions);
            }

            LogExecutedCommands(resolvedTask);
        }
        catch (Exception)
        {
            LogFailedCommands(resolvedTask);
            throw;
        }
    }

    /// <summary>
    /// Adds default values for the mapped tables, then the subclass columns with onCreation false,
    /// then inserts. The package case splits the work into two ordered inserts.
    /// </summary>
    protected virtual void WriteElementColumns(TableWriterProperties resolvedTask, ColumnMapList columns)
    {
        var elementTask = (IElementWriteTask)resolvedTask.WriteTask;
        AddDefaultColumns(columns);
        AddTableColumns(resolvedTask, columns, false);
        // Only taken when the writer targets t_package and an owner guid is known, either a Label
        // set by AddReferenceColumns or the task's owner guid.
        if (ProviderName.Equals(EaTable.t_package.ToInvariantString(), StringComparison.OrdinalIgnoreCase)
            && !string.IsNullOrEmpty(GetOwnerGuid(resolvedTask)))
        {
            ColumnMapList packageColumns = columns.GetByTableName2(EaTable.t_package.ToInvariantString());
            ColumnMapList objectColumns = columns.GetByTableName2(EaTable.t_object.ToInvariantString());
            // Package rows go in first. AddPostColumns then runs after that insert has been
            // committed, and its id possibly cached, and before the object rows are inserted.
            InsertRows(resolvedTask, packageColumns, (string)elementTask.IntermediateObjectGuid);
            AddPostColumns(resolvedTask, objectColumns);
            InsertRows(resolvedTask, objectColumns, (string)elementTask.IntermediateObjectGuid);
            return;
        }

        // Every other case inserts all tables in a single InsertRows pass, in the order
        // ColumnMapList.TableNames gives.
        InsertRows(resolvedTask, columns, (string)elementTask.IntermediateObjectGuid);
    }

    /// <summary>
    /// Removes rows through DeleteRows for every table in ColumnMaps under the subclass conditions;
    /// no columns are built.
    /// </summary>
    public void ScheduleCommitTask(IWriteTask task)
    {
        var resolvedTask = new TableWriterProperties(task);
        try
        {
            InitializeGuidContainer(resolvedTask);
            List<EaDbCondition> conditions = BuildConditions(resolvedTask, ProviderName);
            DeleteRows(resolvedTask, conditions);
            LogExecutedCommands(resolvedTask);
        }
        catch (Exception)
        {
            LogFailedCommands(resolvedTask);
            throw;
        }
    }

    /// <summary>
    /// Issues one UPDATE per table in the argument list, using only the conditions whose TableName
    /// matches that table.
    /// </summary>
    protected void UpdateRows(TableWriterProperties resolvedTask, ColumnMapList arguments, List<EaDbCondition> conditions)
    {
        foreach (var tablename in arguments.TableNames)
        {
            var subSet = new ColumnMapList();
            subSet.AddRange(arguments.GetByTableName(tablename));
            EaDbCommand updateCommand = SqlFactory.Update(subSet, tablename, conditions.FindAll(x => x.TableName.Equals(tablename)));
            // A null command from the factory means nothing is written for that table.
            if (updateCommand == null)
            {
                continue;
            }

            // Counts the columns already pinned by a condition with the same column and value. For
            // example, a subset {Name=A} with condition Name=A gives 1 of 1, so the update would
            // change nothing and is skipped.
            var conditionsFound = 0;
            foreach (ColumnMapItem item in subSet)
            {
                EaDbCondition condition = updateCommand.Conditions.FirstOrDefault(x =>
                    x.Column == item.ColumnName && x.Value == item.Value);
                if (condition != null)
                {
                    conditionsFound++;
                }
            }

            if (updateCommand == null || conditionsFound == subSet.Count)
            {
                continue;
            }

            // Recorded before Commit so that LogFailedCommands also reports the command that
            // threw.
            resolvedTask.ExecutedCommands.Add(updateCommand);
            SqlFactory.Commit(updateCommand);
            // The lambda defers building the message until trace logging is actually enabled.
            Log.LogIfTraceEnabled(() => ResourceStrings.GetString(47269) + updateCommand.DebugInfoShort);
        }
    }

    /// <summary>
    /// Inserts one row set per table. Right after each commit it may read back the generated id and
    /// cache it under the given guid, then updates the tag or diagram caches for the tables
    /// involved.
    /// </summary>
    protected void InsertRows(TableWriterProperties resolvedTask, ColumnMapList arguments, string guid)
    {
        List<string> tableNames = arguments.TableNames;
        foreach (var tablename in tableNames)
        {
            var subSet = new ColumnMapList();
            subSet.AddRange(arguments.GetByTableName(tablename));
            EaDbCommand insertCommand = SqlFactory.Insert(subSet, tablename);
            if (insertCommand == null)
            {
                continue;
            }

            resolvedTask.ExecutedCommands.Add(insertCommand);
            SqlFactory.Commit(insertCommand);
            Log.LogIfTraceEnabled(() => ResourceStrings.GetString(55324) + insertCommand.DebugInfoShort);

            // Four specific table names each select an id cache. For any other table, no id is
            // read back.
            ConcurrentDictionary<string, string> idCache = null;
            if (tablename == ResourceStrings.GetString(50814))
            {
                idCache = ScenarioCache;
            }
            else if (tablename == ResourceStrings.GetString(50796))
            {
                idCache = PackageIdCache;
            }
            else if (tablename == ResourceStrings.GetString(50785))
            {
                idCache = ObjectIdCache;
            }
            else if (tablename == ResourceStrings.GetString(50770))
            {
                idCache = ConnectorIdCache;
            }

            // Needs factory support and a non-null result. AddOrUpdate replaces an id already
            // cached for the guid with the newly generated one.
            if (idCache != null && SqlFactory.SupportsAutoincrementReadback)
            {
                string storedId = SqlFactory.ReadAutoincrement();
                if (storedId != null)
                {
                    idCache.AddOrUpdate(guid, storedId, (key, oldValue) => storedId);
                }
            }
        }

        // Runs after all tables are inserted. The tag key is derived from a fixed prefix and the
        // name column's value, and recalculate reruns the guid query so the row just inserted is
        // included.
        if (tableNames.Contains(EaTable.t_objectproperties.ToString()))
        {
            ColumnMapItem nameColumn = arguments.GetColumn(ResourceStrings.GetString(50757), ResourceStrings.GetString(50871));
            if (nameColumn != null)
            {
                var tagGuid = GuidGenerator.GetGuid(ResourceStrings.GetString(50757), nameColumn.Value);
                var resolvedTag = ResolveGuid(tagGuid, true);
                // The result is stored in TagCache under the task's guid and also exposed as
                // resolvedTask.Note.
                TagCache[resolvedTask.IdContainer.Guid] = resolvedTag;
                resolvedTask.Note = resolvedTag;
            }
        }

        // The diagram key needs all four column values. If any of them is missing, the method
        // returns here; since this is the last step, nothing is skipped.
        if (tableNames.Contains(EaTable.t_diagramobjects.ToString()))
        {
            ColumnMapItem firstColumn = arguments.GetColumn(ResourceStrings.GetString(50855), ResourceStrings.GetString(50824));
            ColumnMapItem secondColumn = arguments.GetColumn(ResourceStrings.GetString(50855), ResourceStrings.GetString(50927));
            ColumnMapItem thirdColumn = arguments.GetColumn(ResourceStrings.GetString(50855), ResourceStrings.GetString(50885));
            ColumnMapItem fourthColumn = arguments.GetColumn(ResourceStrings.GetString(50855), ResourceStrings.GetString(50904));
            if (firstColumn == null || secondColumn == null || thirdColumn == null || fourthColumn == null)
            {
                return;
            }

            var guidTable = GuidGenerator.GetGuid(firstColumn.Value, secondColumn.Value, thirdColumn.Value, fourthColumn.Value, ResourceStrings.GetString(50855));
            // recalculate forces GetTag to reload, so the diagram row just inserted can be found.
            var resolvedTag = GetTag(guidTable, true);
            DiagramCache[resolvedTask.IdContainer.Guid] = resolvedTag;
            resolvedTask.Note = resolvedTag;
        }
    }

    /// <summary>
    /// Iterates ColumnMaps, not a task column list, so every table the writer maps gets a DELETE
    /// with its own matching conditions.
    /// </summary>
    protected void DeleteRows(TableWriterProperties resolvedTask,
        List<EaDbCondition> conditions)
    {
        foreach (var tablename in ColumnMaps.TableNames)
        {
            EaDbCommand delete = SqlFactory.Delete(
                tablename,
                conditions.FindAll(x => x.TableName.Equals(tablename)));
            resolvedTask.ExecutedCommands.Add(delete);
            SqlFactory.Commit(delete);
            Log.LogIfTraceEnabled(() => ResourceStrings.GetString(47499) + delete.DebugInfoShort);

            // After each table delete, t_xref rows whose fixed column equals the task's guid are
            // also deleted. Because this sits inside the loop, it runs once for each mapped table.
            var guidCondition = new EaDbCondition
            {
                Column = ResourceStrings.GetString(49737),
                Columntype = EaDbDataType.String,
                Value = resolvedTask.IdContainer.Guid
            };
            delete = SqlFactory.Delete(EaTable.t_xref.ToInvariantString(), new List<EaDbCondition> { guidCondition });
            resolvedTask.ExecutedCommands.Add(delete);
            SqlFactory.Commit(delete);
            Log.LogIfTraceEnabled(() => ResourceStrings.GetString(47143) + delete.DebugInfoShort);
        }
    }

    /// <summary>
    /// Skips all work unless trace logging is on, and writes the full DebugInfo rather than the
    /// short form used at commit time.
    /// </summary>
    protected void LogExecutedCommands(TableWriterProperties resolvedTask)
    {
        if (resolvedTask.ExecutedCommands == null || !Log.IsEnabled(LogLevel.Trace))
        {
            return;
        }

        foreach (EaDbCommand command in resolvedTask.ExecutedCommands)
        {
            Log.LogTrace(command.DebugInfo);
        }
    }

    /// <summary>
    /// Unlike the success path, this does not check the log level, so failed commands are always
    /// written at error level.
    /// </summary>
    protected void LogFailedCommands(TableWriterProperties resolvedTask)
    {
        if (resolvedTask.ExecutedCommands == null)
        {
            return;
        }

        foreach (EaDbCommand command in resolvedTask.ExecutedCommands)
        {
            Log.LogError(command.DebugInfo);
        }
    }

    /// <summary>
    /// Doubles quotes in the guid and formats it into the factory's statement. The handler runs
    /// once per row, so the last row wins, and an empty string comes back when no row matches.
    /// </summary>
    public string GetObjectIdByPackageGuid(string packageGuid)
    {
        var sql = string.Format(SqlFactory.ProvideSqlStatement(SqlStatements.GetObjectIdByPackageGuid, true), EscapeSqlLiteral(packageGuid));
        var returnValue = string.Empty;
        var rowHandler = new Action<IDataReader>(reader =>
        {
            returnValue = reader[ResourceStrings.GetString(47110)].ToInvariantString();
        });
        SqlFactory.ExecuteQueryReadingFunc(sql, rowHandler);
        return returnValue;
    }

    /// <summary>
    /// Same pattern as GetObjectIdByPackageGuid: last row wins, and an empty string comes back when
    /// nothing matches.
    /// </summary>
    public string GetConnectorIdByConnectorGuid(string connectorGuid)
    {
        var sql = string.Format(SqlFactory.ProvideSqlStatement(SqlStatements.GetConnectorIdByConnectorGuid, true), EscapeSqlLiteral(connectorGuid));
        var connectorId = string.Empty;
        var rowHandler = new Action<IDataReader>(reader =>
        {
            connectorId = reader[ResourceStrings.GetString(47211)].ToInvariantString();
        });
        SqlFactory.ExecuteQueryReadingFunc(sql, rowHandler);
        return connectorId;
    }

    /// <summary>
    /// Doubles single quotes, turning a'b into a''b, so the value can sit inside a quoted SQL
    /// literal. Null stays null, and string.Format renders it as an empty string.
    /// </summary>
    private static string EscapeSqlLiteral(string value) => value?.Replace("'", "''");

    /// <summary>
    /// The cache loads only while it is empty. Once any row has been loaded, later rows in the
    /// database are never seen; if the query returns nothing, every call runs it again. A miss
    /// returns an empty string.
    /// </summary>
    public string GetTypeId(string key)
    {
        if (OperationCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(_typeIdSql, ReadTypeIdRow);
        }

        if (OperationCache.ContainsKey(key))
        {
            return OperationCache[key];
        }

        return string.Empty;
    }

    /// <summary>
    /// recalculate reruns the query even when the cache is filled. ReadTagRow only adds missing
    /// keys, so a reload picks up new rows but never changes a value already cached.
    /// </summary>
    public string GetTag(string key, bool recalculate = false)
    {
        if ((DiagramCache.Count == 0) || recalculate)
        {
            SqlFactory.ExecuteQueryReadingFunc(_tagSql, ReadTagRow);
        }

        if (DiagramCache.ContainsKey(key))
        {
            return DiagramCache[key];
        }

        return string.Empty;
    }

    /// <summary>
    /// Lazy load as in GetTypeId, but a miss returns null instead of an empty string; FindTargetId
    /// and FindCategoryId behave the same way.
    /// </summary>
    public string FindSourceId(string key)
    {
        if (AttributeCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(_sourceIdSql, ReadSourceIdRow);
        }

        if (AttributeCache.ContainsKey(key))
        {
            return AttributeCache[key];
        }

        return null;
    }

    public string FindTargetId(string key)
    {
        if (StereotypeCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(_targetIdSql, ReadTargetIdRow);
        }

        if (StereotypeCache.ContainsKey(key))
        {
            return StereotypeCache[key];
        }

        return null;
    }

    public string FindCategoryId(string key)
    {
        if (NameCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(_categoryIdSql, ReadCategoryIdRow);
        }

        if (NameCache.ContainsKey(key))
        {
            return NameCache[key];
        }

        return null;
    }

    /// <summary>
    /// The tuple holds the two raw column values of the first row read for that key, and a miss
    /// returns null.
    /// </summary>
    public Tuple<string, string> FindRelation(string key)
    {
        if (ResolvedOwnerCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(_relationSql, ReadRelationRow);
        }

        if (ResolvedOwnerCache.ContainsKey(key))
        {
            return ResolvedOwnerCache[key];
        }

        return null;
    }

    /// <summary>
    /// Lazy load into GuidCache; a miss returns an empty string.
    /// </summary>
    public string FindName(string key)
    {
        if (GuidCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(_nameSql, ReadNameRow);
        }

        if (GuidCache.ContainsKey(key))
        {
            return GuidCache[key];
        }

        return string.Empty;
    }

    /// <summary>
    /// Like GetTag: recalculate reruns the query but only adds keys not yet present. A miss returns
    /// an empty string.
    /// </summary>
    public string ResolveGuid(string key, bool recalculate = false)
    {
        if ((TagCache.Count == 0) || recalculate)
        {
            SqlFactory.ExecuteQueryReadingFunc(_guidSql, ReadGuidRow);
        }

        if (TagCache.ContainsKey(key))
        {
            return TagCache[key];
        }

        return string.Empty;
    }

    /// <summary>
    /// The only lookup whose SQL comes from the factory on each load rather than from a field built
    /// in the constructor.
    /// </summary>
    public string FindObjectTable(string key)
    {
        if (XrefCache.Count == 0)
        {
            SqlFactory.ExecuteQueryReadingFunc(SqlFactory.ProvideSqlStatement(SqlStatements.ObjectRequiresTableReader, true), ReadObjectTableRow);
        }

        if (XrefCache.ContainsKey(key))
        {
            return XrefCache[key];
        }

        return string.Empty;
    }

    /// <summary>
    /// Looks up a database id for a guid in one of four shared id caches and falls back to the
    /// factory on a miss. Any other table, or a null guid, returns ResolveValue.Empty without a
    /// query.
    /// </summary>
    protected ResolveValue ResolveCachedValue(string guid, EaTable tableId)
    {
        ConcurrentDictionary<string, string> cache = null;
        if (tableId == EaTable.t_object)
        {
            cache = PackageIdCache;
        }
        else if (tableId == EaTable.t_package)
        {
            cache = ObjectIdCache;
        }
        else if (tableId == EaTable.t_connector)
        {
            cache = ConnectorIdCache;
        }
        else if (tableId == EaTable.t_diagram)
        {
            cache = ScenarioCache;
        }

        if (cache == null || guid == null)
        {
            return ResolveValue.Empty;
        }

        // On a hit for t_package the cached value fills the package-id slot: ResolveValue(null,
        // id). For the other tables it fills the id slot: ResolveValue(id, null).
        if (cache.TryGetValue(guid, out var cachedId))
        {
            string cachedPackageId = tableId == EaTable.t_package ? cachedId : null;
            cachedId = tableId == EaTable.t_package ? null : cachedId;
            return new ResolveValue(cachedId, cachedPackageId);
        }

        // On a miss the factory result is returned unchanged. It is cached only when the relevant
        // id is non-empty, so a failed lookup is queried again next time.
        ResolveValue presumableResult = SqlFactory.ResolveDbIdsForOwnerGuid(guid, tableId, false);
        if (tableId == EaTable.t_package)
        {
            var packageId = presumableResult.GetPackageId(null);
            if (string.IsNullOrEmpty(packageId))
            {
                return presumableResult;
            }

            // TryAdd keeps any value another thread stored in the meantime.
            cache.TryAdd(guid, packageId);
            return presumableResult;
        }

        var presumableId = presumableResult.GetId(null);
        if (string.IsNullOrEmpty(presumableId))
        {
            return presumableResult;
        }

        cache.TryAdd(guid, presumableId);
        return presumableResult;
    }

    /// <summary>
    /// Virtual so subclasses can build a different container. The guid is taken as it is at call
    /// time, so a guid later replaced by AddGuidColumn does not reach IdContainer.
    /// </summary>
    protected virtual void InitializeGuidContainer(TableWriterProperties resolvedTask)
    {
        resolvedTask.IdContainer = new GuidIdContainer((string)resolvedTask.WriteTask.IntermediateObjectGuid);
    }

    /// <summary>
    /// Keeps only the text before the first comma. When that part contains the marker string, only
    /// the name part of the qualified name is returned. For example, "x,y" without the marker
    /// returns "x".
    /// </summary>
    protected string ExtractName(string value)
    {
        string[] subValues = value.Split(',');
        if (subValues[0].Contains(ResourceStrings.GetString(49730)))
        {
            SplitQualifiedName(subValues[0], out _, out string name);
            return name;
        }

        return subValues[0];
    }

    /// <summary>
    /// Empty pieces are dropped, and with more than one piece only the first two are used. A value
    /// with no separator gives an empty namespace and the whole value as name. A value made only of
    /// separators leaves no pieces, and indexing [0] throws.
    /// </summary>
    internal void SplitQualifiedName(string value, out string namespaceName, out string name)
    {
        string[] newLineValues = value.Split(QualifiedNameSeparators, StringSplitOptions.RemoveEmptyEntries);
        if (newLineValues.Length > 1)
        {
            namespaceName = newLineValues[0];
            name = newLineValues[1];
        }
        else
        {
            namespaceName = "";
            name = newLineValues[0];
        }
    }

    /// <summary>
    /// A Label set by AddReferenceColumns takes precedence over the task's own owner guid. Null
    /// comes back when neither is set.
    /// </summary>
    protected string GetOwnerGuid(TableWriterProperties resolvedTask)
    {
        if (!string.IsNullOrEmpty(resolvedTask.Label))
        {
            return resolvedTask.Label;
        }

        if (resolvedTask.WriteTask != null && !resolvedTask.WriteTask.IntermediateObjectOwnerGuid.IsEmpty())
        {
            return resolvedTask.WriteTask.IntermediateObjectOwnerGuid.Id;
        }

        return null;
    }

    /// <summary>
    /// Matches the namespace exactly (case-sensitive) and the name ignoring case, and returns the
    /// first match's value, or null when none matches.
    /// </summary>
    protected string FindPropertyValue(TableWriterProperties resolvedTask, string propertyName)
    {
        IEnumerable<IntermediateProperty> properties = resolvedTask.WriteTask.GetIntermediateProperties();
        IEnumerable<IntermediateProperty> matchingProperties = properties.Where(prop =>
            prop.Namespace.Equals(ResourceStrings.GetString(47185))
            && prop.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase));
        return matchingProperties.Select(prop => prop.Value).FirstOrDefault();
    }

    /// <summary>
    /// Only acts on five tables. For each secondary map of such a table, a missing column is added
    /// with its DefaultValue, and a present but empty one is filled with it.
    /// </summary>
    protected void AddDefaultColumns(ColumnMapList columns)
    {
        foreach (var tableName in ColumnMaps.TableNames)
        {
            if (!tableName.Equals(EaTable.t_attribute.ToInvariantString()) &&
                !tableName.Equals(EaTable.t_diagram.ToInvariantString()) &&
                !tableName.Equals(EaTable.t_object.ToInvariantString()) &&
                !tableName.Equals(EaTable.t_package.ToInvariantString()) &&
                !tableName.Equals(EaTable.t_operation.ToInvariantString()))
            {
                continue;
            }

            List<ColumnMapItem> subSet = SecondaryColumnMaps.Where(x =>
                    x.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                .ToList();
            foreach (ColumnMapItem mapItem in subSet)
            {
                // ContainsMapItem is checked by column name alone, so a same-named column in
                // another table counts as present and only goes through the fill-if-empty update.
                if (!columns.ContainsMapItem(mapItem.ColumnName))
                {
                    columns.Add(new ColumnMapItem
                    {
                        TableName = mapItem.TableName,
                        ColumnName = mapItem.ColumnName,
                        ColumnType = mapItem.ColumnType,
                        UseDbNullIfEmpty = mapItem.UseDbNullIfEmpty,
                        Value = mapItem.DefaultValue
                    });
                    continue;
                }

                columns.UpdateItemValueIfEmpty(mapItem.TableName, mapItem.ColumnName, mapItem.DefaultValue);
            }
        }
    }

    /// <summary>
    /// Uses the task's guid, or a new one formatted with a fixed format string when it is empty. It
    /// writes the value back to the task so that later steps and InsertRows use the same guid.
    /// </summary>
    protected void AddGuidColumn(TableWriterProperties resolvedTask, ColumnMapList columns, string tableName, string columnName = "ea_guid")
    {
        string guid;
        if (resolvedTask.WriteTask.IntermediateObjectGuid.IsEmpty())
        {
            guid = Guid.NewGuid().ToString(ResourceStrings.GetString(49814));
        }
        else
        {
            guid = resolvedTask.WriteTask.IntermediateObjectGuid.Id;
        }

        columns.Add(new ColumnMapItem
        {
            TableName = tableName,
            ColumnName = columnName,
            ColumnType = EaDbDataType.String,
            Value = guid
        });
        resolvedTask.WriteTask.IntermediateObjectGuid = Identifier.Create(guid);
    }

    /// <summary>
    /// Registers extra string columns on the shared ColumnMaps for properties in one namespace,
    /// unless the task's meta tags exclude it. These columns remain for every later task handled by
    /// this writer.
    /// </summary>
    private void AddNamespacedColumns(TableWriterProperties resolvedTask)
    {
        var nameParts = new PropertyNameParts();
        var excludedNames = new List<string>
        {
            ResourceStrings.GetString(49802),
            ResourceStrings.GetString(49796),
            ResourceStrings.GetString(49907)
        };
        string kind = resolvedTask.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(49890));
        string defaultPrefix = resolvedTask.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(49810));
        // One default-prefix value and two kind values turn the method into a no-op.
        if (defaultPrefix == ResourceStrings.GetString(49881)
            || kind == ResourceStrings.GetString(49871)
            || kind == ResourceStrings.GetString(49863))
        {
            return;
        }

        foreach (IntermediateProperty property in resolvedTask.WriteTask.GetIntermediateProperties())
        {
            nameParts.ParseProperty(property);
            if (!nameParts.Namespace.Equals(ResourceStrings.GetString(49857), StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            if (string.IsNullOrEmpty(nameParts.Prefix))
            {
                nameParts.Prefix = resolvedTask.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(49810));
            }

            // The column name is the element alone, or the element and member joined by a fixed
            // separator when a member exists.
            string columnName = string.IsNullOrEmpty(nameParts.Member)
                ? nameParts.Element
                : nameParts.Element + ResourceStrings.GetString(52528) + nameParts.Member;
            if (!excludedNames.Contains(nameParts.Element)
                && !ColumnMaps.ContainsMapItem(nameParts.Prefix, columnName))
            {
                AddColumn(columnName, EaDbDataType.String, false);
            }
        }
    }

    /// <summary>
    /// Copies values of properties in namespaces starting with a fixed prefix (ordinal comparison)
    /// into columns whose ColumnName matches the property name. A name mapped in several tables
    /// yields one item per table.
    /// </summary>
    protected void AddPropertyBag(ColumnMapList columns, IEnumerable<IntermediateProperty> propertyBag)
    {
        List<IntermediateProperty> namespacedProperties = propertyBag
            .Where(prop => prop.Namespace.StartsWith(ResourceStrings.GetString(55329), StringComparison.Ordinal))
            .ToList();
        List<string> propertyNames = namespacedProperties.Select(prop => prop.Name).ToList();
        List<ColumnMapItem> matchingColumns = ColumnMaps
            .Where(item => propertyNames.Any(name => name == item.ColumnName))
            .ToList();
        foreach (ColumnMapItem item in matchingColumns)
        {
            // SingleOrDefault throws if two namespaced properties share a name. A null value skips
            // the column entirely instead of writing an empty one.
            string value = namespacedProperties
                .Where(prop => prop.Name == item.ColumnName)
                .Select(prop => prop.Value)
                .SingleOrDefault();
            if (value == null)
            {
                continue;
            }

            columns.Add(new ColumnMapItem
            {
                TableName = item.TableName,
                ColumnName = item.ColumnName,
                ColumnType = item.ColumnType,
                DefaultValue = item.DefaultValue,
                HasDefaultValue = item.HasDefaultValue,
                UseDbNullIfEmpty = item.UseDbNullIfEmpty,
                Value = value
            });
        }
    }

    /// <summary>
    /// Fills the columns whose ReferenceName occurs among the task's outgoing reference groups.
    /// Most groups take the last target, while a few join all targets into one string.
    /// </summary>
    protected void AddReferenceColumns(TableWriterProperties resolvedTask, ColumnMapList arguments,
        List<IntermediateReference> intRefs)
    {
        List<string> referenceNames = GetReferenceNames(intRefs, resolvedTask);
        List<ColumnMapItem> columnMaps = ColumnMaps
            .Where(item => referenceNames.Any(name => name.Equals(item.ReferenceName)))
            .ToList();

        foreach (var item in columnMaps)
        {
            string subValue = null;
            string referenceName = item.ReferenceName;
            if (referenceName != null)
            {
                // The first branch also stores its target as Label, which GetOwnerGuid then
                // prefers as the owner guid.
                if (referenceName == ResourceStrings.GetString(52460))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(52460));
                    resolvedTask.Label = subValue;
                }
                else if (referenceName == ResourceStrings.GetString(52454))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51623));
                }
                else if (referenceName == ResourceStrings.GetString(52438))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51603));
                }
                else if (referenceName == ResourceStrings.GetString(52421))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51590));
                }
                else if (referenceName == ResourceStrings.GetString(53068))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51701));
                }
                else if (referenceName == ResourceStrings.GetString(53198))
                {
                    subValue = JoinTargets(intRefs, ResourceStrings.GetString(51696));
                }
                else if (referenceName == ResourceStrings.GetString(52812))
                {
                    subValue = JoinTargets(intRefs, ResourceStrings.GetString(51312));
                }
                else if (referenceName == ResourceStrings.GetString(52907))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51279));
                }
                else if (referenceName == ResourceStrings.GetString(52872))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51371));
                }
                else if (referenceName == ResourceStrings.GetString(52963))
                {
                    subValue = JoinTargets(intRefs, ResourceStrings.GetString(51360));
                }
                else if (referenceName == ResourceStrings.GetString(52942))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51331));
                }
                else if (referenceName == ResourceStrings.GetString(51499))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51499));
                }
                else if (referenceName == ResourceStrings.GetString(51472))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51472));
                }
                else if (referenceName == ResourceStrings.GetString(51526))
                {
                    subValue = SelectLastTarget(intRefs, ResourceStrings.GetString(51526));
                }
            }

            // subValue is null when the reference name matches none of the branches, and the
            // column is left out.
            if (subValue == null)
            {
                continue;
            }

            // Any earlier entry for the same table and column, for example from AddPropertyBag, is
            // removed, so the reference value wins.
            arguments.RemoveAll(
                x => x.TableName == item.TableName
                        && x.ColumnName == item.ColumnName);
            arguments.Add(new ColumnMapItem
            {
                TableName = item.TableName,
                ColumnName = item.ColumnName,
                ColumnType = item.ColumnType,
                ReferenceName = item.ReferenceName,
                DefaultValue = item.DefaultValue,
                HasDefaultValue = item.HasDefaultValue,
                UseDbNullIfEmpty = item.UseDbNullIfEmpty,
                Value = subValue
            });
        }
    }

    /// <summary>
    /// Only references whose Source.Id equals the task's guid count. Each known group name maps to
    /// a reference name, sometimes the same string; unknown and null groups are skipped, and
    /// duplicates are kept.
    /// </summary>
    private static List<string> GetReferenceNames(List<IntermediateReference> intRefs, TableWriterProperties resolvedTask)
    {
        var referenceNames = new List<string>();
        foreach (IntermediateReference intRef in intRefs.Where(r => r.Source.Id == resolvedTask.IdContainer.Guid))
        {
            string groupName = intRef.GroupName;
            if (groupName == null)
            {
                continue;
            }

            if (groupName == ResourceStrings.GetString(55201))
            {
                referenceNames.Add(ResourceStrings.GetString(55201));
            }
            else if (groupName == ResourceStrings.GetString(55195))
            {
                referenceNames.Add(ResourceStrings.GetString(54992));
            }
            else if (groupName == ResourceStrings.GetString(55189))
            {
                referenceNames.Add(ResourceStrings.GetString(54877));
            }
            else if (groupName == ResourceStrings.GetString(55178))
            {
                referenceNames.Add(ResourceStrings.GetString(54861));
            }
            else if (groupName == ResourceStrings.GetString(55171))
            {
                referenceNames.Add(ResourceStrings.GetString(54972));
            }
            else if (groupName == ResourceStrings.GetString(55292))
            {
                referenceNames.Add(ResourceStrings.GetString(54955));
            }
            else if (groupName == ResourceStrings.GetString(55287))
            {
                referenceNames.Add(ResourceStrings.GetString(54940));
            }
            else if (groupName == ResourceStrings.GetString(55259))
            {
                referenceNames.Add(ResourceStrings.GetString(54912));
            }
            else if (groupName == ResourceStrings.GetString(55232))
            {
                referenceNames.Add(ResourceStrings.GetString(55013));
            }
            else if (groupName == ResourceStrings.GetString(54831))
            {
                referenceNames.Add(ResourceStrings.GetString(54831));
            }
            else if (groupName == ResourceStrings.GetString(54818))
            {
                referenceNames.Add(ResourceStrings.GetString(54818));
            }
            else if (groupName == ResourceStrings.GetString(54805))
            {
                referenceNames.Add(ResourceStrings.GetString(54982));
            }
            else if (groupName == ResourceStrings.GetString(54786))
            {
                referenceNames.Add(ResourceStrings.GetString(53560));
            }
            else if (groupName == ResourceStrings.GetString(54902))
            {
                referenceNames.Add(ResourceStrings.GetString(54902));
            }
        }

        return referenceNames;
    }

    /// <summary>
    /// Ignores only the Identifier.Empty instance (reference comparison), keeps group order, and
    /// returns the last target. When there is none, it returns the conversion of an empty
    /// Identifier.
    /// </summary>
    private static string SelectLastTarget(List<IntermediateReference> intRefs, string groupName)
    {
        Identifier target = intRefs
            .Where(intref => intref.GroupName == groupName)
            .Where(intref => !ReferenceEquals(intref.Target, Identifier.Empty))
            .Select(intref => intref.Target)
            .LastOrDefault();
        if (target is null)
        {
            target = (Identifier)"";
        }

        return (string)target;
    }

    /// <summary>
    /// Joins every non-empty target of the group in order with a fixed separator. No targets gives
    /// an empty string.
    /// </summary>
    private static string JoinTargets(List<IntermediateReference> intRefs, string groupName)
    {
        string separator = ResourceStrings.GetString(57155);
        IEnumerable<Identifier> targets = intRefs
            .Where(intref => intref.GroupName == groupName)
            .Where(intref => !ReferenceEquals(intref.Target, Identifier.Empty))
            .Select(intref => intref.Target);
        return string.Join(separator, targets);
    }

    /// <summary>
    /// The column helpers register maps on ColumnMaps for ProviderName. The ones without a
    /// reference use an empty ReferenceName, so AddReferenceColumns only picks them up if a
    /// reference name is empty.
    /// </summary>
    protected void AddColumn(string name, EaDbDataType type, bool useDbNullIfEmpty) => ColumnMaps.Add(new ColumnMapItem
    {
        TableName = ProviderName,
        ColumnName = name,
        ColumnType = type,
        UseDbNullIfEmpty = useDbNullIfEmpty,
        ReferenceName = ""
    });

    protected void AddColumnWithReference(string name, EaDbDataType type, string referenceName, bool useDbNullIfEmpty) => ColumnMaps.Add(new ColumnMapItem
    {
        TableName = ProviderName,
        ColumnName = name,
        ColumnType = type,
        UseDbNullIfEmpty = useDbNullIfEmpty,
        ReferenceName = referenceName
    });

    protected void AddColumnWithDefault(string name, EaDbDataType type, bool useDbNullIfEmpty, string defaultValue) => ColumnMaps.Add(new ColumnMapItem
    {
        TableName = ProviderName,
        ColumnName = name,
        ColumnType = type,
        DefaultValue = defaultValue,
        UseDbNullIfEmpty = useDbNullIfEmpty,
        ReferenceName = ""
    });

    protected void AddColumnWithReferenceAndDefault(string name, EaDbDataType type, string referenceName, bool useDbNullIfEmpty, string defaultValue) => ColumnMaps.Add(new ColumnMapItem
    {
        TableName = ProviderName,
        ColumnName = name,
        ColumnType = type,
        DefaultValue = defaultValue,
        UseDbNullIfEmpty = useDbNullIfEmpty,
        ReferenceName = referenceName
    });

    /// <summary>
    /// Adds an integer id column only when the factory is a SqlOracleFactory; for any other factory
    /// nothing is added. The whole sequence read happens under _lock.
    /// </summary>
    protected void AddIdColumn(ColumnMapList columns, string tableName, string columnName)
    {
        if (SqlFactory is SqlOracleFactory)
        {
            lock (_lock)
            {
                if (!isInitialized)
                {
                    MarkInitialized();
                }

                var sqlOracleFactory = SqlFactory as SqlOracleFactory;
                // For one specific provider, the table name chooses which of two sequences is read
                // and where its value is kept.
                if (ProviderName.Equals(ResourceStrings.GetString(57261)))
                {
                    int idValue;
                    if (tableName.Equals(ResourceStrings.GetString(57261)))
                    {
                        ReadingTimeout = sqlOracleFactory.GetSequenceValue(ResourceStrings.GetString(57261));
                        idValue = ReadingTimeout;
                    }
                    else
                    {
                        WritingTimeout = sqlOracleFactory.GetSequenceValue(ResourceStrings.GetString(57251));
                        idValue = WritingTimeout;
                    }

                    columns.Add(new ColumnMapItem
                    {
                        TableName = tableName,
                        ColumnName = columnName,
                        ColumnType = EaDbDataType.Integer,
                        UseDbNullIfEmpty = false,
                        Value = idValue.ToInvariantString()
                    });
                }
                else if (ReadingTimeout >= 0)
                {
                    var autoincrement = sqlOracleFactory.GetSequenceValue(ProviderName);
                    ReadingTimeout = autoincrement == -1 ? ReadingTimeout + 1 : autoincrement;
                    columns.Add(new ColumnMapItem
                    {
                        TableName = tableName,
                        ColumnName = columnName,
                        ColumnType = EaDbDataType.Integer,
                        UseDbNullIfEmpty = false,
                        Value = ReadingTimeout.ToInvariantString()
                    });
                }
            }
        }
    }

    /// <summary>
    /// Row readers, one per lookup query. Each derives a key from the row and adds it only when
    /// absent, so the first row for a key wins.
    /// </summary>
    private void ReadTypeIdRow(IDataReader reader)
    {
        var value = reader[ResourceStrings.GetString(57237)].ToInvariantString();
        var key = GuidGenerator.GetCaseInsensitiveGuid(value, ResourceStrings.GetString(57230));
        if (!OperationCache.ContainsKey(key))
        {
            OperationCache.TryAdd(key, value);
        }
    }

    /// <summary>
    /// The diagram key comes from four columns plus a fixed suffix, the same shape InsertRows
    /// builds to look up a diagram row it just inserted.
    /// </summary>
    private void ReadTagRow(IDataReader reader)
    {
        var first = reader[ResourceStrings.GetString(57216)].ToInvariantString();
        var second = reader[ResourceStrings.GetString(56951)].ToInvariantString();
        var third = reader[ResourceStrings.GetString(56842)].ToInvariantString();
        var fourth = reader[ResourceStrings.GetString(56940)].ToInvariantString();
        var value = reader[ResourceStrings.GetString(56925)].ToInvariantString();
        var key = GuidGenerator.GetGuid(first, second, third, fourth, ResourceStrings.GetString(56934));
        if (!DiagramCache.ContainsKey(key))
        {
            DiagramCache.TryAdd(key, value);
        }
    }

    private void ReadSourceIdRow(IDataReader reader)
    {
        // The only reader that resolves its column through GetOrdinal before reading.
        var value = reader[reader.GetOrdinal(ResourceStrings.GetString(57077))].ToInvariantString();
        var key = ElementGuids.GetNodeGuid(value);
        if (!AttributeCache.ContainsKey(key))
        {
            AttributeCache.TryAdd(key, value);
        }
    }

    private void ReadTargetIdRow(IDataReader reader)
    {
        var value = reader[ResourceStrings.GetString(55604)].ToInvariantString();
        var key = ElementGuids.GetRelationGuid(value);
        if (!StereotypeCache.ContainsKey(key))
        {
            StereotypeCache.TryAdd(key, value);
        }
    }

    private void ReadCategoryIdRow(IDataReader reader)
    {
        var value = reader[ResourceStrings.GetString(55560)].ToInvariantString();
        var key = ElementGuids.GetPropertyGuid(value);
        if (!NameCache.ContainsKey(key))
        {
            NameCache.TryAdd(key, value);
        }
    }

    /// <summary>
    /// The key is built from the normalized stereotype of both columns, while the cached tuple
    /// keeps the raw column values.
    /// </summary>
    private void ReadRelationRow(IDataReader reader)
    {
        var first = reader[ResourceStrings.GetString(55648)].ToInvariantString();
        var second = reader[ResourceStrings.GetString(55638)].ToInvariantString();
        var stereotype = ElementGuids.NormalizeStereotype(first, second);
        var key = ElementGuids.GetObjectGuid(stereotype);
        if (!ResolvedOwnerCache.ContainsKey(key))
        {
            ResolvedOwnerCache.TryAdd(key, Tuple.Create(first, second));
        }
    }

    private void ReadNameRow(IDataReader reader)
    {
        var name = reader[ResourceStrings.GetString(55797)].ToInvariantString();
        var value = reader[ResourceStrings.GetString(55773)].ToInvariantString();
        var key = GuidGenerator.GetGuid(name, ResourceStrings.GetString(55784));
        if (!GuidCache.ContainsKey(key))
        {
            GuidCache.TryAdd(key, value);
        }
    }

    /// <summary>
    /// Stores the first column's value under two keys, one derived from each column. Either form
    /// then resolves to the same value.
    /// </summary>
    private void ReadGuidRow(IDataReader reader)
    {
        var value = reader[ResourceStrings.GetString(55766)].ToInvariantString();
        var alternative = reader[ResourceStrings.GetString(55750)].ToInvariantString();
        var key = GuidGenerator.GetGuid(ResourceStrings.GetString(55758), value);
        var alternativeKey = GuidGenerator.GetGuid(ResourceStrings.GetString(55758), alternative);
        if (!TagCache.ContainsKey(key))
        {
            TagCache.TryAdd(key, value);
        }

        if (!TagCache.ContainsKey(alternativeKey))
        {
            TagCache.TryAdd(alternativeKey, value);
        }
    }

    /// <summary>
    /// The columns are read in a different order, but the key is built as first, second, third.
    /// </summary>
    private void ReadObjectTableRow(IDataReader reader)
    {
        var value = reader[ResourceStrings.GetString(55745)].ToInvariantString();
        var third = reader[ResourceStrings.GetString(55355)].ToInvariantString();
        var first = reader[ResourceStrings.GetString(55349)].ToInvariantString();
        var second = reader[ResourceStrings.GetString(55341)].ToInvariantString();
        var key = GuidGenerator.GetGuid(first, second, third);
        if (!XrefCache.ContainsKey(key))
        {
            XrefCache.TryAdd(key, value);
        }
    }
}
