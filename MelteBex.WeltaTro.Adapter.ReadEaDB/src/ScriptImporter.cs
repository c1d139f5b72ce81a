/*
 * Reads every row of the script table into an intermediate reference-data object holding five
 * string columns, links it to the reference-data root, and adds it to the model store. The
 * identifier is generated from four of those columns plus the provider name; the content column is
 * stored but does not feed it. Nothing goes into the table cache. A store that reports failure is
 * recorded as a duplicate-GUID error, except for one exempt identifier.
 */
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

/// <summary>
/// To read the scripts from the DB:
/// </summary>
internal sealed class ScriptImporter : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sqlFactory">Access to SQL</param>
    public ScriptImporter(ISqlFactory sqlFactory) : base(EaTable.t_script, sqlFactory)
    {
    }

    /// <summary>
    /// Start the reading process.
    /// </summary>
    /// <param name="tableCache">Cache as 'memory'</param>
    /// <param name="modelFiller">Provides the information, what should happen to the actual model</param>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelFiller)
    {
        // The table cache is not used, because each row is stored and linked during reading.
        this.ReadTable(modelFiller);
    }

    /// <summary>
    /// The reading process.
    /// </summary>
    private void ReadTable(RecordStoreReader modelFiller)
    {
        var statementMain = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_script, true);

        this.SqlFactory.ExecuteQueryReadingFunc(statementMain, reader =>
        {
            var guid = reader[ResourceStrings.GetString(62896)].ToInvariantString();
            var scriptName = reader[ResourceStrings.GetString(62881)].ToInvariantString();
            var author = reader[ResourceStrings.GetString(62850)].ToInvariantString();
            var notes = reader[ResourceStrings.GetString(62863)].ToInvariantString();
            var content = reader[ResourceStrings.GetString(62870)].ToInvariantString();
            // Content is left out of the identifier, so two scripts that differ only in content
            // share an identifier.
            var identifier = GuidGenerator.GetGuid(guid, scriptName, author, notes, this.ProviderName);
            var objectBuilder = new IntermediateObjectBuilder((Identifier)identifier);
            var metaInfoController = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoController, this.Table);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(62896), guid);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(62881), scriptName);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(62850), author);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(62863), notes);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(62870), content);
            metaInfoController.AddOrUpdateInfoTag(ResourceStrings.GetString(62857), AllEaTypes.ReferenceData.ToInvariantString());
            // The root is fetched inside the callback, so it is looked up again for each row.
            var parentIdentifier = ReferenceData.Instance.Root;
            // The reference is added before the store attempt and regardless of its result, so a
            // row whose object is rejected still gets a root reference.
            modelFiller.AddReferenceToModel(new IntermediateReference((Identifier)identifier, parentIdentifier, ResourceStrings.GetString(62965)), false);
            // A false return from the store is the only thing that triggers error reporting.
            if (!modelFiller.AddToModelStore(objectBuilder.ToIntermediateObject()))
            {
                // An identifier equal to this one resource string is passed over silently when the
                // store rejects it. Any other rejected identifier is recorded as a duplicate-GUID
                // error through a cast to ModelReaderBase, which throws InvalidCastException for
                // another reader type.
                if (identifier != ResourceStrings.GetString(62959))
                {
                    ((ModelReaderBase)modelFiller).AddError(objectBuilder.Identifier,
                        new DuplicateGuidErrorInfo(ResourceStrings.GetString(62920), ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                }
            }
        });
    }
}
