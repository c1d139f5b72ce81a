/*
 * Reads the constraint types table into intermediate objects, one per distinct name, and caches
 * them by name in StyleEntriesByName. RestoreTableEntries, which needs that dictionary set by
 * CacheTableEntries first, then links every cached constraint type to the model root.
 */
using System;
using System.Collections.Generic;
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

internal sealed class ConstraintTypeReader
	: TableReaderBase
	, ITableCacheWriter
{
	public ConstraintTypeReader(ISqlFactory dbMap) : base(EaTable.t_constrainttypes, dbMap)
	{
	}

	public void CacheTableEntries(TableCache pTableCache, RecordStoreReader pModelReader)
	{
		var tblDictStereotypeTable = new Dictionary<string, BareEntry>();
		pTableCache.StyleEntriesByName = tblDictStereotypeTable;
		InternalInitializeCachedDictionaryTables(tblDictStereotypeTable, pModelReader);
	}

	private void InternalInitializeCachedDictionaryTables(Dictionary<string, BareEntry> pTableCacheName, RecordStoreReader pModelReader, string where = null)
	{
		string sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_constrainttypes, string.IsNullOrEmpty(where));
		if (!string.IsNullOrEmpty(where))
		{
			sql += " WHERE " + where;
		}
		SqlFactory.ExecuteQueryReadingFunc(sql, dr =>
		{
			var notes = dr[ResourceStrings.GetString(54636)].ToInvariantString();
			var name = dr[ResourceStrings.GetString(54611)].ToInvariantString();
			var description = dr[ResourceStrings.GetString(54617)].ToInvariantString();
			// The identifier is derived from the name through ElementGuids instead of being read
			// from a guid column, so a duplicate name is caught below.
			string paramGuid = ElementGuids.GetNodeGuid(name);
			var intObj = new IntermediateObjectBuilder((Identifier)paramGuid);
			var info = intObj.MetaInfo;

			DbReaderExtensions.AddTableInfoTag(info, Table);
			DbReaderExtensions.AddStringProperty(intObj, ResourceStrings.GetString(54611), name);
			DbReaderExtensions.AddStringProperty(intObj, ResourceStrings.GetString(54617), description);
			DbReaderExtensions.AddStringProperty(intObj, ResourceStrings.GetString(54636), notes);
			// An info tag marks the object with the ConstraintType EA type.
			info.AddOrUpdateInfoTag(ResourceStrings.GetString(54624), AllEaTypes.ConstraintType.ToInvariantString());

			var entry = new BareEntry(intObj.Identifier);
			// Only the first row with a given name is cached and stored; a later row with the same
			// name is dropped from the model store and only recorded as a duplicate-guid error.
			if (!pTableCacheName.ContainsKey(name))
			{
				pTableCacheName.Add(name, entry);
				pModelReader.AddToModelStore(intObj.ToIntermediateObject());
			}
			else
			{
				pModelReader.AddError(intObj.Identifier, new DuplicateGuidErrorInfo(ResourceStrings.GetString(54600), ErrorCode.DuplicateGuid | ErrorCode.EaDb));
			}
		});
	}

	public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
	{
		Dictionary<string, BareEntry> stereotypeTable = tableCache.StyleEntriesByName;

		// A null dictionary means CacheTableEntries did not run for this cache.
		if (stereotypeTable == null) { throw new ArgumentException("stereotypeTable == null"); }
		Identifier root = ReferenceData.Instance.Root;
		foreach (var item in stereotypeTable.Values)
		{
			// Each entry gets a reference to the root, so constraint types hang directly under the
			// model root.
			modelReader.AddReferenceToModel(new IntermediateReference(item.Identifier, root, ResourceStrings.GetString(54642)), false);
		}
	}
}
