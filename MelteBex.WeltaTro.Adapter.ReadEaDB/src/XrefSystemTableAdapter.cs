/*
 * Turns each row returned by the t_xrefsystem query into an intermediate object and adds it to the
 * model store through the RecordStoreReader. CacheTableEntries is the entry point. It does not
 * touch the TableCache and simply runs the read. Each row yields one object keyed by its schema
 * source GUID. The object carries twelve copied string columns and one reference, whose target
 * depends on the shape of one reference column.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System;
using System.Data;

internal sealed class XrefSystemTableAdapter : TableReaderBase, ITableCacheWriter
{
    internal XrefSystemTableAdapter(ISqlFactory sqlFactory)
        : base(EaTable.t_xrefsystem, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader storeReader)
    {
        ReadAllCatalogTypes(storeReader);
    }

    /// <summary>
    /// Reads an entire table from the ea database
    /// </summary>
    private void ReadAllCatalogTypes(RecordStoreReader storeReader,
                                     string whereClausePart1 = null)
    {
        // The second argument is true only when no filter fragment was passed. The fragment, if
        // any, is appended after the statement is obtained.
        string sqlStatement = SqlFactory.ProvideSqlStatement(MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements.t_xrefsystem, string.IsNullOrEmpty(whereClausePart1));

        if (!string.IsNullOrEmpty(whereClausePart1))
        {
            sqlStatement = sqlStatement + Nls.SqlWhereClausePart1 + whereClausePart1;
        }

        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, (IDataReader dataReader) =>
        {
            var xrefsystemGuid = dataReader[Nls.Xrefsystem_XmiSchemaSrcGuid].ToInvariantString();
            // The same eleven names are used both to read the values and, in the same order, as
            // property names, so index i in columnNames and columnValues always refers to one
            // column.
            string[] columnNames =
            {
                ResourceStrings.GetString(64865),
                ResourceStrings.GetString(64858),
                ResourceStrings.GetString(64925),
                ResourceStrings.GetString(64772),
                ResourceStrings.GetString(64815),
                ResourceStrings.GetString(64803),
                ResourceStrings.GetString(64851),
                ResourceStrings.GetString(64791),
                ResourceStrings.GetString(64782),
                ResourceStrings.GetString(64889),
                ResourceStrings.GetString(64877),
            };
            var columnValues = new string[columnNames.Length];
            for (int i = 0; i < columnNames.Length; i++)
            {
                columnValues[i] = dataReader[columnNames[i]].ToInvariantString();
            }
            var referenceTarget = dataReader[ResourceStrings.GetString(65001)].ToInvariantString();
            var lastColumnValue = dataReader[ResourceStrings.GetString(64870)].ToInvariantString();
            var xrefBuilder = new IntermediateObjectBuilder(xrefsystemGuid);
            var xref_metaInfo = xrefBuilder.MetaInfo;
            xref_metaInfo.AddTableInfoTag(Table);
            xref_metaInfo.AddOrUpdateInfoTag(Nls.InfoTag_EaType, AllEaTypes.XrefSystem.ToInvariantString());
            for (int i = 0; i < columnNames.Length; i++)
            {
                xrefBuilder.AddStringProperty(columnNames[i], columnValues[i]);
            }
            xrefBuilder.AddStringProperty(ResourceStrings.GetString(64870), lastColumnValue);
            // A target that starts and ends with the two marker strings becomes the reference
            // target directly and is not kept as a property. Any other value is stored as a
            // property, and the reference goes to the shared root instead.
            if (referenceTarget.StartsWith(ResourceStrings.GetString(64905), StringComparison.Ordinal)
                && referenceTarget.EndsWith(ResourceStrings.GetString(64987), StringComparison.Ordinal))
            {
                storeReader.AddReferenceToModel(new IntermediateReference(xrefsystemGuid, referenceTarget, ResourceStrings.GetString(64975)), false);
            }
            else
            {
                xrefBuilder.AddStringProperty(ResourceStrings.GetString(65001), referenceTarget);
                storeReader.AddReferenceToModel(new IntermediateReference(xrefsystemGuid, ReferenceData.Instance.Root, ResourceStrings.GetString(64975)), false);
            }
            // The object is produced from the builder only after all its properties and meta info
            // tags have been set.
            storeReader.AddToModelStore(xrefBuilder.ToIntermediateObject());
        });
    }
}
