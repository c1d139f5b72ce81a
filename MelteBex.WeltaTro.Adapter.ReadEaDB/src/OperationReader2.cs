/*
 * Reads the operation tag table into intermediate objects and records, for each tag row, its
 * identifier and the operation id it points to; later it turns those ids into model references.
 * CacheTableEntries creates fresh TagEntries and TagIdsByKey dictionaries on the shared TableCache
 * and fills them through ApplySelection. RestoreTableEntries must run afterwards, once
 * FeatureEntries has also been filled, because it resolves each cached operation id against that
 * dictionary. Every cached tag ends up with one reference, either to its operation or to a
 * LostAndFound surrogate together with a read error.
 */
using System;
using System.Collections.Generic;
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

internal sealed class OperationReader2 : TableReaderBase, ITableCacheWriter
{
	internal OperationReader2(ISqlFactory databaseSqlFactory) : base(EaTable.t_operationtag, databaseSqlFactory) { }

	public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelStore)
	{
		// The dictionaries are assigned to the cache before they are filled, so the cache holds
		// the same instances that ApplySelection adds entries to.
		var tags = new Dictionary<int, RefEntry>();
		tableCache.TagEntries = tags;
		var tagIds = new Dictionary<Identifier, int>();
		tableCache.TagIdsByKey = tagIds;
		ApplySelection(tags, tagIds, modelStore, null);
	}

	public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelStore)
	{
		var tags = tableCache.TagEntries;
		var operations = tableCache.FeatureEntries;

		// Both dictionaries are required. A null one means its caching step has not run, and an
		// ArgumentException is thrown before any reference is added.
		if (tags == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(59421));
		}

		if (operations == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(59570));
		}

		foreach (var tag in tags.Values)
		{
			// The values 0 and -1 count as an unset operation id and take the else branch with a
			// ReferenceNotSetErrorInfo. Any other id that is not a key of FeatureEntries gets a
			// MissingReferenceErrorInfo carrying that id. In both failure cases the tag still
			// points at an operation surrogate, so its reference is never left out.
			if (tag.Value != 0 && tag.Value != -1)
			{
				if (operations.TryGetValue(tag.Value, out PortEntry operation))
				{
					modelStore.AddReferenceToModel(new IntermediateReference(tag.Identifier, operation.Identifier, ResourceStrings.GetString(59594)), false);
					continue;
				}

				IIntermediateObject obj = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Operation);
				modelStore.AddReferenceToModel(new IntermediateReference(tag.Identifier, obj.Identifier, ResourceStrings.GetString(59594)), false);
				modelStore.ReportReadError(tag.Identifier, new MissingReferenceErrorInfo(Category.Read, ResourceStrings.GetString(59594), tag.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
			}
			else
			{
				IIntermediateObject obj = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Operation);
				modelStore.AddReferenceToModel(new IntermediateReference(tag.Identifier, obj.Identifier, ResourceStrings.GetString(59594)), false);
				modelStore.ReportReadError(tag.Identifier, new ReferenceNotSetErrorInfo(Category.Read, ResourceStrings.GetString(59594), ResourceStrings.GetString(59588), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
			}
		}
	}

	private void ApplySelection(IDictionary<int, RefEntry> tags, IDictionary<Identifier, int> tagIds, RecordStoreReader modelStore, string selection = null)
	{
		// A null or empty selection asks for the plain statement; otherwise the fetched statement
		// is extended with a resource string and then the selection text.
		var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationtag, string.IsNullOrEmpty(selection));
		if (string.IsNullOrEmpty(selection) == false)
		{
			sqlStatement = sqlStatement + ResourceStrings.GetString(60219) + selection;
		}
		SqlFactory.ExecuteQueryReadingFunc(sqlStatement, r =>
		{
			var id = r[ResourceStrings.GetString(60215)].ToInvariantString();
			var tagBuilder = new IntermediateObjectBuilder(id);
			MetaInfoBuilder meta = tagBuilder.MetaInfo;
			DbReaderExtensions.AddTableInfoTag(meta, Table);
			DbReaderExtensions.AddStringFromReader(tagBuilder, ResourceStrings.GetString(60190), r);
			DbReaderExtensions.AddStringFromReader(tagBuilder, ResourceStrings.GetString(60275), r);
			DbReaderExtensions.AddStringFromReader(tagBuilder, ResourceStrings.GetString(60207), r);

			var tempTagId = r[ResourceStrings.GetString(60201)].ToInvariantString();
			var tempOperationId = r[ResourceStrings.GetString(60169)].ToInvariantString();
			// A row whose tag id or operation id does not parse as an int is reported and returned
			// from early, so it is neither cached nor added to the model store.
			var isInt = int.TryParse(tempTagId, out int tagId);
			if (isInt == false)
			{
				modelStore.AddError(tagBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60201), tempTagId, typeof(int), Category.Read));
				return;
			}

			var isIntOperation = int.TryParse(tempOperationId, out int operationId);
			if (isIntOperation == false)
			{
				modelStore.AddError(tagBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60169), tempOperationId, typeof(int), Category.Read));
				return;
			}

			MetaInfoExtension.CalculateEaType(meta);
			var tagEntry = new RefEntry(tagBuilder.Identifier, operationId);
			// Deduplication is by identifier: a repeated identifier keeps its first cache entry,
			// yet the row's object is still passed to AddToModelStore.
			if (tagIds.ContainsKey(tagBuilder.Identifier) == false)
			{
				tags.Add(tagId, tagEntry);
				tagIds.Add(tagBuilder.Identifier, tagId);
			}
			modelStore.AddToModelStore(tagBuilder.ToIntermediateObject());
		});
	}
}
