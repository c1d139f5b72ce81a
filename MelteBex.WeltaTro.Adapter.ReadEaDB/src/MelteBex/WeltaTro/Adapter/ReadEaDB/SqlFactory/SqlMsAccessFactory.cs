/*
 * Provides the MS Access dialect on top of SqlFactoryBase: square-bracket quoting, the Access
 * table map and a MSysObjects lookup for table presence. Date parameters are handed to Access as
 * quoted text. ExecuteScalar runs one statement and logs any failure before rethrowing it.
 */
using System.Data.Common;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

public class SqlMsAccessFactory : SqlFactoryBase, ISqlFactory
{
    public SqlMsAccessFactory(string providerName, string connectionString, string? username = null, string? password = null)
        : base(connectionString, providerName, username, password)
    {
        // The statement dictionary is filled before the escape characters are set, which does not
        // matter because the Access statements do not use them. EaDbFilter is created last because
        // it takes the map and the escape characters set just before.
        InitializeSqlStatementDictionary();
        EscapePrefix = "[";
        EscapePostfix = "]";
        DbMapDictionary.InitMsAccess();
        this.EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
    }

    public override object ExecuteScalar(EaDbCommand eaDbCommand)
    {
        object result;
        try
        {
            VerifyDbConnection();

            using var command = this.NewReadingCommand(eaDbCommand.Sql);
            {
                AddParameters(eaDbCommand, command);
                result = command.ExecuteScalar();
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, $"Failure during ExecuteScalar.");
            // A bare throw rethrows the original exception with its stack trace, so callers see
            // the real failure after it has been logged.
            throw;
        }
        return result;
    }

    protected override object? ConvertParameterValue(EaDbCommand eaDbCommand, EaDbParameter eaParameter, DbParameter dbParam)
    {
        // Auto set datetime for column automatically (MS Access does not support this Feature)
        if ("SetDateTime".Equals(eaParameter.Value))
        {
            // The literal value SetDateTime stands for the current local time, formatted with the
            // current culture and wrapped in single quotes.
            return $"'{DateTime.Now}'";
        }

        if (dbParam.DbType == System.Data.DbType.DateTime)
        {
            // A DateTime parameter with an empty or null value skips this branch and is converted
            // by the base class.
            if (!string.IsNullOrEmpty(eaParameter.Value))
            {
                return $"'{eaParameter.Value.ToLocalDateString(eaParameter.Value)}'";
            }
        }

        return base.ConvertParameterValue(eaDbCommand, eaParameter, dbParam);
    }

    public override string EscapeReservedKeyWord(string columnName, string tableName = "")
    {
        // The table name is ignored, so for example Name becomes [Name] in every table.
        return "[" + columnName + "]";
    }

    public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
    {
        return $"[{condition.Column}]";
    }

    public void InitWriteTransaction(DbConnection dbconnection)
    {
        // The transaction wraps the connection passed in here, which can differ from the one the
        // factory was built for.
        Transaction = new EaDbTransaction(dbconnection);
    }

    protected sealed override void InitializeSqlStatementDictionary()
    {
        base.InitializeSqlStatementDictionary();

        // MSAccess uses a special statement to check the existence of a table
        // It does not support specifying a schema, nor throwing an error when the table does not exist
        // From https://stackoverflow.com/a/14397167
        SqlStatementDictionary[SqlStatements.CheckTablePresence] =
            $@"SELECT MSysObjects.Name
FROM MSysObjects
WHERE (((MSysObjects.Name)=?))";
        // The safe variant reuses the same text, because this query already returns no row instead
        // of failing for a missing table.
        SqlStatementDictionary[SqlStatements.CheckTablePresenceSafe] = SqlStatementDictionary[
            SqlStatements.CheckTablePresence];
    }
}
