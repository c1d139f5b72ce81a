using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
	/// <summary>
	/// Reads the constraint type table, which has no own id column. Identifiers come from the type
	/// name, and every entry is attached to the model root.
	/// </summary>
	public sealed class ConstraintTypesTableReader : ITableReader
	{
		bool needsCaseInsensitiveLikeComparison;

		ISqlFactory sqlFactory;

		public ConstraintTypesTableReader(ISqlFactory sqlFactory)
		{
			SqlFactory = sqlFactory;
		}

		/// <summary>
		/// Gets or sets the SQL factory responsible for generating the queries for this TableReader.
		/// </summary>
		/// <value>The SQL factory.</value>
		public ISqlFactory SqlFactory
		{
			get { return sqlFactory; }
			set {
				sqlFactory = value;
				// This flag is recomputed whenever the factory changes. It is true only for a
				// MySQL connection whose connection string does not contain charset=utf8, compared
				// without regard to case.
				needsCaseInsensitiveLikeComparison = (SqlFactory is SqlMySqlFactory && !String.IsNullOrEmpty(SqlFactory.ConnectionString) && !SqlFactory.ConnectionString.ToLower().Contains("charset=utf8"));
			}
		}

		/// <summary>
		/// Initialize all table entries of the table cache which was read from the data base.
		/// </summary>
		/// <param name="tableCache">A table cache which holds all table entries form the table.</param>
		/// <param name="reader">The reader which shall be used for logging.</param>
		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			// The cache is keyed by the type name, compared with ordinal case, so the names "A"
			// and "a" count as different entries.
			Dictionary<string, GuidAndIds> tempGuidCacheString = new Dictionary<string, GuidAndIds>();
			tableCache.GuidCacheString = tempGuidCacheString;
			ReadConstraintTypesWithSqlFactory(tempGuidCacheString, reader);
		}

		private void ReadConstraintTypesWithSqlFactory(Dictionary<string, GuidAndIds> tempGuidCacheString,
			EaDbReaderBase reader, string optionalWhereClause = null)
		{
			var statement = SqlFactory.ProvideSqlStatement(SqlStatements.t_constrainttypes, String.IsNullOrEmpty(optionalWhereClause));
			if (!string.IsNullOrEmpty(optionalWhereClause))
				statement += " " + optionalWhereClause;


			#region Lambda that adds all parameter objects
			SqlFactory.ExecuteQueryReadingFunc(statement, dr =>
															  {
																  var description = dr[EaConst.Description].ToInvariantString();

																  // get type
																  string typeId = dr[EaConst.Type].ToInvariantString();

																  var notes = dr[EaConst.Notes].ToInvariantString();

																  // The identifier comes from the type name alone, so
																  // equal names always give the same identifier.
																  Identifier guid = (Identifier)QueryHelper.GenerateIdentifierFromCompositeKey(typeId);

																  var builder = new IntermediateObjectBuilder(guid);
																  builder.MetaInfo.SetEaDatabaseType(EaTable.t_constrainttypes);
																  builder.AddAttribute(EaConst.Type, typeId);
																  builder.AddAttribute(EaConst.Notes, notes);
																  builder.AddAttribute(EaConst.Description, description);
																  builder.MetaInfo.AddOrUpdateInfoTag(EaConst.EaElementTypeInformationTag, AllEaTypes.ConstraintType.ToInvariantString());

																  // we directly add the entries to the temporary GUID cache so we do not need to iterate over another IEnumerable.
																  var val = new GuidAndIds(builder.Identifier);

																  // For a repeated type name, only the first row is
																  // kept. The later row is reported as a duplicate
																  // guid and no object is created for it.
																  if (tempGuidCacheString.ContainsKey(typeId))
																  {
																	  reader.AddError(builder.Identifier,
																		  new DuplicateGuidErrorInfo(EaConst.ElementIDField, ErrorCode.DuplicateGuid |
																		  ErrorCode.EaDb));
																	  return;
																  }

																  tempGuidCacheString.Add(typeId, val);

																  reader.AddIntermediateObject(builder.ToIntermediateObject());
															  });
			#endregion
		}

		/// <summary>
		/// Initializes all referenced identifiers using the specified table cache.
		/// </summary>
		/// <param name="tableCache">The table cache which holds the table entries for this table.</param>
		/// <param name="reader">The reader which shall be informed about broken references.</param>
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			var tempGuidCacheString = tableCache.GuidCacheString;

			if (tempGuidCacheString == null)
				throw new ArgumentException("Internal guid cache has been accessed before it has been initialized");

			// Every constraint type hangs directly under the root, so no parent lookup is done and
			// no missing-reference error can occur here.
			var rootIdentifier = ReferenceData.Instance.Root;

			foreach (var row in tempGuidCacheString.Values)
			{
				reader.AddIntermediateReference(new IntermediateReference(row.Identifier, rootIdentifier, EaConst._PACKAGEREF));
			}
		}
	}
}
