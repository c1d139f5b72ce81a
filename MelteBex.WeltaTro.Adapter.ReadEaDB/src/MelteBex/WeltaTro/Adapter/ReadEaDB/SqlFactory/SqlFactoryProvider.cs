/*
 * Chooses the SQL dialect factory for a DbConnection, so that later queries use the matching
 * quoting, statements and table map. Detection runs in a fixed order. ODBC connections are matched
 * by driver name and OleDb connections by the Provider keyword of their connection string. Next
 * come concrete connection classes, then an Access provider name inside the connection string,
 * then SQLite, either direct or wrapped in DbConnectionProxy. Each factory is built from the
 * caller's providerName and the connection string, not from the connection object, and anything
 * unmatched ends in UnsupportedDatabaseException.
 */
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using MelteBex.DataModels.EaDb;
using MySqlConnector;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using Oracle.ManagedDataAccess.Client;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

public class SqlFactoryProvider
{
    private static readonly ILogger Logger = LogManager.CreateLogger<SqlFactoryProvider>();

    /// <summary>
    /// Returns at the first match, so a connection that fits several checks gets the factory of the
    /// earliest one in this method.
    /// </summary>
    public static ISqlFactory InitializeFactory(string providerName, DbConnection dbConnection)
    {
        if (dbConnection is OdbcConnection)
        {
            // The driver name is read from an open connection, so a closed one is opened first; if
            // the connection string cannot connect, Open throws and no factory is chosen.
            if (dbConnection.State == System.Data.ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            // Read the name of the underlying ODBC driver
            var driver = ((OdbcConnection)dbConnection).Driver;

            // The connection is closed here even when the caller passed it in open, so the caller
            // always gets it back closed.
            dbConnection.Close();

            Logger.LogInformation("Detected ODBC driver: " + driver);

            // Compare the driver name with known MySQL driver names
            if (driver.Equals("myodbc", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc5", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc63", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc8w", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc5w", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc53", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc51", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc5a", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("myodbc5s", StringComparison.OrdinalIgnoreCase))
            {
                // Driver names are compared as whole strings, ignoring case, so "MYODBC8W" matches
                // while "myodbc8a" is not in the list and falls through to the later checks.
                return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
            }

            // Compare the driver name with known ORACLE driver name
            if (driver.Equals("MSORcl32.dll", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("ODBC_OCI_DRIVER", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("ODBC_ORACLE_DRIVER", StringComparison.OrdinalIgnoreCase))
            {
                return new SqlOracleFactory(providerName, dbConnection.ConnectionString);
            }

            // Compare the driver name with known MsAccess driver names
            if (driver.Equals("Microsoft Access Driver (*.mdb)", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("Microsoft Access Driver (*.mdb, *.accdb)", StringComparison.OrdinalIgnoreCase) ||
                driver.Equals("Microsoft Access Driver (*.accdb)", StringComparison.OrdinalIgnoreCase))
            {
                return new SqlMsAccessFactory(providerName, dbConnection.ConnectionString);
            }

            // Any driver name outside the three lists ends here, with that name in the message.
            throw new UnsupportedDatabaseException("Unsupported ODBC Database Provider: " + driver + ".");
        }

        if (dbConnection is OleDbConnection)
        {
            var connectionStringBuilder = new DbConnectionStringBuilder()
            { ConnectionString = dbConnection.ConnectionString };
            // Connection string keywords are looked up without regard to case; provider stays null
            // when no Provider keyword is present.
            connectionStringBuilder.TryGetValue("Provider", out var provider);
            if (provider == null) throw new UnsupportedDatabaseException("Missing Provider Value in ConnectionString!");

            // The checks below use StartsWith, so versioned names such as "MSDAORA.1" or
            // "SQLOLEDB.1" still match their dialect.
            var oleDbProvider = provider.ToInvariantString();
            Logger.LogInformation("providerName: " + oleDbProvider);
            // MySQL
            if (oleDbProvider.StartsWith(("MySQLProv"), StringComparison.OrdinalIgnoreCase))
            {
                return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
            }

            // Oracle
            if (oleDbProvider.StartsWith("MSDAORA", StringComparison.OrdinalIgnoreCase) || oleDbProvider.StartsWith("ORAOLEDB", StringComparison.OrdinalIgnoreCase))
            {
                return new SqlOracleFactory(providerName, dbConnection.ConnectionString);
            }

            // MSAccess            
            if (oleDbProvider.StartsWith("MICROSOFT.JET.OLEDB.4.0", StringComparison.OrdinalIgnoreCase) ||
                oleDbProvider.StartsWith("ACE.OLEDB.12.0", StringComparison.OrdinalIgnoreCase))
            {
                return new SqlMsAccessFactory(providerName, dbConnection.ConnectionString);
            }

            // MSSQL
            if (oleDbProvider.StartsWith("SQLNCLI11", StringComparison.OrdinalIgnoreCase) || oleDbProvider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
            {
                return new SqlServerFactory(providerName, dbConnection.ConnectionString);
            }

            throw new UnsupportedDatabaseException("Unsupported OleDb Database Provider: " + dbConnection.ToInvariantString() + ".");
        }

        if (dbConnection is MySqlConnection)
        {
            Logger.LogInformation("providerName: MySql");
            return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
        }

        // Matching on the type name also catches connection classes that are not MySqlConnector's
        // type but carry MySqlConnection in their name.
        if (dbConnection.GetType().Name.Contains("MySqlConnection"))
        {
            Logger.LogInformation("providerName: MySql");
            return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
        }

        if (dbConnection is SqlConnection)
        {
            return new SqlServerFactory(providerName, dbConnection.ConnectionString);
        }

        // Only connections that are neither ODBC, OleDb, MySQL nor SQL Server reach this test, and
        // it runs before the Oracle and SQLite checks. The match is case-sensitive, so
        // "MICROSOFT.JET.OLEDB.4.0" in the connection string selects Access while a lower-case
        // spelling does not.
        if (dbConnection.ConnectionString.Contains("ACE.OLEDB.12.0") || dbConnection.ConnectionString.Contains("MICROSOFT.JET.OLEDB.4.0"))
        {
            return new SqlMsAccessFactory(providerName, dbConnection.ConnectionString);
        }

        if (dbConnection is OracleConnection)
        {
            Logger.LogInformation("providerName: Oracle");
            return new SqlOracleFactory(providerName, dbConnection.ConnectionString);
        }

        if (dbConnection is System.Data.SQLite.SQLiteConnection || ((dbConnection as DbConnectionProxy)?.DbConnection is System.Data.SQLite.SQLiteConnection))
        {
            // SQLite gets returned either directly, or in form of a "proxy" which wraps the connection.
            return new SqlSqliteFactory(providerName, dbConnection.ConnectionString);
        }

        // Reached by every connection type not matched above.
        throw new UnsupportedDatabaseException("Unsupported Database type: " + dbConnection.ToInvariantString() + ".");
    }
}
