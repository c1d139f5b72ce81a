/*
 * Provides the MySQL dialect on top of SqlFactoryBase: backtick quoting, the MySQL table map and
 * MySQL statements with named ?parameters. ExecuteNonQuery and ExecuteScalar first rewrite one
 * date parameter, then hand the command to the base class. That rewrite only touches commands
 * whose SQL mentions t_xref.
 */
using System.Security.Cryptography;
using System.Data.Common;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

public class SqlMySqlFactory : SqlFactoryBase, ISqlFactory
{
    public SqlMySqlFactory(string providerName, string connectionString, string? username = null, string? password = null)
        : base(connectionString, providerName, username, password)
    {
        // Filled before EscapePrefix is set. The one statement that quotes a column calls
        // EscapeReservedKeyWord, which writes the backticks itself, so this order does not affect
        // it.
        InitializeSqlStatementDictionary();
        EscapePrefix = "`";
        EscapePostfix = "`";
        DbMapDictionary.InitMySql();
        this.EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
    }

    public override string EscapeReservedKeyWord(string columnName, string tableName = "")
    {
        return "`" + columnName + "`";
    }

    public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
    {
        return $"`{condition.Column}`";
    }

    protected sealed override void InitializeSqlStatementDictionary()
    {
        base.InitializeSqlStatementDictionary();
        // LIKE treats _ and % as wildcards, so checking t_xref also matches a table named t1xref.
        SqlStatementDictionary[SqlStatements.CheckTablePresence] = @"SHOW TABLES LIKE ?tableName";
        // The text begins with JOIN and uses the alias o without defining it, so it only forms a
        // full query together with text that introduces o.
        SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = @"JOIN `t_package` p ON p.Package_ID = o.Package_ID WHERE p.ea_guid = ?PackageGuid";
        SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = $@"select {EscapeReservedKeyWord(EaDbDataModel.EaGuid)} from `t_attribute` where `Object_ID` = ?elementId";
        SqlStatementDictionary[SqlStatements.CheckTablePresenceSafe] = @"SHOW TABLES LIKE ?tableName";
    }

    public override int ExecuteNonQuery(EaDbCommand eaDbCommand)
    {
        return base.ExecuteNonQuery(PrepareDateParameter(eaDbCommand));
    }

    public override object ExecuteScalar(EaDbCommand eaDbCommand)
    {
        return base.ExecuteScalar(PrepareDateParameter(eaDbCommand));
    }

    private EaDbCommand PrepareDateParameter(EaDbCommand eaDbCommand)
    {
        // This is a case-insensitive substring test on the whole SQL text, so a statement that
        // mentions t_xref anywhere, for instance in a join, qualifies.
        var isAttributeTag = eaDbCommand.Sql.ToLower().Contains(EaTable.t_xref.ToString().ToLower());
        if (isAttributeTag)
        {
            // Only the parameter named ?PropertyType, matched without regard to case, is
            // converted; when it is absent the command passes through unchanged.
            var paramDate = eaDbCommand.Parameters.FirstOrDefault(x =>
                x.Name.Equals("?PropertyType", StringComparison.InvariantCultureIgnoreCase));
            if (paramDate != null)
            {
                paramDate.Type = EaDbDataType.String;
                // The parameter is sent as text rather than as a date, e.g. 2024-03-05 14:07:09
                // becomes "20240305 14:07:09" because "HH" is the 24-hour clock.
                paramDate.Value = paramDate.Value.ToDate().ToString("yyyyMMdd HH:mm:ss");
            }
        }
        // The command is changed in place and the same instance is returned, so the caller's
        // object carries the rewritten value.
        return eaDbCommand;
    }

    public void InitWriteTransaction(DbConnection dbconnection)
    {
        Transaction = new EaDbTransaction();
    }
}
