/*
 * Turns each row of the template table into a model object keyed by the row's own id text and
 * links every such object to the shared root, all during the first read of the table. The cache
 * context is left untouched, and an object whose identifier is already in the model store is
 * logged as an error without stopping the query.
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

/// <summary>Reads data from the t_template table</summary>
internal sealed class TemplateReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>Initializes a new instance of the <see cref="TemplateReader"/> class.</summary>
    /// <param name="sqlFactory">The sql factory used to generate Sql queries</param>
    public TemplateReader(ISqlFactory sqlFactory)
        : base(EaTable.t_template, sqlFactory)
    {
    }

    /// <summary>Reads data from the t_template table.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the read objects</param>
    public void CacheTableEntries(TableCache context, RecordStoreReader writer)
    {
        // The context parameter is not used here; objects and root references go straight to the
        // writer.
        this.ReadTemplates(writer);
    }

    /// <summary>Reads the templates and relates each of them to the root.</summary>
    /// <param name="writer">Receives the read objects</param>
    private void ReadTemplates(RecordStoreReader writer)
    {
        // Passing true asks for the base statement, since no extra condition is ever appended for
        // this table.
        var sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_template, true);
        this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, (IDataReader reader) =>
        {
            // The raw id text is used unchanged as the object identifier, so two rows with the
            // same id collide in the model store.
            string id = reader[ResourceStrings.GetString(61598)].ToInvariantString();
            string first = reader[ResourceStrings.GetString(61587)].ToInvariantString();
            string second = reader[ResourceStrings.GetString(61670)].ToInvariantString();
            string third = reader[ResourceStrings.GetString(61634)].ToInvariantString();
            string fourth = reader[ResourceStrings.GetString(61678)].ToInvariantString();
            string fifth = reader[ResourceStrings.GetString(61649)].ToInvariantString();

            IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)id);
            MetaInfoBuilder metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, this.Table);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(61678), fourth);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(61587), first);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(61670), second);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(61634), third);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(61649), fifth);
            // Every template gets the generic Other type rather than a computed one.
            metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(61687), AllEaTypes.Other.ToInvariantString());

            // The root reference is written before the store is tried, so it is added even for a
            // row whose object is then rejected.
            writer.AddReferenceToModel(new IntermediateReference((Identifier)id, ReferenceData.Instance.Root, ResourceStrings.GetString(61640)), false);
            // False means an object with this identifier already exists: the error is recorded and
            // this row's object is not stored. The cast requires the writer to be a
            // ModelReaderBase at runtime.
            if (!writer.AddToModelStore(builder.ToIntermediateObject()))
            {
                ((ModelReaderBase)writer).AddError(builder.Identifier, new DuplicateGuidErrorInfo(this.ProviderName, ErrorCode.DuplicateGuid | ErrorCode.EaDb));
            }
        });
    }
}
