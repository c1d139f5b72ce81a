/*
 * Declares the contract for building and running SQL against an EA database. ISqlFactory turns
 * column maps, table names and condition lists into EaDbCommand objects for insert, update, delete
 * and select, and also executes commands, scalar queries and reader callbacks. It exposes the
 * connection, connection string, read and write timeouts and the current transaction, plus
 * switches for its caches. EaDbDataType tags the kinds of column values, and SqlStatements names
 * the predefined statements that ProvideSqlStatement turns into SQL text.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Extensions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
  /// <summary>
  /// Undefined is declared first, so a default-initialized value of this enum is Undefined (0).
  /// </summary>
  public enum EaDbDataType
  {
    Undefined,
    Integer,
    Guid,
    String,
    Binary,
    PropertyString, //"User string with support for special characters (Example: UserString # ! ; ? : , Other ...) "
    XmlString,
    DateTime,  // just the date part of a String
    Double // 64 bit - floating point
  }

  public interface ISqlFactory
  {
    int Commit(EaDbCommand writeTask);
    EaDbCommand Insert(ColumnMapList lst, string tableName);
    /// <summary>
    /// Update and Delete take a condition list while Insert does not, and Select returns a command
    /// for a single target column.
    /// </summary>
    EaDbCommand Update(ColumnMapList lst, string tableName, List<EaDbCondition> conditions);
    EaDbCommand Delete(string tableName, List<EaDbCondition> conditions);
    EaDbCommand Select(string tableName, string targetColumn, List<EaDbCondition> conditions);
    ResolveValue ResolveDbIdsForOwnerGuid(string guid, EaTable table, bool nullRetValExpected = false);
    ResolveValue ReadXrefDescription(string clientGuid, string name);
    object ExecuteScalar(EaDbCommand eaDbCommand);
    /// <summary>
    /// Both variants take the SQL text and a callback that receives the IDataReader; the async one
    /// returns a Task instead of blocking the caller.
    /// </summary>
    void ExecuteQueryReadingFunc(string sqlQuery, Action<IDataReader> readingFunc);
    Task ExecuteQueryReadingFuncAsync(string sqlQuery, Action<IDataReader> readingFunc);

    DbConnection DbConnection { get; set; }
    /// <summary>
    /// Callers that omit the second argument get customizeableFilters set to true.
    /// </summary>
    string ProvideSqlStatement(SqlStatements statement, bool customizeableFilters = true);
    /// <summary>
    /// tableName defaults to an empty string, so a column name can be passed without naming its
    /// table.
    /// </summary>
    string EscapeReservedKeyWord(string columnName, string tableName="");
    int GetMaxValue(string columnName, string tableName);
    string ProviderName { get; }

    string ConnectionString { get; }

    int ReadingTimeout { get; set; }
    int WritingTimeout { get; set; }
    EaDbTransaction Transaction { get; set; }

    void InitWriteTransaction(DbConnection dbconnection);
    void ClearCaches();
    void EnableCaches();
    void DisableCaches();
    bool SupportsAutoincrementReadback { get; }
    string ReadAutoincrement();
  }

  /// <summary>
  /// Members have no explicit values, so inserting one shifts the integer value of every member
  /// after it, which changes any stored or cast numbers.
  /// </summary>
  public enum SqlStatements
  {
    GetConnectorIdByConnectorGuid,
    GetObjectIdByPackageGuid,
    ObjectRequiresTableReader,
    t_attribute,
    t_attributeconstraints,
    t_attributeconstraints_ResolveOwners,
    t_attributetag,
    t_attribute_GetGuidById,
    t_connector,
    t_connectorconstraint,
    t_connectortag,
    t_connector_GetGuidById,
    t_diagram,
    t_diagramlinks,
    t_diagramobjects,
    t_diagramobjects_FindTableEntriesWhichHaveReferenceTo,
    t_diagramobjects_Where,
    t_document,
    t_glossary,
    t_image,
    t_object,
    t_objectconstraint,
    t_objectfiles,
    t_objectproperties,
    t_objectscenarios,
    t_object_GetGuidById,
    t_operation,
    t_operationparams,
    t_operationpres,
    t_operationtag,
    t_package,
    t_stereotypes,
    t_stereotypes_HasTableEntryWithGuid,
    t_taggedvalue,
    t_trxtypes,
    t_taggedvalue_FindTableEntriesWhichHaveReferenceTo,
    t_xref,
    t_xref_HasTableEntryWithGuid,
    t_xref_Stereotypes,
    t_statustypes,
    t_genopt,
    t_constrainttypes,
    t_requiretypes,
    t_scenariotypes,
    t_lists,
    t_xrefsystem,
    t_propertytypes,
    t_objecttests,
    usys_system,
    t_script,
    t_template,
    CheckTablePresence,
    CheckTablePresenceSafe,
    t_connectorsysml,
    t_constsysmlobjects,
    t_constsysmlproperties,
    t_constsysmlrelations,
    t_infosysml,
    t_objectsysml,
    t_elementsysml,
    t_propsysml,
    t_xref_FindTableEntriesWhichHaveReferenceTo,
    t_xref_TaggedValuesSupport,
    UpdateTableReader_Notes,
    UpdateTableReader_ScanAnyTable,
  }
}
