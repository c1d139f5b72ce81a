/*
 * Reads every row of the t_xrefsystem table and turns each row into an intermediate object plus
 * one reference. For each record, the Rule_ID value becomes the object identifier. The source
 * table and an API tag are set in the object's meta info, and twelve resource-named columns are
 * copied as extended info. The LinkToXRef column decides where the reference points: a value with
 * the expected prefix and postfix is used as the target identifier, and anything else is kept as
 * extended info while the reference points to the shared root. Nothing is stored in the table
 * cache, so the resolve pass has no work to do.
 */
using System;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.DataHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;

/// <summary>
/// All elements in the t_xrefsystem table will be read. Links to other cross references
/// are recorded as references.
/// </summary>
public sealed class XRefSystemTableReader : ITableReader
{
    // ReSharper disable once NotAccessedField.Local
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Only code in this assembly can create this reader. The factory passed in supplies both the
    /// SQL text and the row-by-row query execution that the read uses.
    /// </summary>
    internal XRefSystemTableReader(ISqlFactory sqlFactory)
    {
        SqlFactory = sqlFactory;
    }

    public ISqlFactory SqlFactory { get; set; }

    /// <summary>
    /// The table cache is ignored here because rows are read without a where clause and pushed
    /// straight to the reader, and no later pass looks them up.
    /// </summary>
    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
        ReadXrefsystemTable(reader);
    }

    /// <summary>
    /// Left empty because the read pass already writes references with their final targets and
    /// stores nothing that needs resolving.
    /// </summary>
    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
        // nothing to do
    }

    /// <summary>
    /// With a null or empty whereClause the factory is asked for the full-table statement (second
    /// argument true); otherwise the clause is appended after a single space.
    /// </summary>
    private void ReadXrefsystemTable(EaDbReaderBase reader, string whereClause = null)
    {
        var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_xrefsystem, string.IsNullOrEmpty(whereClause));
        if (!string.IsNullOrEmpty(whereClause))
        {
            sqlStatement = sqlStatement + " " + whereClause;
        }

        // The callback runs once per returned record, and each record yields exactly one object
        // and one reference.
        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, dataRecord =>
        {
            var id = ((IDataRecord)dataRecord)["Rule_ID"].ToInvariantString();
            var nameValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn1].ToInvariantString();
            var typeValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn2].ToInvariantString();
            var visibilityValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn3].ToInvariantString();
            var namespaceValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn4].ToInvariantString();
            var requirementValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn5].ToInvariantString();
            var constraintValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn6].ToInvariantString();
            var behaviorValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn7].ToInvariantString();
            var partitionValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn8].ToInvariantString();
            var descriptionValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn9].ToInvariantString();
            var clientValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn10].ToInvariantString();
            var supplierValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn11].ToInvariantString();
            // Read apart from the other columns because it is stored as extended info only when it
            // fails the link check below.
            var linkIdString = ((IDataRecord)dataRecord)["LinkToXRef"].ToInvariantString();
            var toolIdValue = ((IDataRecord)dataRecord)[Resources.XrefSystemColumn12].ToInvariantString();

            // The Rule_ID text, cast to an Identifier, is both the object identity and the source
            // of the reference added below.
            var intermediateXrefsystemObjectBuilder = new IntermediateObjectBuilder((Identifier)id);
            var metaInfo = intermediateXrefsystemObjectBuilder.MetaInfo;
            BuilderHelper.SetSourceTable(metaInfo, EaTable.t_xrefsystem);
            metaInfo.AddOrUpdateInfoTag(Resources.EaEclipseAdapterToolkitMetaKeyApiToFill, AllEaTypes.XRefSystem.ToInvariantString());

            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn1, nameValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn2, typeValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn3, visibilityValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn4, namespaceValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn5, requirementValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn6, constraintValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn7, behaviorValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn8, partitionValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn9, descriptionValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn10, clientValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn11, supplierValue);
            BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, Resources.XrefSystemColumn12, toolIdValue);

            // Ordinal comparison, so culture and case rules never change the outcome; a value that
            // matches both the prefix and the postfix is taken as the identifier of another cross
            // reference.
            if (linkIdString.StartsWith(Resources.EaEclipseAdapterToolkitXrefPrefix, StringComparison.Ordinal)
                && linkIdString.EndsWith(Resources.EaEclipseAdapterToolkitXmlGuidPostfix, StringComparison.Ordinal))
            {
                reader.AddIntermediateReferenceAsync(new IntermediateReference((Identifier)id, (Identifier)linkIdString, Resources.EaEclipseAdapterToolkitRefTypeXRefProperties));
            }
            else
            {
                // A value that is not such a link is kept on the object so it is not lost, and the
                // reference falls back to the shared root identifier.
                BuilderHelper.AddExtendedInfo(intermediateXrefsystemObjectBuilder, "LinkToXRef", linkIdString);
                reader.AddIntermediateReferenceAsync(new IntermediateReference((Identifier)id, ReferenceData.Instance.Root, Resources.EaEclipseAdapterToolkitRefTypeXRefProperties));
            }

            // The object is handed over after its reference, once every extended info entry has
            // been added to the builder.
            reader.AddIntermediateObjectAsync(intermediateXrefsystemObjectBuilder.ToIntermediateObject());
        });
    }
}
