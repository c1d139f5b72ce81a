/*
 * Loads the tag rows of t_objectproperties as intermediate objects, then links each tag to its
 * owning object. ReadAllTableEntries puts two new dictionaries on the TableCache and fills them
 * from the query: tag entries keyed by PropertyID, and each tag identifier mapped back to that
 * PropertyID. ResolveIdToGuidReferencesUsingCache runs afterwards. It reads the tag dictionary and
 * the cache's object dictionary and turns each entry's EaObject into a reference. When the owner
 * can't be found, it logs a warning and links the tag to a surrogate instead.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
	public sealed class ObjectTagsTableReader : TableReaderBase, ITableReader
	{
		// ReSharper disable once UnusedMember.Global
		internal ObjectTagsTableReader(ISqlFactory sqlFactory) : base(EaTable.t_objectproperties.ToInvariantString(), sqlFactory)
		{
		}

		/// <summary>
		/// Both dictionaries are stored on the cache first and filled in place, so the cache holds
		/// the same instances the query populates.
		/// </summary>
		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<Identifier, int> idToEaIdMapping = null;
			var allObjectTagsById = new Dictionary<int, ObjectTagEntry>();

			tableCache.AllObjectTagsById = allObjectTagsById;
			idToEaIdMapping = new Dictionary<Identifier, int>();
			tableCache.IdToEaIdMapping = idToEaIdMapping;

			ReadAllObjectTags(allObjectTagsById, idToEaIdMapping, reader);
		}

		/// <summary>
		/// Both AllObjectTagsById and AllEaObjectsById must already be on the cache; either being
		/// null throws ArgumentException.
		/// </summary>
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			var allOperationsById = tableCache.AllObjectTagsById;
			var allObjectsById = tableCache.AllEaObjectsById;
			if (allOperationsById == null)
			{
				throw new ArgumentException("Ea attribute cache has not been initialized yet.");
			}
			if (allObjectsById == null)
			{
				throw new ArgumentException("Ea object cache has not been initialized yet.");
			}
			foreach (var attribute in allOperationsById.Values)
			{
				// EaObject values of 0 and -1 count as no owner and fall through to the
				// ReferenceNotSet warning below.
				if (attribute.EaObject != 0 && attribute.EaObject != -1)
				{
					// For example, an EaObject of 7 found in the object cache yields a reference
					// from the tag to that object's identifier, and the entry is done.
					if (allObjectsById.TryGetValue(attribute.EaObject, out var eaObject))
					{
						reader.AddIntermediateReference(
							new IntermediateReference(
								attribute.Identifier,
								eaObject.Identifier, "t_objectproperties"));
						continue;
					}

					// The owner id is set but missing from the object cache, so a warning is
					// logged and the tag still gets an owner reference, to a surrogate Element.
					reader.AddError(
						attribute.Identifier,
						new MissingReferenceErrorInfo(
							Category.Warning, "t_objectproperties", attribute.EaObject.ToInvariantString()), SqlFactory.DbConnection.DataSource,
						TableName);

					var missingPlaceholder = LostAndFound.Instance.GetSurrogate(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Element);
					reader.AddIntermediateReference(new IntermediateReference(attribute.Identifier, missingPlaceholder.Identifier, "t_objectproperties"));
					continue;
				}

				reader.AddError(
					attribute.Identifier,
					new ReferenceNotSetErrorInfo(
						Category.Warning, "t_objectproperties", "BelongsTo", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);

				var tempPlaceholder = LostAndFound.Instance.GetSurrogate(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Element);
				reader.AddIntermediateReference(new IntermediateReference(attribute.Identifier, tempPlaceholder.Identifier, "t_objectproperties"));				
			}
		}

		private void ReadAllObjectTags(IDictionary<int, ObjectTagEntry> allAttributesById,
			IDictionary<Identifier, int> idToEaIdGuidMapping,
			EaDbReaderBase reader,
			string filterCriteria = null)
		{		
			// A filter is appended as a WHERE clause; ReadAllTableEntries never passes one.
			var scriptName = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectproperties, string.IsNullOrEmpty(filterCriteria));
			if (!string.IsNullOrEmpty(filterCriteria))
			{
				scriptName += " WHERE " + filterCriteria;
			}
			SqlFactory.ExecuteQueryReadingFunc(scriptName, dataReader =>
			{
				var id = dataReader["ea_guid"].ToInvariantString();
				var intermediate = new IntermediateObjectBuilder(id);
				var metaInfo = intermediate.MetaInfo;
				metaInfo.SetEaType(EaTable.t_objectproperties);
				intermediate.AddSimpleProperty("Property", dataReader);
				intermediate.AddSimpleProperty("Value", dataReader);
				intermediate.AddSimpleProperty("Notes", dataReader);

				var eaObjectIdString = dataReader["PropertyID"].ToInvariantString();
				var objId = dataReader["Object_ID"].ToInvariantString();
                // A row whose PropertyID or Object_ID is not an integer only gets a warning and is
                // dropped, with no intermediate object added.
                if (!int.TryParse(eaObjectIdString, out var objectIdAsInt))
                {
                    reader.AddError(intermediate.Identifier,
                        new UnexpectedTypeReadErrorInfo("PropertyID", eaObjectIdString, typeof(int), Category.Warning));
                    return;
                }

				if (!int.TryParse(objId, out var result))
				{
					reader.AddError(intermediate.Identifier,
						new UnexpectedTypeReadErrorInfo("Object_ID", objId, typeof(int), Category.Warning));
					return;
				}

				metaInfo.CalculateEaType();
			
				var eaObject = new ObjectTagEntry(intermediate.Identifier, result);
				// For example, PropertyID 42 with Object_ID 7 stores an entry built from the
				// identifier and 7 under key 42, and maps the identifier to 42. A repeated ea_guid
				// keeps its first entry but still adds its intermediate object below. A PropertyID
				// already stored under another guid makes Add throw.
				if (!idToEaIdGuidMapping.ContainsKey(intermediate.Identifier))
				{
					allAttributesById.Add(objectIdAsInt, eaObject);
					idToEaIdGuidMapping.Add(intermediate.Identifier, objectIdAsInt);
				}

				reader.AddIntermediateObject(intermediate.ToIntermediateObject());
			});
		}
	}
}
