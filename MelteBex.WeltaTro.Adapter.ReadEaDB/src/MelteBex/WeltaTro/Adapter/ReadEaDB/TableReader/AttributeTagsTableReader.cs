/*
 * Reads the attribute tag table into intermediate objects and links each tag to its property in
 * two passes over a shared TableCache. ReadAllTableEntries runs the query and turns every row with
 * an integer PropertyID and ElementID into an intermediate object. It also records each new
 * identifier in two cache dictionaries. ResolveIdToGuidReferencesUsingCache later walks the cached
 * entries and adds one ref_property reference per entry, pointing at a lost-and-found surrogate
 * and logging an error when no target is found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
	public sealed class AttributeTagsTableReader : TableReaderBase, ITableReader
	{
		internal AttributeTagsTableReader(ISqlFactory sqlFactory) : base(DataModels.EaDb.EaTable.t_attributetag.ToInvariantString(), sqlFactory)
		{
		}
		/// <summary>
		/// Both dictionaries are stored in the cache before reading, so the query callback fills
		/// the cached instances in place; a null objectId reads the whole table.
		/// </summary>
		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<Identifier, int> newGuidsToId;
			Dictionary<int, Entry> appCommGuids = new Dictionary<int, Entry>();
			tableCache.AppCommGuids = appCommGuids;
			newGuidsToId = new Dictionary<Identifier, int>();
			tableCache.NewGuidsToId = newGuidsToId;
			this.ReadEntities(appCommGuids, newGuidsToId, reader, null);
		}
		/// <summary>
		/// Needs AppCommGuids from ReadAllTableEntries and a non-null
		/// NewObjectIdByOldAppCombinedObjectId; if either is missing it throws ArgumentException
		/// before adding anything.
		/// </summary>
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, Entry> appCommGuids = tableCache.AppCommGuids;
			Dictionary<int, UmlIdOnlyEntry> newObjectIdByOldAppCombinedObjectId = tableCache.NewObjectIdByOldAppCombinedObjectId;
			if (appCommGuids == null)
			{
				throw new ArgumentException("appCommGuid was null. ReadAllConnectorEntries() has to be called first.");
			}
			if (newObjectIdByOldAppCombinedObjectId == null)
			{
				throw new ArgumentException("newObjectIdByOldAppCombinedObjectId was null. ReadOldWeltaTroTableEntries() has to be called first");
			}
			using (Dictionary<int, Entry>.ValueCollection.Enumerator enumerator = appCommGuids.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Entry entry = enumerator.Current;
					// 0 and -1 count as an unset id, so such entries skip the lookup and get a
					// Property surrogate plus a ReferenceNotSet error.
					if (entry.AppCombinedObjectId != 0 && entry.AppCombinedObjectId != -1)
					{
						UmlIdOnlyEntry umlIdOnlyEntry;
						if (newObjectIdByOldAppCombinedObjectId.TryGetValue(entry.AppCombinedObjectId, out umlIdOnlyEntry))
						{
							reader.AddReference(new IntermediateReference(entry.Identifier, umlIdOnlyEntry.Identifier, "ref_property"));
						}
						else
						{
							// For an unknown id, such as 57 with no key 57 in the cache, the
							// reference is still added but points to the surrogate, and a
							// MissingReference error names 57.
							IReadOnlyIntermediateObject readOnlyIntermediateObject = LostAndFound.Instance.GetSurrogate(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Property);
							reader.AddReference(new IntermediateReference(entry.Identifier, readOnlyIntermediateObject.Identifier, "ref_property"));
							reader.AddError(entry.Identifier, new MissingReferenceErrorInfo(Category.Connector, "ref_property", entry.AppCombinedObjectId.ToInvariantString()), base.SqlFactory.DbConnection.DataSource, TableName);
						}
					}
					else
					{
						reader.AddReference(new IntermediateReference(entry.Identifier, LostAndFound.Instance.GetSurrogate(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Property).Identifier, "ref_property"));
						reader.AddError(entry.Identifier, new ReferenceNotSetErrorInfo(Category.Connector, "ref_property", "e", ErrorCode.EaDb | ErrorCode.Reader), base.SqlFactory.DbConnection.DataSource, TableName);
					}
				}
			}
		}
		private void ReadEntities(IDictionary<int, Entry> appCommGuidEntities, IDictionary<Identifier, int> newGuidToIdDict, EaDbReaderBase reader, string objectId = null)
		{
			string sqlStatement = null;
			sqlStatement = base.SqlFactory.ProvideSqlStatement(SqlStatements.t_attributetag, string.IsNullOrEmpty(objectId));
			if (!string.IsNullOrEmpty(objectId))
			{
				// A non-numeric filter becomes -1, so "42" yields " WHERE Object_Id = 42" and
				// "abc" yields " WHERE Object_Id = -1".
				sqlStatement = sqlStatement + " WHERE Object_Id = " + (int.TryParse(objectId, out int numericObjectId) ? numericObjectId : -1).ToInvariantString();
			}
			base.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, new Action<IDataReader>(dataReader =>
			{
				string guid = dataReader["ea_guid"].ToInvariantString();
				IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)guid);
				MetaInfoBuilder metaInfo = builder.MetaInfo;
				ReaderExtensions.SetEaTable(metaInfo, DataModels.EaDb.EaTable.t_attributetag);
				ReaderExtensions.AddPropertyFromColumn(builder, "Property", dataReader);
				ReaderExtensions.AddPropertyFromColumn(builder, "VALUE", dataReader);
				ReaderExtensions.AddPropertyFromColumn(builder, "NOTES", dataReader);
				string elementIdText = dataReader["ElementID"].ToInvariantString();
				string propertyIdText = dataReader["PropertyID"].ToInvariantString();
				int propertyId;
				// A row whose PropertyID or ElementID is not an integer is reported and dropped,
				// so no intermediate object is added and nothing is cached.
				if (!int.TryParse(propertyIdText, out propertyId))
				{
					reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("PropertyID", propertyIdText, typeof(int), Category.Connector));
					return;
				}
				int elementId;
				if (!int.TryParse(elementIdText, out elementId))
				{
					reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("ElementID", elementIdText, typeof(int), Category.Connector));
					return;
				}
				MetaInfoExtension.CalculateEaType(metaInfo);
				Entry entry = new Entry(builder.Identifier, elementId);
				// A repeated guid keeps its first cache entry, while a different guid that reuses
				// an already cached PropertyID makes Dictionary.Add throw.
				if (!newGuidToIdDict.ContainsKey(builder.Identifier))
				{
					appCommGuidEntities.Add(propertyId, entry);
					newGuidToIdDict.Add(builder.Identifier, propertyId);
				}
				// The object is added whether or not its guid was already cached.
				reader.AddIntermediateObject(builder.ToIntermediateObject());
			}));
		}
	}
}
