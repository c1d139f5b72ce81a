/*
 * Reads the t_objectrequires table in two phases. CacheTableEntries runs the query, adds each row
 * to the model store as an intermediate object, and files a GroupEntry per row under its parsed
 * parent number in tableCache.RuleEntryLists. RestoreTableEntries later walks those lists and
 * links each row object to the DiagramEntry in PageEntries with that key. Caching must come first,
 * because restoring throws while RuleEntryLists is still null.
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

internal sealed class RequirementTableReader : TableReaderBase, ITableCacheWriter
{
	public RequirementTableReader(ISqlFactory sqlFactory)
		: base(EaTable.t_objectrequires, sqlFactory)
	{
	}

	public void CacheTableEntries(TableCache tableCache, RecordStoreReader container)
	{
		// The dictionary is handed to the cache before loading, so the cache holds the same
		// instance that LoadFromTable then fills row by row.
		var dict = new Dictionary<int, IList<GroupEntry>>();
		tableCache.RuleEntryLists = dict;
		LoadFromTable(dict, container);
	}

	private void LoadFromTable(Dictionary<int, IList<GroupEntry>> cacheInThis, RecordStoreReader container, string whereCondition = null)
	{
		// The flag tells the factory whether a filter will follow; a non-empty whereCondition is
		// appended after a fixed resource fragment.
		var sql = SqlFactory.ProvideSqlStatement(SqlStatements.ObjectRequiresTableReader, string.IsNullOrEmpty(whereCondition));
		if (!string.IsNullOrEmpty(whereCondition)) sql += ResourceStrings.GetString(58524) + whereCondition;
		SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
		{
			var idText = reader[ResourceStrings.GetString(59217)].ToInvariantString();
			var keyText = reader[ResourceStrings.GetString(59209)].ToInvariantString();
			var childId = reader[ResourceStrings.GetString(59298)].ToInvariantString();
			var nameText = reader[ResourceStrings.GetString(59317)].ToInvariantString();
			var columnText1 = reader[ResourceStrings.GetString(59288)].ToInvariantString();
			var columnText2 = reader[ResourceStrings.GetString(59305)].ToInvariantString();
			var columnText3 = reader[ResourceStrings.GetString(59376)].ToInvariantString();
			var columnText4 = reader[ResourceStrings.GetString(59386)].ToInvariantString();
			var columnText5 = reader[ResourceStrings.GetString(59280)].ToInvariantString();
			var columnText6 = reader[ResourceStrings.GetString(59203)].ToInvariantString();
			// The object identifier comes from the id, name and key columns together, not from a
			// single column.
			var guid = GuidGenerator.GetGuid(new[] { idText, nameText, keyText });
			var builder = new IntermediateObjectBuilder((Identifier)guid);

			MetaInfoBuilder metaInfo = builder.MetaInfo;
			DbReaderExtensions.AddTableInfoTag(metaInfo, Table);

			builder.AddOrUpdateProperty(ResourceStrings.GetString(59317), ResourceStrings.GetString(59322), nameText, null);
			builder.AddOrUpdateProperty(ResourceStrings.GetString(59288), ResourceStrings.GetString(59322), columnText1, null);
			builder.AddOrUpdateProperty(ResourceStrings.GetString(59305), ResourceStrings.GetString(59322), columnText2, null);
			builder.AddOrUpdateProperty(ResourceStrings.GetString(59376), ResourceStrings.GetString(59322), columnText3, null);
			builder.AddOrUpdateProperty(ResourceStrings.GetString(59386), ResourceStrings.GetString(59322), columnText4, null);
			builder.AddOrUpdateProperty(ResourceStrings.GetString(59280), ResourceStrings.GetString(59322), columnText5, null);
			builder.AddOrUpdateProperty(ResourceStrings.GetString(59203), ResourceStrings.GetString(59322), columnText6, null);
			DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59269), reader);

			// If the parent column does not parse as an int, only an error is recorded under the
			// row's identifier. The return skips the info tag, the cache entry and the model
			// store, so the row is dropped.
			int parentIdInt;
			if (!int.TryParse(childId, out parentIdInt))
			{
				container.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(59298), childId, typeof(int), Category.Reader));
				return;
			}
			metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(59370), ResourceStrings.GetString(59363));
			var reqlink = new GroupEntry(builder.Identifier) { Value = parentIdInt };
			IList<GroupEntry> list;
			// Rows are grouped by parent number: two rows with parent 7 become two GroupEntry
			// items in one list under key 7.
			if (cacheInThis.TryGetValue(parentIdInt, out list))
			{
				list.Add(reqlink);
			}
			else
			{
				list = new List<GroupEntry>();
				list.Add(reqlink);
				cacheInThis.Add(parentIdInt, list);
			}
			container.AddToModelStore(builder.ToIntermediateObject());
		});
	}

	public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader container)
	{
		// Null here means CacheTableEntries has not run for this cache.
		var cache = tableCache.RuleEntryLists;
		if (cache == null) throw new System.ArgumentException(ResourceStrings.GetString(58522));
		foreach (IList<GroupEntry> item in cache.Values)
		{
			foreach (GroupEntry iter in item)
			{
				// Each cached row yields one reference to its resolved parent; an unresolved
				// parent falls back to a LostAndFound surrogate instead of skipping the row.
				Identifier parentId = ProvideParentId(tableCache, container, iter);
				if (parentId != null) container.AddReferenceToModel(new IntermediateReference(iter.Identifier, parentId, ResourceStrings.GetString(59183)), false);
			}
		}
	}

	private Identifier ProvideParentId(TableCache cache, RecordStoreReader owner, GroupEntry link)
	{
		// Values 0 and -1 count as no parent set, and any other value is looked up in PageEntries.
		// For example, 0 reports ReferenceNotSet, while 12 missing from PageEntries reports
		// MissingReference with "12". Both failure paths return the Requirement surrogate.
		if (link.Value != 0 && link.Value != -1)
		{
			DiagramEntry parentEntry;
			if (cache.PageEntries.TryGetValue(link.Value, out parentEntry)) return parentEntry.Identifier;
			owner.ReportReadError(link.Identifier,
				new MissingReferenceErrorInfo(Category.Reader, ResourceStrings.GetString(59240),
					link.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
			return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Requirement).Identifier;
		}
		owner.ReportReadError(link.Identifier,
			new ReferenceNotSetErrorInfo(Category.Reader, ResourceStrings.GetString(59240),
				ResourceStrings.GetString(59226),
				ErrorCode.Reader | ErrorCode.EaDb), SqlFactory.DbConnection.DataSource, ProviderName);
		return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Requirement).Identifier;
	}
}
