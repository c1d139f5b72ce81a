/*
 * Reads each row of the t_objectsysml table into an intermediate object in the model store and
 * caches one ObjectEntry per identifier, holding the row's integer kind. CacheTableEntries creates
 * the dictionary, publishes it as the cache's ImportEntries and then fills it through Load.
 * RestoreTableEntries runs later over that dictionary and the cache's PageEntries. It adds one
 * reference per cached entry: either to the PageEntries entry whose key equals the kind, or to a
 * surrogate object from LostAndFound together with a read error.
 */
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class ObjectLoader : TableReaderBase, ITableCacheWriter
{
  /// <summary>
  /// Type passed to LostAndFound whenever an entry's target cannot be resolved; both fallback paths
  /// in RestoreTableEntries use it.
  /// </summary>
  private const AllUmlTypes SurrogateType = (AllUmlTypes)25;

  internal ObjectLoader(MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory factory)
  : base(global::MelteBex.DataModels.EaDb.EaTable.t_objectsysml, factory)
  {
  }

  public void CacheTableEntries(MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache readCache, RecordStoreReader forModelReader)
  {
    var dictionary = new Dictionary<global::MelteBex.DataModels.WeltaTro.MetaData.Identifier, ObjectEntry>();
    // The dictionary is attached to the cache before loading, so it is the same instance
    // RestoreTableEntries later reads.
    readCache.ImportEntries = dictionary;
    Load(dictionary, forModelReader, null);
  }

  public void RestoreTableEntries(global::MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache readCache, RecordStoreReader forModelReader)
  {
    var objectMap = readCache.ImportEntries;
    var diagramMap = readCache.PageEntries;
    // Both maps are required; calling this before they are set throws ArgumentException before any
    // reference is added.
    if (objectMap == null) throw new global::System.ArgumentException(ResourceStrings.GetString(1526));
    if (diagramMap == null) throw new global::System.ArgumentException(ResourceStrings.GetString(1036));
    foreach (ObjectEntry entryData in objectMap.Values)
    {
      // Kind 0 or -1 (the ObjectEntry default) counts as not set. Example: Kind 7 with key 7 in
      // PageEntries links to that entry's identifier. Kind 7 without such a key links to the
      // surrogate and reports a missing reference naming 7.
      if ((entryData.Kind != 0) && (entryData.Kind != -1))
      {
        if (diagramMap.TryGetValue(entryData.Kind, out var value))
        {
          forModelReader.AddReferenceToModel(new global::MelteBex.WeltaTro.Contracts.IntermediateReference(entryData.Identifier, value.Identifier, ResourceStrings.GetString(1191)), false);
          continue;
        }
        var missingTarget = global::MelteBex.WeltaTro.LostAndFound.Instance.GetSurrogate(SurrogateType);
        forModelReader.AddReferenceToModel(new global::MelteBex.WeltaTro.Contracts.IntermediateReference(entryData.Identifier, ((IReadOnlyIntermediateObject)missingTarget).Identifier, ResourceStrings.GetString(1191)), false);
        forModelReader.ReportReadError(
        entryData.Identifier, 
        new MissingReferenceErrorInfo(Category.Reader, ResourceStrings.GetString(1191), entryData.Kind.ToInvariantString()), 
        SqlFactory.DbConnection.DataSource, ProviderName);
        continue;
      }
      // Reached only for Kind 0 or -1. The entry is linked to the surrogate so it still has a
      // target, and the reference is reported as not set.
      var surrogate = global::MelteBex.WeltaTro.LostAndFound.Instance.GetSurrogate(SurrogateType);
      forModelReader.AddReferenceToModel(new global::MelteBex.WeltaTro.Contracts.IntermediateReference(entryData.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(1191)), false);
      forModelReader.ReportReadError(
      entryData.Identifier, 
      new ReferenceNotSetErrorInfo(
        Category.Reader, 
        ResourceStrings.GetString(1191), 
        ResourceStrings.GetString(1271), 
        global::MelteBex.WeltaTro.Contracts.ErrorHandling.ErrorCode.EaDb | global::MelteBex.WeltaTro.Contracts.ErrorHandling.ErrorCode.Reader), 
      SqlFactory.DbConnection.DataSource, ProviderName);
    }
  }

  private void Load(global::System.Collections.Generic.IDictionary<global::MelteBex.DataModels.WeltaTro.MetaData.Identifier, ObjectEntry> objectCache, RecordStoreReader modelReader, string? entryGuid = default)
  {
    // A missing table is not an error; nothing is read, cached or reported.
    if (modelReader.IsTablePresent(ProviderName) is false) return;
    // The flag tells the factory whether no entryGuid was given; when one is given, a resource
    // string and the guid are appended to the statement.
    var query = SqlFactory.ProvideSqlStatement(global::MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements.t_objectsysml, string.IsNullOrEmpty(entryGuid));
    if (string.IsNullOrEmpty(entryGuid) is false) query = query + ResourceStrings.GetString(1666) + entryGuid;
    SqlFactory.ExecuteQueryReadingFunc(query, reader => 
    {
      var id = reader[ResourceStrings.GetString(64840)].ToInvariantString();
      var builder = new IntermediateObjectBuilder((Identifier)id);
      var meta = builder.MetaInfo;
      DbReaderExtensions.AddTableInfoTag(meta, Table);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(64903), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(64992), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(64930), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(64911), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65012), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(64952), reader);

      var intValueString = reader[ResourceStrings.GetString(64920)].ToInvariantString();
      // A non-integer kind column drops the whole row: an error is recorded, and neither the
      // object nor a cache entry is created.
      if (int.TryParse(intValueString, out var typeInt) is false)
      {
        ((ModelReaderBase)modelReader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(64985), intValueString, typeof(int), Category.Reader));
        return;
      }
      MetaInfoExtension.CalculateEaType(meta);
      var newValue = new ObjectEntry(builder.Identifier, typeInt);
      // On a duplicate identifier the first cached entry is kept and an error is reported, but
      // this row's object is still added to the model store.
      if (objectCache.TryAdd(builder.Identifier, newValue) is false)
      {
        modelReader.ReportReadError(builder.Identifier, new DuplicateGuidErrorInfo(ResourceStrings.GetString(64969), ErrorCode.Reader | ErrorCode.EaDb), SqlFactory.DbConnection.DataSource, ProviderName);
      }
      modelReader.AddToModelStore(builder.ToIntermediateObject());
    }
    );
  }

}
