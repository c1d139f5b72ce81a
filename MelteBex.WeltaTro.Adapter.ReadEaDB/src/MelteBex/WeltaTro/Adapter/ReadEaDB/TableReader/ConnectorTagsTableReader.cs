using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
	/// <summary>
	/// Reads the connector tag table into intermediate objects and links each tag to its parent
	/// connector through the type reference, falling back to the connector surrogate.
	/// </summary>
	public sealed class ConnectorTagsTableReader :TableReaderBase, ITableReader
	{
		internal ConnectorTagsTableReader(ISqlFactory sqlFactory)
			: base(EaTable.t_connectortag.ToInvariantString(), sqlFactory)
		{
		}

		#region Public methods

		/// <summary>
		/// Initialize all table entries of the table cache which was read from the data base.
		/// </summary>
		/// <param name="tableCache">A table cache which holds all table entries form the table.</param>
		/// <param name="reader">The reader which shall be used for logging.</param>
		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			// Both caches are stored on the table cache before reading, so the resolve step can
			// find them even if the query returns no rows.
			Dictionary<Identifier, int> idCache = null;
			Dictionary<int, GuidAndIntId> tempGuidCacheInt = new Dictionary<int, GuidAndIntId>();
			tableCache.GuidCacheInt = tempGuidCacheInt;
			idCache = new Dictionary<Identifier, int>();
			tableCache.IdCache = idCache;
			ReadConnectorTagsWithSqlFactory(tempGuidCacheInt, idCache, reader);
		}

		/// <summary>
		/// Initializes all referenced identifiers using the specified table cache.
		/// </summary>
		/// <param name="tableCache">The table cache which holds the table entries for this table.</param>
		/// <param name="reader">The reader which shall be informed about broken references.</param>
		/// <exception cref="System.ArgumentException">Internal guid cache has been accessed before it has been initialized</exception>
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			var tempGuidCacheInt = tableCache.GuidCacheInt;
			var idCache = tableCache.IdCacheGuid;

			if (tempGuidCacheInt == null)
				throw new ArgumentException("Internal guid cache has been accessed before it has been initialized");
			if (idCache == null)
				throw new ArgumentException("Internal id cache has been accessed before it has been generated.");

			foreach (var row in tempGuidCacheInt.Values)
			{
				// Both 0 and -1 mean no parent was set, and either one is treated as a missing
				// reference.
				if (row.NonExistingTypeId == 0 || row.NonExistingTypeId == -1)
				{
					// there is no type id set. We therefore set it to the surrogate object instead.
					var surrogateRoot = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);

					// A surrogate link is still added so the tag keeps a type reference even when
					// its parent is unknown.
					reader.AddIntermediateReference(new IntermediateReference(row.Identifier, surrogateRoot.Identifier, EaConst._TYPE));
					reader.AddError(
						row.Identifier,
						new ReferenceNotSetErrorInfo(Category.Minor, EaConst._TYPE, EaConst.ConnectorTag, ErrorCode.EaDb | ErrorCode.Reader),
						SqlFactory.DbConnection.DataSource,
						TableName);
				}
				else
				{
					GuidAndId rootEntry;
					// This looks the value up in IdCacheGuid, not in the IdCache filled by this
					// reader. That cache must already be built before this method runs, or the
					// exception above is thrown.
					if (idCache.TryGetValue(row.NonExistingTypeId, out rootEntry))
					{
						reader.AddIntermediateReference(new IntermediateReference(row.Identifier, rootEntry.Identifier, EaConst._TYPE));
					}
					else
					{
						// the object that the type id referenced was not found in the idCache. This means that the reference can not be resolved.
						// We therefore set it to the surrogate object instead.
						var surrogateRoot = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);

						reader.AddIntermediateReference(new IntermediateReference(row.Identifier, surrogateRoot.Identifier, EaConst._TYPE));
						reader.AddError(
							row.Identifier,
							new MissingReferenceErrorInfo(Category.Minor, EaConst._TYPE,
								row.NonExistingTypeId.ToInvariantString()),
							SqlFactory.DbConnection.DataSource,
							TableName);
					}
				}
			}
		}

		#endregion

		#region EA 9.3 implementation

		/// <summary>
		/// The optional where clause is added after the statement. ProvideSqlStatement is told
		/// whether the statement will be used on its own, so the clause must fit after what it
		/// returns.
		/// </summary>
		private void ReadConnectorTagsWithSqlFactory(IDictionary<int, GuidAndIntId> tempGuidCache,
			IDictionary<Identifier, int> idCache, EaDbReaderBase reader, string optionalWhereClause = null)
		{
			var statement = SqlFactory.ProvideSqlStatement(SqlStatements.t_connectortag, String.IsNullOrEmpty(optionalWhereClause));
			if (!string.IsNullOrEmpty(optionalWhereClause))
				statement += " " + optionalWhereClause;

			SqlFactory.ExecuteQueryReadingFunc(statement, dr =>
															  {
																  var guid = dr[EaConst.PropertyID].ToInvariantString();

																  // get type id
																  var propertyIdString = dr[EaConst.Property].ToInvariantString();

																  // get property id
																  var valueStr = dr[EaConst.Value].ToInvariantString();

																  var builder = new IntermediateObjectBuilder((Identifier)guid);
																  builder.MetaInfo.SetEaDatabaseType(EaTable.t_connectortag);
																  builder.AddAttribute(EaConst.Property, propertyIdString);
																  builder.AddAttributeFromReader(EaConst.ElementID, dr);
																  builder.AddAttributeFromReader(EaConst.Notes, dr);
																  builder.AddAttribute(EaConst.Value, valueStr);
																  builder.AddAttributeFromReader(EaConst.EaGuid, dr);

																  int valueInt;
																  // The Value column is the key of the guid cache. A
																  // row whose value is not an integer is reported and
																  // left out completely, and no intermediate object is
																  // created for it.
																  if (!int.TryParse(valueStr, out valueInt))
																  {
																	  reader.AddError(builder.Identifier,
																		  new UnexpectedTypeReadErrorInfo(EaConst.Value, valueStr, typeof(int), Category.Minor));
																	  return;
																  }

																  int eaId;
																  // Property must parse as an integer because it
																  // becomes the id stored with the guid. Rows that
																  // fail this are also dropped.
																  if (!int.TryParse(propertyIdString, out eaId))
																  {
																	  reader.AddError(builder.Identifier,
																		  new UnexpectedTypeReadErrorInfo(EaConst.Property, propertyIdString, typeof(int), Category.Minor));
																	  return;
																  }

																  MetaInfoExtension.CalculateEaType(builder.MetaInfo);

																  // we directly add the entries to the temporary GUID cache so we do not need to iterate over another IEnumerable.
																  var val = new GuidAndIntId(builder.Identifier, eaId);
																  // Only the first row with a given identifier is
																  // cached. A later duplicate is still added as an
																  // intermediate object, but it gets no cache entry
																  // and no reference.
																  if (!idCache.ContainsKey(builder.Identifier) && !tempGuidCache.ContainsKey(valueInt))
																  {
																	  // If two rows have different identifiers but the
																	  // same value, only the first one is cached, because
																	  // the value is the dictionary key.
																	  tempGuidCache.Add(valueInt, val);
																	  idCache.Add(builder.Identifier, valueInt);
																  }

																  reader.AddIntermediateObject(builder.ToIntermediateObject());
															  });
		}

		#endregion
	}
}
