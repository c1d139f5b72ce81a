/*
 * The SQL Server variant of the SQL factory. It wraps identifiers in square brackets, replaces
 * some base statements with SQL Server forms, and puts the column map into pass-through mode. The
 * constructor sets the escape strings before building the statements, since EscapeReservedKeyWord
 * reads them. It then initializes the map before handing it, with the escapes, to the EaDbFilter.
 */
using System.Data;
using System.Data.Common;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class SqlServerFactory : SqlFactoryBase, ISqlFactory
    {
        public SqlServerFactory(string providerName, string connectionString, string username = null, string password = null)
            : base(connectionString, providerName, username, password)
        {
            EscapePrefix = "[";
            EscapePostfix = "]";
            InitializeSqlStatementDictionary();
            DbMapDictionary.InitSqlServer();
            EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
        }

        public override string GetParameterPlaceholder(string column)
        {
            if (ProviderName == "Microsoft.Data.SqlClient")
            {
                if (column.StartsWith(EscapePrefix) && column.EndsWith(EscapePostfix))
                {
                    return "@" + column.Substring(1, column.Length - 2);
                }

                return "@" + column;
            }

            return base.GetParameterPlaceholder(column);
        }

        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            return EscapePrefix + columnName + EscapePostfix;
        }

        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            if (condition.RequiresConvert)
            {
                // For example, column Note becomes CONVERT(NVARCHAR(255), [Note]), so the value is
                // compared as text of up to 255 characters.
                return "CONVERT(NVARCHAR(255), " + EscapeReservedKeyWord(condition.Column) + ")";
            }

            return EscapeReservedKeyWord(condition.Column);
        }

        protected override sealed void InitializeSqlStatementDictionary()
        {
            base.InitializeSqlStatementDictionary();
            SqlStatementDictionary[SqlStatements.t_attributeconstraints] = "SELECT * FROM " + EscapeReservedKeyWord("t_attributeconstraints");
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = IntermediateTypes.GetObjectIdByPackageGuidSqlServer;
            // OBJECT_ID with type 'U' looks up user tables only. The CASE turns the result into 1
            // or 0, while the safe variant below returns the object id itself, or NULL.
            SqlStatementDictionary[SqlStatements.CheckTablePresence] = @"SELECT CASE WHEN OBJECT_ID(@TableName, 'U') IS NOT NULL THEN 1 ELSE 0 END";
            SqlStatementDictionary[SqlStatements.CheckTablePresenceSafe] = "SELECT OBJECT_ID(@TableName, 'U')";
        }

        public void InitWriteTransaction(DbConnection dbconnection)
        {
            Transaction = new EaDbTransaction(EaDbTransaction.TransactionType.Write, dbconnection, IsolationLevel.Serializable);
        }
    }
}
