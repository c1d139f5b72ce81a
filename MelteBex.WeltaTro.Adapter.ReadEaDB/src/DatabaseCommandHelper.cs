/*
 * Runs a schema change on a named table, picking the SQL by the kind of factory passed in. For an
 * Access-backed factory it first reads the connection's schema for that table and skips the change
 * when a matching row is found. For a SQLite factory it runs its statement straight away. Any
 * other factory type is left untouched. A failing statement is only logged at debug level, so
 * callers never see an error from here.
 */
#pragma warning disable 1591
#nullable enable
#pragma warning disable IDE0005
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using global::MelteBex.WeltaTro.Adapter.ReadEaDB;
internal class DatabaseCommandHelper {
    private static ILogger _logger = LogManager.CreateLogger<DatabaseCommandHelper>();
    public static void ApplySchemaChange(ISqlFactory factory, string tableName) {
        if (factory as SqlMsAccessFactory is SqlMsAccessFactory accessFactory) {
#pragma warning disable IL3050 // Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling.
#pragma warning disable RS0030 // Do not use banned APIs
            // The restriction array puts the table name in the fifth slot. A row counts only if it
            // has more than 17 columns and column 17 equals the resource value, so shorter rows
            // never match.
            if (accessFactory.DbConnection.GetSchema(ResourceStrings.GetString(34051), new string?[5] { null, null, null, null, tableName }).Rows.Cast<DataRow>()
            .Any(row => row.ItemArray.Length > 17 && (string?)row.ItemArray.GetValue(17) == ResourceStrings.GetString(34171))) {
                return;
            }
#pragma warning restore IL3050 // Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling.
#pragma warning restore RS0030 // Do not use banned APIs
            try {
                accessFactory.ExecuteNonQuery(new EaDbCommand() { Sql = $"{ResourceStrings.GetString(34163)}{tableName}{ResourceStrings.GetString(34134)}" });
            } catch (Exception e) {
                _logger.LogDebug(e, ResourceStrings.GetString(34235), tableName);
            }
            return;
        }
        if (factory as SqlSqliteFactory is SqlSqliteFactory sqliteFactory) {
            try {
                sqliteFactory.ExecuteNonQuery(new EaDbCommand() { Sql = $"{ResourceStrings.GetString(34198)}{tableName}{ResourceStrings.GetString(34283)}" });
            } catch (Exception e) {
                _logger.LogDebug(e, ResourceStrings.GetString(34235), tableName);
            }
        }
    }
}
