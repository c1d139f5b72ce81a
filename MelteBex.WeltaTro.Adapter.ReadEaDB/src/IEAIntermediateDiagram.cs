using MelteBex.DataModels.WeltaTro.MetaData;

/// <summary>
/// Queues insert, update, delete, select and commit tasks, and holds per-entity lookup caches.
/// </summary>
internal interface ISqlWriteCache
{
  string ProviderName { get; }
  MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory SqlFactory { get; }
  void ScheduleInsertTask(MelteBex.WeltaTro.Contracts.IWriteTask writeTask);
  void ScheduleUpdateTask(MelteBex.WeltaTro.Contracts.IWriteTask writeTask);
  void ScheduleDeleteTask(MelteBex.WeltaTro.Contracts.IWriteTask writeTask);
  void ScheduleSelectTask(MelteBex.WeltaTro.Contracts.IWriteTask writeTask);
  void ScheduleCommitTask(MelteBex.WeltaTro.Contracts.IWriteTask writeTask);

  int ReadingTimeout { get; set; }
  int WritingTimeout { get; set; }
  /// <summary>
  /// Concurrent dictionaries, so several threads can fill and read the same cache.
  /// </summary>
  System.Collections.Concurrent.ConcurrentDictionary<string, string> ObjectIdCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> PackageIdCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> ConnectorIdCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> GuidCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> NameCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> StereotypeCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> AttributeCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> OperationCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> DiagramCache { get; set; }
  /// <summary>
  /// Each value holds two resolved strings for one key, unlike the single-string caches around it.
  /// </summary>
  System.Collections.Concurrent.ConcurrentDictionary<string, System.Tuple<string, string>> ResolvedOwnerCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> TagCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> XrefCache { get; set; }
  System.Collections.Concurrent.ConcurrentDictionary<string, string> ScenarioCache { get; set; }
}

/// <summary>
/// Moves table entries between a TableCache and a RecordStoreReader, in opposite directions for
/// CacheTableEntries and RestoreTableEntries.
/// </summary>
internal interface ITableCacheWriter
{
  string ProviderName { get; }
  MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory SqlFactory { get; }
#if OTHER_VERSION // RecordStoreReader (the left-out reader family, csproj) does not build; its writers are the only users of this interface
  void CacheTableEntries(MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache tableCache, RecordStoreReader reader);
  void RestoreTableEntries(MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache tableCache, RecordStoreReader reader);
#else
  void CacheTableEntries(MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache tableCache, MelteBex.WeltaTro.Adapter.ReadEaDB.IEaDbReader reader);
  void RestoreTableEntries(MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache tableCache, MelteBex.WeltaTro.Adapter.ReadEaDB.IEaDbReader reader);
#endif
}

internal interface IHasIdentifier
{
  Identifier Identifier { get; set; }
}
