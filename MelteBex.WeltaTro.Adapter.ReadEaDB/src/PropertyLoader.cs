/*
 * Reads each row of the t_propsysml table into an intermediate object and links it from the
 * identifier held in the row's value column. CacheTableEntries ignores the cache it is given and
 * only runs Load, so this loader stores no entries for later steps.
 */
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class PropertyLoader : TableReaderBase, ITableCacheWriter
{
  internal PropertyLoader(MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory factory)
  : base(global::MelteBex.DataModels.EaDb.EaTable.t_propsysml, factory)
  {
  }

  public void CacheTableEntries(MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.TableCache readCache, RecordStoreReader forModelReader)
  {
    Load(forModelReader, null);
  }

  private void Load(RecordStoreReader modelReader, string? entryPointUid = default)
  {
    // No table means no rows, no objects and no errors.
    if (modelReader.IsTablePresent(ProviderName) is false) return;
    var query = SqlFactory.ProvideSqlStatement(global::MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements.t_propsysml, string.IsNullOrEmpty(entryPointUid));
    // When a uid is given, a resource string and the uid are appended to the statement, and the
    // factory was asked for it with the flag false.
    if (string.IsNullOrEmpty(entryPointUid) is false) query = query + ResourceStrings.GetString(64719) + entryPointUid;
    SqlFactory.ExecuteQueryReadingFunc(query, reader =>
    {
      var id = reader[ResourceStrings.GetString(65394)].ToInvariantString();
      var value = reader[ResourceStrings.GetString(65415)].ToInvariantString();
      var builder = new IntermediateObjectBuilder((Identifier)id);
      var om = builder.MetaInfo;
      DbReaderExtensions.AddTableInfoTag(om, Table);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65513), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65497), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65151), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65034), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65359), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65145), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65483), reader);
      DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(65446), reader);
      // Although the builder is already filled, a row with an empty or null value is dropped
      // before anything reaches the model store; a null value is reported using a fallback
      // resource string.
      if (string.IsNullOrEmpty(value))
      {
        ((ModelReaderBase)modelReader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(65415), (value ?? ResourceStrings.GetString(65142)), typeof(string), Category.Reader));
        return;
      }
      // The object is stored before the reference that targets it is added; the reference runs
      // from the value's identifier to this row's identifier.
      modelReader.AddToModelStore(builder.ToIntermediateObject());
      modelReader.AddReferenceToModel(new IntermediateReference((Identifier)value, builder.Identifier, ResourceStrings.GetString(65135)), false);
    }
    );
  }

}
