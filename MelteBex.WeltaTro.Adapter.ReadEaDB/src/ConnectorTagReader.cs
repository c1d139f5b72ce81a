/*
 * Reads the connector tag table, turns each row into an intermediate object in the model store,
 * and caches the rows so their target elements can be linked later. CacheTableEntries must run
 * before RestoreTableEntries: it puts two empty dictionaries on the TableCache and fills them from
 * a query, one mapping the integer row key to a ScopeEntry and one mapping the tag identifier back
 * to that key. RestoreTableEntries then reads TextEntries together with ShapeEntries and adds one
 * reference per cached entry, either to the matching element or to a Package surrogate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.ExtensionMethods;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class ConnectorTagReader
	: TableReaderBase
	, ITableCacheWriter
{
	internal ConnectorTagReader(ISqlFactory dbMap) : base(EaTable.t_connectortag, dbMap)
	{
	}

	public void CacheTableEntries(TableCache pTableCache, RecordStoreReader pModelReader)
	{
		// The dictionaries are attached to the cache before the query fills them, so entries added
		// while rows are read end up on the cache.
		var tblDictConnectorLabel = new Dictionary<int, ScopeEntry>();
		pTableCache.TextEntries = tblDictConnectorLabel;
		var dictconnectortag = new Dictionary<Identifier, int>();
		pTableCache.TextIdsByKey = dictconnectortag;
		InternalInitializeCachedDictionaryTables(tblDictConnectorLabel, dictconnectortag, pModelReader);
	}

	public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
	{
		Dictionary<int, ScopeEntry> connectorLabel = tableCache.TextEntries;
		Dictionary<int, ElementDetailEntry> tblLabelID = tableCache.ShapeEntries;

		if (connectorLabel == null) { throw new ArgumentException("connectorlabel == null"); }
		if (tblLabelID == null) { throw new ArgumentException("tblLabelId == null"); }
		foreach (var item in connectorLabel.Values)
		{
			// The values 0 and -1 count as "not set" and go to the surrogate with a
			// ReferenceNotSetErrorInfo; any other value is looked up by key in ShapeEntries.
			if (item.Value != 0 && item.Value != -1)
			{
				ElementDetailEntry sid;
				if (tblLabelID.TryGetValue(item.Value, out sid))
				{
					modelReader.AddReferenceToModel(new IntermediateReference(item.Identifier, sid.Identifier, EA_DATABASE.connectorlabel_ElementTo), false);
				}
				else
				{
					// An unknown target still gets a reference, to the Package surrogate, so the
					// label is never left without a target; the raw value is kept in the reported
					// missing-reference error.
					var r = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
					modelReader.AddReferenceToModel(new IntermediateReference(item.Identifier, r.Identifier, EA_DATABASE.connectorlabel_ElementTo), false);
					modelReader.ReportReadError(item.Identifier, new MissingReferenceErrorInfo(Category.ParserOptional, EA_DATABASE.connectorlabel_ElementTo, item.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
				}
			}
			else
			{
				var r = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
				modelReader.AddReferenceToModel(new IntermediateReference(item.Identifier, r.Identifier, EA_DATABASE.connectorlabel_ElementTo), false);
				modelReader.ReportReadError(item.Identifier, new ReferenceNotSetErrorInfo(Category.ParserOptional, EA_DATABASE.connectorlabel_ElementTo, ResourceStrings.GetString(57681), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
			}
		}
	}

	private void InternalInitializeCachedDictionaryTables(IDictionary<int, ScopeEntry> pTableCache, IDictionary<Identifier, int> pConnectorLabel, RecordStoreReader pModelReader, string pWhere = null)
	{
		// The boolean argument tells the factory whether a WHERE clause will be absent; pWhere is
		// appended verbatim, and CacheTableEntries never passes it, so the whole table is read.
		string sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_connectortag, string.IsNullOrEmpty(pWhere));
		if (!string.IsNullOrEmpty(pWhere))
		{
			sql += " WHERE " + pWhere;
		}
		SqlFactory.ExecuteQueryReadingFunc(sql, dr =>
		{
			var guid = dr[EA_DATABASE.ea_guid].ToInvariantString();
			var elementId = dr[ResourceStrings.GetString(52139)].ToInvariantString();
			var id = dr[ResourceStrings.GetString(52129)].ToInvariantString();

			var pTag = new IntermediateObjectBuilder((Identifier)guid);
			var info = pTag.MetaInfo;
			DbReaderExtensions.AddTableInfoTag(info, Table);
			DbReaderExtensions.AddStringProperty(pTag, ResourceStrings.GetString(52139), elementId);
			DbReaderExtensions.AddStringFromReader(pTag, ResourceStrings.GetString(52112), dr);
			DbReaderExtensions.AddStringFromReader(pTag, ResourceStrings.GetString(52145), dr);
			DbReaderExtensions.AddStringProperty(pTag, ResourceStrings.GetString(52129), id);
			DbReaderExtensions.AddStringFromReader(pTag, ResourceStrings.GetString(52118), dr);

			// A row whose key or element column does not parse as an int, for example "abc", is
			// reported and skipped: it is neither cached nor added to the model store.
			int key;
			if (!int.TryParse(id, out key))
			{
				pModelReader.AddError(pTag.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(52129), id, typeof(int), Category.ParserOptional));
				return;
			}
			int elementValue;
			if (!int.TryParse(elementId, out elementValue))
			{
				pModelReader.AddError(pTag.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(52139), elementId, typeof(int), Category.ParserOptional));
				return;
			}

			MetaInfoExtension.CalculateEaType(info);
			var entry = new ScopeEntry(pTag.Identifier, elementValue);
			// When the same identifier appears again, the first row stays in the cache, but every
			// parsed row is still added to the model store.
			if (!pConnectorLabel.ContainsKey(pTag.Identifier))
			{
				pTableCache.Add(key, entry);
				pConnectorLabel.Add(pTag.Identifier, key);
			}
			pModelReader.AddToModelStore(pTag.ToIntermediateObject());
		});
	}
}
