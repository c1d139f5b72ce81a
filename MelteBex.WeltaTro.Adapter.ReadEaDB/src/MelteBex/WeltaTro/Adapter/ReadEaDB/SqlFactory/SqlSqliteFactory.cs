/*
 * The SQLite variant of the SQL factory. It overrides several statements for SQLite, quotes
 * identifiers in double quotes, and appends a semicolon to every statement it provides. DateTime
 * parameters travel as formatted text, and the last inserted row id can be read back. Statements
 * are built before EscapePrefix and EscapePostfix are set. The overrides here quote through
 * EscapeReservedKeyWord, which does not read those values, and the single quotes are passed on to
 * the EaDbFilter.
 */
using System;
using System.Data;
using System.Data.Common;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class SqlSqliteFactory : SqlFactoryBase, ISqlFactory
    {
        public SqlSqliteFactory(string providerName, string connectionString)
            : base(connectionString, providerName)
        {
            InitializeSqlStatementDictionary();
            EscapePrefix = "'";
            EscapePostfix = "'";
            DbMapDictionary.InitSqlite();
            EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
        }

        public override string ProvideSqlStatement(SqlStatements statement, bool customizeableFilters = true)
        {
            // Overridden and inherited statements alike get the semicolon, so the
            // attribute-constraints query ends with "ORDER BY ID;".
            var sql = base.ProvideSqlStatement(statement, customizeableFilters);

            // Add semicolon in sqlite context
            return sql + ";";
        }

        protected override void InitializeSqlStatementDictionary()
        {
            base.InitializeSqlStatementDictionary();
            SqlStatementDictionary[SqlStatements.t_attributeconstraints] = "SELECT * FROM " + EscapeReservedKeyWord("t_attributeconstraints") + " ORDER BY ID";
            // Quotes the table as "t_xref" and keeps only rows whose Type is the literal
            // 'Stereotypes', ordered by Name.
            SqlStatementDictionary[SqlStatements.t_xref_Stereotypes] = "SELECT * FROM " + EscapeReservedKeyWord("t_xref", "") + " WHERE Type = 'Stereotypes' ORDER BY Name";

            // Counts t_xref rows named TaggedValuesSupport whose Behavior equals one of two
            // literal values. Any nonzero count means at least one such row exists.
            SqlStatementDictionary[SqlStatements.t_xref_TaggedValuesSupport] =
                "SELECT COUNT(*) FROM t_xref WHERE Name = 'TaggedValuesSupport' AND (Behavior = 'useEnumeration_Ref000' OR Behavior = 'useEnumeration_Ref004')";

            // Selects Object_ID from the first t_attribute row whose ea_guid equals @param1. LIMIT
            // 1 returns at most one row even if the guid repeats.
            SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = $"SELECT Object_ID FROM {EscapeReservedKeyWord("t_attribute")} WHERE ea_guid = @param1 LIMIT 1";
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = IntermediateTypes.GetObjectIdByPackageGuidSqlite;
            // Returns objects that are an end of a connector of type 'Package'. It also returns
            // objects placed on a diagram that has a link to any connector starting or ending at
            // that same object.
            SqlStatementDictionary[SqlStatements.ObjectRequiresTableReader] = "SELECT o.* FROM t_object o WHERE EXISTS (SELECT 0 FROM t_connector connectors WHERE (o.Object_ID = connectors.Start_Object_ID or o.Object_ID = connectors.End_Object_ID) AND connectors.Connector_Type = 'Package') or EXISTS (SELECT 0 FROM t_diagramobjects dobjects WHERE o.Object_ID = dobjects.Object_ID AND EXISTS(SELECT 0 FROM t_diagramlinks dlinks WHERE dlinks.DiagramID = dobjects.Diagram_ID AND dlinks.ConnectorID in (SELECT connectors2.Connector_ID FROM t_connector connectors2 WHERE (o.Object_ID = connectors2.Start_Object_ID or o.Object_ID = connectors2.End_Object_ID))))";
            // sqlite_master lists schema objects. This check counts only tables, while the safe
            // variant also counts views, so a view's name yields 1 there and 0 here.
            SqlStatementDictionary[SqlStatements.CheckTablePresence] = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @TableName";
            SqlStatementDictionary[SqlStatements.CheckTablePresenceSafe] = "SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @TableName";
        }

        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // The table name is ignored. For example, Name becomes "Name" in double quotes, which
            // is SQLite's identifier quoting.
            return "\"" + columnName + "\"";
        }

        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            // The condition column is quoted as an identifier, so it compares the column's value.
            return EscapeReservedKeyWord(condition.Column, tableName);
        }

        /// <summary>
        /// DateTime parameters are declared as strings to match the formatted text that
        /// ConvertParameterValue produces for them.
        /// </summary>
        protected override DbType ConvertParameterType(EaDbDataType paramType)
        {
            if (paramType == EaDbDataType.DateTime)
            {
                return DbType.String;
            }

            return base.ConvertParameterType(paramType);
        }

        protected override object ConvertParameterValue(EaDbCommand eaDbCommand, EaDbParameter eaParameter, DbParameter dbParam)
        {
            // The null check comes first, so Value is never read for a DB null parameter.
            if (eaParameter.IsDbNull)
            {
                return DBNull.Value;
            }

            // This runs before the type test, so the literal "MIN" becomes the current local time,
            // formatted yyyy-MM-dd HH:mm:ss, whatever the parameter type.
            if (eaParameter.Value.Equals("MIN"))
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (eaParameter.Type == EaDbDataType.DateTime)
            {
                // DateTime.Parse uses the current culture, and the result is rewritten in the
                // fixed yyyy-MM-dd HH:mm:ss text form.
                return DateTime.Parse(eaParameter.Value).ToString("yyyy-MM-dd HH:mm:ss");
            }

            return base.ConvertParameterValue(eaDbCommand, eaParameter, dbParam);
        }

        public void InitWriteTransaction(DbConnection dbconnection)
        {
            Transaction = new EaDbTransaction(EaDbTransaction.TransactionType.Write, dbconnection, IsolationLevel.Serializable);
        }

        public override bool SupportsAutoincrementReadback => true;

        /// <summary>
        /// last_insert_rowid() returns the rowid of the most recent insert on that database
        /// connection. The value comes back as an invariant-culture string, and a null scalar
        /// yields null.
        /// </summary>
        public override string ReadAutoincrement()
        {
            var value = ExecuteScalar("select last_insert_rowid()");

            return value?.ToInvariantString();
        }
    }
}
