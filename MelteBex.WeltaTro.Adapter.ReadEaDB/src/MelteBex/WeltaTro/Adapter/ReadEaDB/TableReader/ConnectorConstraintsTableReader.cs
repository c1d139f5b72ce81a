/*
 * Reads the connector constraint table into intermediate objects and then links each constraint to
 * its connector, sharing state through TableCache. ReadAllTableEntries builds one object for each
 * row that has non-empty constraint text and an integer ConnectorID. It groups each entry under
 * that ID in EndToConstraintsMapping. ResolveIdToGuidReferencesUsingCache then walks every group
 * and uses GetGuidByObjectId to turn each connector ID into a "constraint" reference through the
 * ExtNumToGuid cache, falling back to a lost-and-found connector surrogate.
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

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
	public sealed class ConnectorConstraintsTableReader : ITableReader
	{
		public ISqlFactory SqlFactory
		{
			get;
			set;
		}

		/// <summary>
		/// The mapping is placed in the cache before the query, so the callback fills it in place;
		/// a null objectId reads every row.
		/// </summary>
		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, IList<ConstraintEntry>> dictionary = new Dictionary<int, IList<ConstraintEntry>>();
			tableCache.EndToConstraintsMapping = dictionary;
			this.ReadEntities(dictionary, reader, null);
		}
		private void ReadEntities(Dictionary<int, IList<ConstraintEntry>> retObjectIdToConstros, EaDbReaderBase reader, string objectId = null)
		{
			string sqlStatement = null;
			sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_connectorconstraint, string.IsNullOrEmpty(objectId));
			if (!string.IsNullOrEmpty(objectId))
			{
				// This applies only when objectId is given, and a non-integer value filters on -1.
				sqlStatement = sqlStatement + " WHERE Object_Id = " + (int.TryParse(objectId, out int numericObjectId) ? numericObjectId : -1).ToInvariantString();
			}
			this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, new Action<IDataReader>(dataReader =>
			{
				string objectIdText = dataReader["ConnectorID"].ToInvariantString();
				string constraint = dataReader["Constraint"].ToInvariantString();
				string constraintType = dataReader["ConstraintType"].ToInvariantString();
				string info = dataReader["Notes"].ToInvariantString();
				// Rows without constraint text are skipped before any object is built, and the
				// error key comes from the row, so ConnectorID 7 with type Pre gives "<7:Pre>".
				if (string.IsNullOrEmpty(constraint))
				{
					reader.AddError((Identifier)string.Format("<{0}:{1}>", objectIdText, constraintType), new MissingReferenceErrorInfo("<constraint category>", objectIdText), this.SqlFactory.DbConnection.DataSource, DataModels.EaDb.EaTable.t_connectorconstraint.ToInvariantString());
					return;
				}
				// The guid is derived from the owner id, the constraint text and its type, so rows
				// with the same text and type on different objects get distinct identifiers.
				string guid = GuidGenerator.GetGuid(new string[] { "<constraint guid seed>", objectIdText, constraint, constraintType });
				IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)guid);
				MetaInfoBuilder metaInfo = builder.MetaInfo;
				ReaderExtensions.SetEaTable(metaInfo, DataModels.EaDb.EaTable.t_connectorconstraint);
				// Notes is kept both as an info tag and as a property.
				metaInfo.AddOrUpdateInfoTag("Notes", info);
				ReaderExtensions.AddProperty(builder, "ConnectorID", objectIdText);
				ReaderExtensions.AddProperty(builder, "ConstraintType", constraintType);
				ReaderExtensions.AddPropertyFromColumn(builder, "Constraint", dataReader);
				ReaderExtensions.AddProperty(builder, "Notes", info);
				int parsedObjectId;
				// A non-integer ConnectorID is reported under the identifier already computed, and
				// the row is dropped without adding the object.
				if (!int.TryParse(objectIdText, out parsedObjectId))
				{
					reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("ConnectorID", objectIdText, typeof(int), Category.Connector));
					return;
				}
				MetaInfoExtension.CalculateEaType(metaInfo);
				ConstraintEntry constraintEntry = new ConstraintEntry(builder.Identifier) { ObjectId = parsedObjectId };
				IList<ConstraintEntry> constraintEntries;
				// Entries are grouped by connector ID, so two constraints on connector 7 end up as
				// one list of two under key 7.
				if (retObjectIdToConstros.TryGetValue(parsedObjectId, out constraintEntries))
				{
					constraintEntries.Add(constraintEntry);
				}
				else
				{
					constraintEntries = new List<ConstraintEntry>();
					constraintEntries.Add(constraintEntry);
					retObjectIdToConstros.Add(parsedObjectId, constraintEntries);
				}
				reader.AddIntermediateObject(builder.ToIntermediateObject());
			}));
		}

		/// <summary>
		/// Needs EndToConstraintsMapping from ReadAllTableEntries, otherwise it throws
		/// ArgumentException; ExtNumToGuid must also be set already, because GetGuidByObjectId
		/// reads it for every entry.
		/// </summary>
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, IList<ConstraintEntry>> allConnectors = tableCache.EndToConstraintsMapping;
			if (allConnectors == null)
			{
				throw new ArgumentException("allConnectors was null. iConnectorIdToGuid cannot be filled without allConnectors.");
			}
			using (Dictionary<int, IList<ConstraintEntry>>.ValueCollection.Enumerator enumerator = allConnectors.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IList<ConstraintEntry> constraintEntries = enumerator.Current;
					// The inner enumerator is disposed in finally, so it is released even when a
					// lookup or AddReference throws.
					IEnumerator<ConstraintEntry> constraintEnumerator = constraintEntries.GetEnumerator();
					try
					{
						while (constraintEnumerator.MoveNext())
						{
							ConstraintEntry constraintEntry = constraintEnumerator.Current;
							Identifier guidByObjectId = this.GetGuidByObjectId(tableCache, reader, constraintEntry);
							// Only non-null identifiers become references, and unresolved IDs come
							// back as the surrogate, so they are linked too.
							if (guidByObjectId != null)
							{
								reader.AddReference(new IntermediateReference(constraintEntry.Identifier, guidByObjectId, "constraint"));
							}
						}
					}
					finally
					{
						if (constraintEnumerator != null)
						{
							constraintEnumerator.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// 0 and -1 mean no connector was set and produce a ReferenceNotSet error, while any other
		/// ID missing from ExtNumToGuid produces a MissingReference error with that ID. Both cases
		/// return the Connector surrogate identifier rather than null.
		/// </summary>
		private Identifier GetGuidByObjectId(TableCache tCache, EaDbReaderBase reader, ConstraintEntry entry)
		{
			if (entry.ObjectId != 0 && entry.ObjectId != -1)
			{
				if (tCache.ExtNumToGuid.TryGetValue(entry.ObjectId, out var connectorEntry))
				{
					return connectorEntry.Identifier;
				}
				reader.AddError(entry.Identifier, new MissingReferenceErrorInfo(Category.Connector, "constraint", entry.ObjectId.ToInvariantString()), this.SqlFactory.DbConnection.DataSource, DataModels.EaDb.EaTable.t_connectorconstraint.ToInvariantString());
				return LostAndFound.Instance.GetSurrogate(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Connector).Identifier;
			}
			reader.AddError(entry.Identifier, new ReferenceNotSetErrorInfo(Category.Connector, "constraint", "constraint", ErrorCode.EaDb | ErrorCode.Reader), this.SqlFactory.DbConnection.DataSource, DataModels.EaDb.EaTable.t_connectorconstraint.ToInvariantString());
			return LostAndFound.Instance.GetSurrogate(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Connector).Identifier;
		}

		/// <summary>
		/// Sets the factory used for the SQL text, query execution and the DataSource named in
		/// error records.
		/// </summary>
		public ConnectorConstraintsTableReader(ISqlFactory sqlFactory)
		{
			this.SqlFactory = sqlFactory;
		}
	}
}
