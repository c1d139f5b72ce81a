/*
 * Reads the t_objectscenarios table in the same two phases. CacheTableEntries queries the table,
 * adds each row as an intermediate object tagged as a Scenario, and files a FlagEntry under the
 * row's parsed parent number in tableCache.ResourceEntryLists. RestoreTableEntries then links each
 * entry to the DiagramEntry in PageEntries with that key. RestoreTableEntries throws while
 * ResourceEntryLists is null, so caching must run first.
 */
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

internal sealed class ScenarioTableReader : TableReaderBase, ITableCacheWriter
{
	public ScenarioTableReader(ISqlFactory sqlFactory)
		: base(EaTable.t_objectscenarios, sqlFactory)
	{
	}

	public void CacheTableEntries(TableCache tableCache, RecordStoreReader container)
	{
		// The dictionary is stored in the cache before it is filled, so entries added during the
		// query are visible through ResourceEntryLists.
		var dict = new Dictionary<int, IList<FlagEntry>>();
		tableCache.ResourceEntryLists = dict;
		LoadFromTable(dict, container);
	}

	private void LoadFromTable(Dictionary<int, IList<FlagEntry>> cacheInThis, RecordStoreReader container, string whereCondition = null)
	{
		var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectscenarios, string.IsNullOrEmpty(whereCondition));
		if (!string.IsNullOrEmpty(whereCondition)) sql += ResourceStrings.GetString(59357) + whereCondition;
		SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
		{
			var childId = reader[ResourceStrings.GetString(58969)].ToInvariantString();
			var idText = reader[ResourceStrings.GetString(59065)].ToInvariantString();
			// Unlike the requirement reader, the identifier here is the id column text used
			// directly.
			var builder = new IntermediateObjectBuilder((Identifier)idText);

			MetaInfoBuilder metaInfo = builder.MetaInfo;
			DbReaderExtensions.AddTableInfoTag(metaInfo, Table);
			metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(58959), AllEaTypes.Scenario.ToInvariantString());

			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58946), reader);
			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59057), reader);
			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59033), reader);
			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58952), reader);
			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59044), reader);
			// The raw parent text is put on the builder before parsing, but a failed parse below
			// still returns before the object reaches the model store.
			DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(58969), childId);

			int parentIdInt;
			// On a non-int parent value only an error is recorded; the row never reaches the cache
			// or the model store.
			if (!int.TryParse(childId, out parentIdInt))
			{
				container.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(58969), childId, typeof(int), Category.Reader));
				return;
			}
			var linking = new FlagEntry(builder.Identifier) { Value = parentIdInt };
			IList<FlagEntry> list;
			// Rows sharing a parent number share one list: parent 3 seen twice gives key 3 with
			// two FlagEntry items.
			if (cacheInThis.TryGetValue(parentIdInt, out list))
			{
				list.Add(linking);
			}
			else
			{
				list = new List<FlagEntry>();
				list.Add(linking);
				cacheInThis.Add(parentIdInt, list);
			}
			container.AddToModelStore(builder.ToIntermediateObject());
		});
	}

	public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader container)
	{
		var cache = tableCache.ResourceEntryLists;
		// Thrown when CacheTableEntries has not filled this cache yet.
		if (cache == null) throw new System.ArgumentException(ResourceStrings.GetString(59355));
		foreach (IList<FlagEntry> item in cache.Values)
		{
			foreach (FlagEntry iter in item)
			{
				Identifier parentId = ProvideParentId(tableCache, container, iter);
				if (parentId != null) container.AddReferenceToModel(new IntermediateReference(iter.Identifier, parentId, ResourceStrings.GetString(58990)), false);
			}
		}
	}

	private Identifier ProvideParentId(TableCache cache, RecordStoreReader owner, FlagEntry link)
	{
		// 0 and -1 count as unset and are reported as ReferenceNotSet; any other number missing
		// from PageEntries is reported as MissingReference with that number as text. Errors name
		// t_object as the table, and both failure paths return the LostAndFound Requirement
		// surrogate.
		if (link.Value != 0 && link.Value != -1)
		{
			DiagramEntry parentEntry;
			if (cache.PageEntries.TryGetValue(link.Value, out parentEntry)) return parentEntry.Identifier;
			owner.ReportReadError(link.Identifier,
				new MissingReferenceErrorInfo(Category.Reader, ResourceStrings.GetString(58984),
					link.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, EaTable.t_object.ToInvariantString());
			return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Requirement).Identifier;
		}
		owner.ReportReadError(link.Identifier,
			new ReferenceNotSetErrorInfo(Category.Reader, ResourceStrings.GetString(58984),
				ResourceStrings.GetString(58978),
				ErrorCode.Reader | ErrorCode.EaDb), SqlFactory.DbConnection.DataSource, EaTable.t_object.ToInvariantString());
		return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Requirement).Identifier;
	}
}
