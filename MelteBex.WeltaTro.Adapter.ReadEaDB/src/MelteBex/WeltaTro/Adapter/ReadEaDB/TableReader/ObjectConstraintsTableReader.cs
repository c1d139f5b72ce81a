/*
 * Reads every row of the object constraint table into intermediate objects and caches the rows as
 * entries grouped by owning Object_ID. ReadAllTableEntries must run first, because
 * ResolveIdToGuidReferencesUsingCache reads the cache it stores on the TableCache and throws if
 * that cache is null. The resolve step looks each Object_ID up in the object table cache, which
 * must already be filled. When the lookup succeeds, it adds a reference from the constraint to its
 * owner. Rows whose Object_ID is not an integer get a warning and are left out of both the cache
 * and the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectConstraintsTableReader : EaDbTableReaderBase
    {
        public ISqlFactory SqlFactory { get; set; }

        public ObjectConstraintsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        /// <summary>
        /// Reads table t_objectconstraint entirely independent from any other entities read before
        /// forming a cache of TableEntities, listed and accessible via a dictionary of Object_IDs as its keys.
        /// </summary>
        /// <param name="tableCache"></param>
        /// <param name="reader"></param>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The local functions capture this dictionary and fill it while the query runs. It is
            // stored on the cache only after the query completes.
            var resultSet = new Dictionary<int, IList<EaObjectConstraintsTableEntry>>();
            ReadObjectConstraintsTableIntoCache();
            tableCache.Ea_ObjectConstraintsTableEntries = resultSet;
            return;

            // Only called here with no id, so the full-table statement is requested. An id, when
            // given, is appended after a space.
            void ReadObjectConstraintsTableIntoCache(string objectConstraintId = null)
            {
                var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectconstraint, string.IsNullOrEmpty(objectConstraintId));
                if (!string.IsNullOrEmpty(objectConstraintId))
                    sqlStatement += " " + objectConstraintId;
                SqlFactory.ExecuteQueryReadingFunc(sqlStatement, ProcessOneDataRecord);

                void ProcessOneDataRecord(IDataReader record)
                {
                    var objectIdVal = record[nameof(EaObjectConstraint.Object_ID)].ToInvariantString();
                    var constraintVal = record[EaObjectConstraint.Constraint].ToInvariantString();
                    var constraintType = record[EaObjectConstraint.EaObjectConstraintType].ToInvariantString();
                    var ownerGuid = record[EaObjectConstraint.OwnerGuid].ToInvariantString();
                    // The identifier depends on the owner GUID, the constraint text and the type,
                    // not on Object_ID. Two rows that agree on all three get the same identifier.
                    var identifier = GuidGenerator.GetGuid(TypeIdentifiers.ObjectConstraint, ownerGuid, constraintVal, constraintType);
                    var intermediateObject = new IntermediateObjectBuilder((Identifier)identifier);
                    var metaInfo = intermediateObject.MetaInfo;
                    metaInfo.SetEaTable(EaTable.t_objectconstraint);
                    metaInfo.AddOrUpdateInfoTag(EaObjectConstraint.EaObjectConstraintType, constraintType);
                    intermediateObject.AddAttribute(EaObjectConstraint.EaObjectConstraintType, constraintType);
                    intermediateObject.AddAttribute(nameof(EaObjectConstraint.Object_ID), objectIdVal);
                    intermediateObject.AddAttribute(EaObjectConstraint.Constraint, constraintVal);
                    intermediateObject.AddAttributeFromRecord(EaObjectConstraint.Notes, record);
                    intermediateObject.AddAttributeFromRecord(EaObjectConstraint.Status, record);
                    // A double weight is written in round-trip "R" format with the invariant
                    // culture, so 0.1 becomes "0.1" whatever the local decimal separator is. Any
                    // other value goes through ToInvariantString.
                    var weightVal = record[EaObjectConstraint.Weight];
                    intermediateObject.AddAttribute(EaObjectConstraint.Weight, weightVal is double weight
                        ? weight.ToString("R", CultureInfo.InvariantCulture)
                        : weightVal.ToInvariantString());
                    // The attributes are built before this check, so the warning can be attached
                    // to the row's identifier.
                    if (!int.TryParse(objectIdVal, out var objectId))
                    {
                        reader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo(nameof(EaObjectConstraint.Object_ID), objectIdVal, typeof(int), Category.Warning));
                        return;
                    }

                    metaInfo.CalculateEaType();
                    var constraintEntry = new EaObjectConstraintsTableEntry(intermediateObject.Identifier)
                    {
                        Object_ID = objectId,
                    };
                    // One object may own several constraints, so entries collect in a per-object
                    // list keyed by the parsed Object_ID.
                    if (resultSet.TryGetValue(objectId, out IList<EaObjectConstraintsTableEntry>? value))
                        value.Add(constraintEntry);
                    else
                    {
                        value = new List<EaObjectConstraintsTableEntry>{constraintEntry};
                        resultSet.Add(objectId, value);
                    }

                    // Only rows that passed the Object_ID parse reach the reader, so the cache and
                    // the reader hold the same set of constraints.
                    reader.AddIntermediateObject(intermediateObject.ToIntermediateObject());
                }
            }
        }

        /// <summary>
        /// Builds an IN clause with each id quoted and inner quotes doubled. For example, ids {"1",
        /// "a'b"} give "where Object_ID in ('1','a''b')". A null id becomes ''.
        /// </summary>
        private string CreateSqlWhereExistsClauseOutOfList(string[] ids)
        {
            if (ids == null || !ids.Any())
                throw new ArgumentException("At least one id is required.", nameof(ids));
            var whereClause = new StringBuilder();
            lock (whereClause)
            {
                whereClause.AppendFormat($"where {nameof(EaObjectConstraint.Object_ID)} in (");
                for (var i = 0; i < ids.Length; i++)
                {
                    var id = ids[i];
                    whereClause.AppendFormat("'{0}',", id?.Replace("'", "''"));
                }

                // There is at least one id, so the last character is always a trailing comma.
                // Swapping it for ')' closes the list.
                whereClause.Replace(',', ')', whereClause.Length - 1, 1);
            }

            return whereClause.ToInvariantString();
        }


        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var objectConstraintsTableEntries = tableCache.Ea_ObjectConstraintsTableEntries;
            if (objectConstraintsTableEntries == null)
                throw new ArgumentException(nameof(objectConstraintsTableEntries));

            foreach (var constraintEntriesOfObject in objectConstraintsTableEntries.Values)
            foreach (var refEntry in constraintEntriesOfObject)
            {
                // Null comes back when Object_ID is 0 or -1, or when it is not in the object
                // table. Such constraints get no reference, and no error is reported.
                var targetIdentifier = GetIdentifierForConstraint(tableCache, refEntry);
                if (targetIdentifier != null)
                    reader.AddIntermediateReference(new IntermediateReference(refEntry.Identifier, targetIdentifier, EaObjectConstraint.Stereotype));
            }
        }

        /// <summary>
        /// -1 is the EA equivalent of zero guid, which is semantically comparable to null
        /// Reference.Object_ID == -1 means no reference
        /// </summary>
        /// <param name="tableCache"></param>
        /// <param name="objectEntry"></param>
        /// <returns></returns>
        private Identifier GetIdentifierForConstraint(TableCache tableCache, EaObjectConstraintsTableEntry objectEntry)
        {
            // Both 0 and -1 mean no owner, so no lookup is made for either value.
            if (objectEntry.Object_ID != 0  && objectEntry.Object_ID != -1)
            {
                if (tableCache.Ea_EaObjectTableEntries.TryGetValue(objectEntry.Object_ID, out var value))
                    return value.Identifier;
            }

            return null;
        }
    }
}
