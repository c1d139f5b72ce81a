/*
 * Reads the operation presence table into intermediate objects and links each one to its operation
 * in two passes. CacheTableEntries runs the query. It adds one object to the model store for each
 * row that has a numeric operation id, and records that row in a per-operation list kept in the
 * shared TableCache. RestoreTableEntries later walks those lists and adds a reference from each
 * object to the operation found in the cache's FeatureEntries, so that map must already be filled
 * when it runs. Ids that cannot be resolved are reported as read errors instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class OperationPresenceReader : TableReaderBase, ITableCacheWriter
{
	public OperationPresenceReader(ISqlFactory sqlFactory)
		: base(EaTable.t_operationpres, sqlFactory)
	{
	}

	public void CacheTableEntries(TableCache tableContent, RecordStoreReader modelReader)
	{
		// The key is the numeric operation id, and each list collects every presence row that
		// names that operation, in query order.
		var paramInOpPres = new Dictionary<int, IList<FrameEntry>>();

		// The dictionary is stored in the cache before it is filled, so the rows added by the
		// query below land in the cached instance.
		tableContent.ValueEntryLists = paramInOpPres;

		ReadOperationPres(paramInOpPres, modelReader);
	}

	private void ReadOperationPres(Dictionary<int, IList<FrameEntry>> paramInOpPres, RecordStoreReader modelReader, string where = null)
	{
		// With no filter the factory statement is used unchanged, and a filter is appended after a
		// separator taken from the resources; CacheTableEntries never passes one.
		string sqlQuery = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_operationpres, string.IsNullOrEmpty(where));
		if (!string.IsNullOrEmpty(where))
		{
			sqlQuery = sqlQuery + ResourceStrings.GetString(57884) + where;
		}

		this.SqlFactory.ExecuteQueryReadingFunc(sqlQuery, record =>
		{
			string presenceKey = record[ResourceStrings.GetString(58009)].ToInvariantString();
			string operation = record[ResourceStrings.GetString(58097)].ToInvariantString();
			string property = record[ResourceStrings.GetString(58110)].ToInvariantString();
			string value = record[ResourceStrings.GetString(58001)].ToInvariantString();
			// The identifier is built from a fixed prefix plus the presence key and property, not
			// read from a column.
			string guid = GuidGenerator.GetGuid(new string[] { ResourceStrings.GetString(57996), presenceKey, property });

			IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)guid);
			MetaInfoBuilder miBuilder = builder.MetaInfo;
			DbReaderExtensions.AddTableInfoTag(miBuilder, Table);
			miBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(58001), value);

			DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(58110), property);
			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58085), record);
			DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(58097), operation);
			DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(58001), value);

			// A non-numeric operation drops the row: the builder is discarded, nothing is cached
			// and nothing reaches the model store.
			if (!int.TryParse(operation, out int operationId))
			{
				((ModelReaderBase)modelReader).AddError(builder.Identifier,
					new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(58097), operation, typeof(int), Category.Error));
				return;
			}

			miBuilder.CalculateEaType();

			FrameEntry oa = new FrameEntry(builder.Identifier) { Value = operationId };

			if (paramInOpPres.TryGetValue(operationId, out IList<FrameEntry> pList))
			{
				pList.Add(oa);
			}
			else
			{
				pList = new List<FrameEntry>();
				pList.Add(oa);
				paramInOpPres.Add(operationId, pList);
			}

			modelReader.AddToModelStore(builder.ToIntermediateObject());
		});
	}

	public override void RestoreTableEntries(TableCache tableContent, RecordStoreReader modelReader)
	{
		Dictionary<int, IList<FrameEntry>> operationArguments = tableContent.ValueEntryLists;
		// This fails when CacheTableEntries has not run on this cache.
		if (operationArguments == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(57882));
		}

		foreach (IList<FrameEntry> oapcoll in operationArguments.Values)
		{
			foreach (FrameEntry oap in oapcoll)
			{
				Identifier operationId = ResolveOperation(tableContent, modelReader, oap);
				// Null means ResolveOperation has already reported the entry as unresolved, so no
				// reference is added.
				if (operationId is not null)
				{
					modelReader.AddReferenceToModel(new IntermediateReference(oap.Identifier, operationId, ResourceStrings.GetString(58030)), false);
				}
			}
		}
	}

	private Identifier ResolveOperation(TableCache tableContent, RecordStoreReader modelReader, FrameEntry entry)
	{
		// Both 0 and -1 count as an unset operation id; for example, Value 12 is looked up in
		// FeatureEntries, while Value -1 is reported as not set.
		if (entry.Value != 0 && entry.Value != -1)
		{
			if (tableContent.FeatureEntries.TryGetValue(entry.Value, out PortEntry operation))
			{
				return operation.Identifier;
			}

			// The id was set but has no cached operation, so the error carries the missing id.
			modelReader.ReportReadError(entry.Identifier,
				new MissingReferenceErrorInfo(Category.Error, ResourceStrings.GetString(58024), entry.Value.ToInvariantString()),
				this.SqlFactory.DbConnection.DataSource, ProviderName);
			return null;
		}

		modelReader.ReportReadError(entry.Identifier,
			new ReferenceNotSetErrorInfo(Category.Error, ResourceStrings.GetString(58024),
				ResourceStrings.GetString(58018),
				ErrorCode.EaDb | ErrorCode.Reader),
			this.SqlFactory.DbConnection.DataSource, ProviderName);
		return null;
	}
}
