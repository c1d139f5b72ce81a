/*
 * Builds and runs SQL against a repository database through one shared DbConnection, as the
 * provider-neutral base for SQL factories. Derived classes supply the quoting of reserved words
 * and conditions, and may override placeholders, parameter types and values. Select, Insert,
 * Update and Delete assemble an EaDbCommand that holds SQL text plus parameters, and
 * ExecuteNonQuery or ExecuteScalar later turn it into a DbCommand. Every execution first calls
 * VerifyDbConnection, then gets its command from NewReadingCommand or NewWritingCommand, which
 * attach the current Transaction and timeout. Guid-to-id lookups go through
 * ResolveDbIdsForOwnerGuid and are memoised in a concurrent cache that can be disabled or cleared.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
	/// <summary>
	/// Abstract because EscapeReservedKeyWord and EscapeEaDbCondition have no base implementation,
	/// so every SQL builder here depends on a derived class for identifier quoting.
	/// </summary>
	public abstract class SqlFactoryBase
	{
		/// <summary>
		/// Setting keys read through WeltaTroSettingsManager; the reading and writing keys are
		/// consumed by loadSettingsFromAppConfig.
		/// </summary>
		public const string WELTATRO_ADAPTER_READEADB_READING_TIMEOUT = "WeltaTro.Adapter.ReadEaDB.ReadingTimeout";
		public const string WELTATRO_ADAPTER_READEADB_WRITING_TIMEOUT = "WeltaTro.Adapter.ReadEaDB.WritingTimeout";
		public const string WELTATRO_ADAPTER_READEADB_READING_FILTER = "WeltaTro.Adapter.ReadEaDB.ReadingFilter";
		/// <summary>
		/// Only blocks new cache entries; lookups in TryGetCachedResolveValue still return whatever
		/// entries the cache already holds.
		/// </summary>
		private bool _cachingDisabled;
		/// <summary>
		/// Shared by all commands; not opened here, and VerifyDbConnection reopens it when Closed
		/// or Broken.
		/// </summary>
		protected DbConnection _dbConnection;
		private string _connectionString;
		private string _providerName;
		private string _username;
		private string _password;
		/// <summary>
		/// Not assigned in this class, yet ProvideSqlStatement dereferences it whenever filters are
		/// customizable, so a derived class must set it before that call.
		/// </summary>
		protected EaDbFilter EaDbFilter;
		private int _readingTimeout;
		private int _writingTimeout;

		/// <summary>
		/// ResolveOwnerSqlStatements is a field initializer, so it already exists when the
		/// constructor body fills it.
		/// </summary>
		internal SqlFactoryBase(string connectionString, string providerName, string username = null, string password = null)
		{
			ConnectionString = connectionString;
			ProviderName = providerName;
			Username = username;
			Password = password;
			InitializeResolveOwnerStatements();
			// -1 is the sentinel that NewReadingCommand and NewWritingCommand treat as "keep the
			// provider's default CommandTimeout".
			_readingTimeout = -1;
			_writingTimeout = -1;
			// Runs after the -1 defaults so configured values override them; missing or empty
			// settings leave -1.
			loadSettingsFromAppConfig();
		}

		public DbConnection DbConnection
		{
			get => _dbConnection;
			set => _dbConnection = value;
		}

		public string ConnectionString
		{
			get => _connectionString;
			private set => _connectionString = value;
		}

		public string ProviderName
		{
			get => _providerName;
			private set => _providerName = value;
		}

		protected string Username
		{
			get => _username;
			set => _username = value;
		}

		protected string Password
		{
			get => _password;
			set => _password = value;
		}

		public int ReadingTimeout
		{
			get => _readingTimeout;
			set => _readingTimeout = value;
		}

		public int WritingTimeout
		{
			get => _writingTimeout;
			set => _writingTimeout = value;
		}

		protected internal DataTable ExecuteQuery(string sql)
		{
			return ExecuteQuery(sql, false);
		}

		/// <summary>
		/// The whole result set is materialised in memory via DataTable.Load; the reader is
		/// disposed before the table is returned.
		/// </summary>
		protected internal DataTable ExecuteQuery(string sql, bool keyInfo)
		{
			DataTable dataTable = new DataTable();

			// Invariant locale keeps the table's string comparisons and formatting independent of
			// the machine culture.
			dataTable.Locale = CultureInfo.InvariantCulture;

			VerifyDbConnection();

			using (var cmd = NewReadingCommand(sql))
			using (var rdr = cmd.ExecuteReader())
			{
				dataTable.Load(rdr);
			}

			return dataTable;
		}

		/// <summary>
		/// Runs with the writing timeout and the current transaction. A truncation reported by
		/// OleDb or Odbc is rethrown as ColumnOverflowException. Any other exception type
		/// propagates unlogged and unchanged.
		/// </summary>
		public virtual int ExecuteNonQuery(EaDbCommand eaDbCommand)
		{
			int recordsAffected = -1;
			try
			{
				VerifyDbConnection();

				using (var cmd = NewWritingCommand(eaDbCommand.Sql))
				{
					AddParameters(eaDbCommand, cmd);

					recordsAffected = cmd.ExecuteNonQuery();
				}
			}
			catch (OleDbException exceptionOleDb)
			{
				Logger.LogError(exceptionOleDb, "ExecuteNonQuery failed:");

				// SQLSTATE 22001 is the standard code for string data right truncation; the first
				// error record carrying it decides the message of the new exception.
				foreach (OleDbError oleDbError in exceptionOleDb.Errors)
				{
					if (oleDbError.SQLState == "22001")
					{
						throw new ColumnOverflowException(oleDbError.Message, exceptionOleDb);
					}
				}

				//not handled by loop
				if (exceptionOleDb.ErrorCode == -2147217833)
				{
					// Reached only when no error record carried 22001; the exception-level
					// ErrorCode is then compared against -2147217833.
					throw new ColumnOverflowException(exceptionOleDb.Message, exceptionOleDb);
				}

				// Everything not recognised as truncation is rethrown with its original stack
				// trace after being logged.
				throw;
			}
			catch (OdbcException exceptionOdbc)
			{
				Logger.LogError(exceptionOdbc, "ExecuteNonQuery failed:");

				foreach (OdbcError odbcError in exceptionOdbc.Errors)
				{
					if (odbcError.SQLState == "22001")
					{
						throw new ColumnOverflowException(odbcError.Message, exceptionOdbc);
					}
				}

				//not handled by loop
				if (exceptionOdbc.ErrorCode == -2147217833)
				{
					throw new ColumnOverflowException(exceptionOdbc.Message, exceptionOdbc);
				}

				throw;
			}

			// Written back only on success; on any exception the command's AffectedRows is left
			// untouched.
			eaDbCommand.AffectedRows = recordsAffected;

			return recordsAffected;
		}

		/// <summary>
		/// Parameters are added in the order of eaDbCommand.Parameters, which matters because the
		/// base placeholder "?" is positional: the n-th parameter binds to the n-th "?" in the SQL
		/// text.
		/// </summary>
		internal void AddParameters(EaDbCommand eaDbCommand, DbCommand target)
		{
			foreach (EaDbParameter eaParameter in eaDbCommand.Parameters)
			{
				target.Parameters.Add(CreateDbParameter(eaDbCommand, eaParameter, target));
			}
		}

		/// <summary>
		/// DbType is assigned before Value because ConvertParameterValue chooses its conversion by
		/// reading dbParam.DbType.
		/// </summary>
		protected virtual DbParameter CreateDbParameter(EaDbCommand eaDbCommand, EaDbParameter eaParameter, DbCommand target)
		{
			var parameter = target.CreateParameter();
			parameter.ParameterName = SqlParamNamePrefix + eaParameter.Name;
			parameter.DbType = ConvertParameterType(eaParameter.Type);
			parameter.Value = ConvertParameterValue(eaDbCommand, eaParameter, parameter);
			return parameter;
		}

		/// <summary>
		/// Checks run in a fixed order, and the first match wins: explicit DB null, the {NOW}
		/// token, binary, double, date. Otherwise the raw string value is passed through.
		/// </summary>
		protected virtual object ConvertParameterValue(EaDbCommand eaDbCommand, EaDbParameter eaParameter, DbParameter dbParam)
		{
			if (eaParameter.IsDbNull)
			{
				return DBNull.Value;
			}

			// The literal token {NOW} becomes the local clock time at the moment the parameter is
			// built, not at execution time.
			if (eaParameter.Value.Equals("{NOW}"))
			{
				return DateTime.Now;
			}

			// Binary values travel as base64 text; Convert.FromBase64String throws FormatException
			// on invalid input.
			if (dbParam.DbType == DbType.Binary)
			{
				return Convert.FromBase64String(eaParameter.Value);
			}

			if (dbParam.DbType == DbType.Double)
			{
				double dbl;
				// Invariant culture is tried first, so "1.5" yields 1.5 regardless of the machine
				// culture.
				if (double.TryParse(eaParameter.Value.ToInvariantString(), NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out dbl))
				{
					return dbl;
				}

				// Second attempt with the current culture, reached only when the invariant parse
				// fails.
				if (double.TryParse(eaParameter.Value.ToInvariantString(), NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out dbl))
				{
					return dbl;
				}

				Logger.LogWarning(eaDbCommand.DebugInfo);
				Logger.LogWarning("number parameter {s} {parameterName} is reset to 0", eaParameter.Value, dbParam.ParameterName);
			}

			// DbType.Date is checked even though the base ConvertParameterType never produces it;
			// an override of that method can.
			if (dbParam.DbType == DbType.DateTime || dbParam.DbType == DbType.Date)
			{
				DateTime date = eaParameter.Value.ToDate();
				// A parsed date must be later than DateTime.MinValue to be converted with
				// ToLocalTime; otherwise the original string is passed on unchanged.
				if (date > DateTime.MinValue)
				{
					return date.ToLocalTime();
				}
			}

			return eaParameter.Value;
		}

		/// <summary>
		/// Uses the reading timeout; logs any exception and rethrows it unchanged.
		/// </summary>
		protected object ExecuteScalar(string sql)
		{
			object retVal;

			try
			{
				VerifyDbConnection();
				using (var cmd = NewReadingCommand(sql))
				{
					retVal = cmd.ExecuteScalar();
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex, "ExecuteScalar failed:");
				throw;
			}

			return retVal;
		}

		/// <summary>
		/// Although it takes a parameterised command, it uses NewReadingCommand, so the reading
		/// timeout applies rather than the writing one.
		/// </summary>
		public virtual object ExecuteScalar(EaDbCommand eaDbCommand)
		{
			object recordsAffected;

			try
			{
				VerifyDbConnection();

				using (var cmd = NewReadingCommand(eaDbCommand.Sql))
				{
					AddParameters(eaDbCommand, cmd);

					recordsAffected = cmd.ExecuteScalar();
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex, "ExecuteScalar failed:");
				throw;
			}

			return recordsAffected;
		}

		/// <summary>
		/// Opens the connection synchronously when it is Closed or Broken, then blocks the calling
		/// thread until State reports Open.
		/// </summary>
		protected virtual void VerifyDbConnection()
		{
			if (DbConnection.State == ConnectionState.Broken
				|| DbConnection.State == ConnectionState.Closed)
			{
				Logger.LogWarning("trying to open broken db connection");
				DbConnection.Open();
			}

			// Polls every 10 ms with no upper bound, so a connection that never reaches Open keeps
			// the caller here.
			while (DbConnection.State != ConnectionState.Open
				|| DbConnection.State == ConnectionState.Connecting)
			{
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Async twin of VerifyDbConnection: OpenAsync instead of Open, Task.Delay instead of
		/// Thread.Sleep, same 10 ms polling.
		/// </summary>
		protected virtual async Task VerifyDbConnectionAsync()
		{
			if (DbConnection.State == ConnectionState.Broken
				|| DbConnection.State == ConnectionState.Closed)
			{
				Logger.LogWarning("trying to open broken db connection");
				await DbConnection.OpenAsync().ConfigureAwait(false);
			}

			while (DbConnection.State != ConnectionState.Open
				|| DbConnection.State == ConnectionState.Connecting)
			{
				await Task.Delay(10);
			}
		}

		/// <summary>
		/// Maps the repository's parameter types onto ADO.NET DbType; derived providers can
		/// override the mapping.
		/// </summary>
		protected virtual DbType ConvertParameterType(EaDbDataType paramType)
		{
			DbType type;

			switch (paramType)
			{
				case EaDbDataType.Binary:
					type = DbType.Binary;
					break;

				case EaDbDataType.Double:
					type = DbType.Double;
					break;

				case EaDbDataType.Integer:
					type = DbType.Int32;
					break;

				case EaDbDataType.Guid:
					type = DbType.Guid;
					break;

				case EaDbDataType.DateTime:
					type = DbType.DateTime;
					break;

				// Every other EaDbDataType, including any added later, is sent as DbType.String.
				default:
					type = DbType.String;
					break;
			}

			return type;
		}
 
		/// <summary>
		/// Fills ResolveOwnerSqlStatements, keyed by t_* table. Each statement returns the owner's
		/// ea_guid plus id columns for the row whose ea_guid equals {0}. Dictionary.Add throws on a
		/// second call, so it must run once per instance, which the constructor does.
		/// </summary>
		internal void InitializeResolveOwnerStatements()
		{
			// For attribute constraints, the owner is the object holding the attribute with the
			// given guid.
			ResolveOwnerSqlStatements.Add(EaTable.t_attributeconstraints,
				"select t_object.ea_guid,t_object.object_id " +
				"from t_object, t_attribute " +
				"where (t_attribute.ea_guid = {0}) " +
				"and (t_object.object_id = t_attribute.object_id);");

			ResolveOwnerSqlStatements.Add(EaTable.t_diagram,
				"select t_package.ea_guid " +
				", t_package.package_id " +
				", t_diagram.diagram_id " +
				"from t_package " +
				", t_diagram " +
				"where (t_diagram.ea_guid = {0}) " +
				"and (t_diagram.package_id = t_package.package_id);");

			ResolveOwnerSqlStatements.Add(EaTable.t_object,
				"select t_package.ea_guid " +
				", t_package.package_id " +
				", t_object.object_id " +
				"from t_package, t_object " +
				"where (t_object.ea_guid = {0}) " +
				"and (t_package.package_id = t_object.package_id);");

			ResolveOwnerSqlStatements.Add(EaTable.t_package,
				"select t_package.ea_guid ,t_package.package_id " +
				"from t_package " +
				"where (t_package.ea_guid = {0});");

			// Joins t_object twice, as the connector's start (s) and end (t) object, so the result
			// carries object_id and ea_guid for both ends.
			ResolveOwnerSqlStatements.Add(EaTable.t_connector,
				"select s.ea_guid " +
				",s.object_id " +
				",t.object_id, " +
				"t.ea_guid , c.connector_id, c.Connector_Guid " +
				"from t_connector as c, t_object as s, t_object as t " +
				"where (c.Connector_Guid = {0}) " +
				"and (c.Start_Object_ID = s.Object_ID) " +
				"and (c.End_Object_ID = t.Object_ID);");

			// Returns only ea_guid, so ResolveDbIdsForOwnerGuid finds no id column for glossary
			// entries.
			ResolveOwnerSqlStatements.Add(EaTable.t_glossary,
				"select t_glossary.ea_guid " +
				" from t_glossary where (t_glossary.ea_guid = {0});");

			ResolveOwnerSqlStatements.Add(EaTable.t_attribute,
				"select t_object.ea_guid,t_object.object_id " +
				"from t_object, t_attribute " +
				"where (t_attribute.ea_guid = {0}) " +
				"and (t_object.object_id = t_attribute.object_id);");

			ResolveOwnerSqlStatements.Add(EaTable.t_operation,
				"select t_object.ea_guid,t_object.object_id " +
				"from t_object, t_operation " +
				"where (t_operation.ea_guid = {0}) " +
				"and (t_object.object_id = t_operation.object_id);");
		}

		/// <summary>
		/// Streams rows instead of materialising them: readingFunc is invoked once per row while
		/// the reader is open, and must not keep the reader after returning.
		/// </summary>
		public void ExecuteQueryReadingFunc(string sqlQuery, Action<IDataReader> readingFunc)
		{
			VerifyDbConnection();

			using (var cmd = NewReadingCommand(sqlQuery))
			{
				try
				{
					using (IDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// Exceptions thrown by readingFunc that are not DbException leave the
							// loop unlogged; the using blocks still dispose the reader and
							// command.
							readingFunc(reader);
						}
					}
				}
				catch (DbException ex)
				{
					// Logs type, source and provider error code before rethrowing.
					Logger.LogError(ex, string.Format("Reading query failed. Type: {0}, Source: {1}, ErrorCode: {2}, Message: {3}",
						ex.GetType(), ex.Source, ex.ErrorCode, ex.Message));
					throw;
				}
			}
		}

		/// <summary>
		/// Only opening the connection and executing the reader are asynchronous.
		/// </summary>
		public async Task ExecuteQueryReadingFuncAsync(string sqlQuery, Action<IDataReader> readingFunc)
		{
			await VerifyDbConnectionAsync().ConfigureAwait(false);

			using (var cmd = NewReadingCommand(sqlQuery))
			{
				try
				{
					using (IDataReader reader = await cmd.ExecuteReaderAsync().ConfigureAwait(false))
					{
						// Rows are advanced with the synchronous Read, so each row fetch blocks.
						while (reader.Read())
						{
							readingFunc(reader);
						}
					}
				}
				catch (DbException ex)
				{
					Logger.LogError(ex, string.Format("Asynchronous reading query failed. Type: {0}, Source: {1}, ErrorCode: {2}, Message: {3}",
						ex.GetType(), ex.Source, ex.ErrorCode, ex.Message));
					throw;
				}
			}
		}

		/// <summary>
		/// Registers the statement templates that ProvideSqlStatement serves. Most use a "WHERE
		/// {0}" slot for a whole condition, some use {0} and {1} as value placeholders, and a few
		/// have no slot. It is virtual and not called in this class; because it uses
		/// Dictionary.Add, a second call throws.
		/// </summary>
		protected virtual void InitializeSqlStatementDictionary()
		{
			SqlStatementDictionary
				.Add(SqlStatements.t_attributeconstraints,
					"SELECT * FROM " + EscapeReservedKeyWord("t_attributeconstraints") + " WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_document, "SELECT * FROM t_document WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_image, "SELECT * FROM t_image WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_objectscenarios,
				"SELECT * FROM t_objectscenarios WHERE  {0};");
			SqlStatementDictionary.Add(SqlStatements.t_xref, "SELECT * FROM t_xref WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_xref_HasTableEntryWithGuid,
				"SELECT COUNT(*) FROM t_xref WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_connectorconstraint,
				"SELECT * FROM t_connectorconstraint WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_scenariotypes, "SELECT * FROM t_scenariotypes WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_lists, "SELECT * FROM t_lists WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_xrefsystem, "SELECT * FROM t_xrefsystem WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_trxtypes, "SELECT * FROM t_trxtypes WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_stereotypes_HasTableEntryWithGuid,
				"SELECT COUNT(*) FROM t_stereotypes WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_xref_FindTableEntriesWhichHaveReferenceTo,
				$"SELECT * FROM {EscapeReservedKeyWord("t_xref")} WHERE {EscapeReservedKeyWord("client")} = {{0}};");

			SqlStatementDictionary.Add(SqlStatements.t_attribute, "SELECT * FROM t_attribute WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_attributetag, "SELECT * FROM t_attributetag WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_connector, "SELECT * FROM t_connector WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_objectfiles, "SELECT * FROM t_objectfiles WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_operationparams,
				"SELECT * FROM t_operationparams WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_taggedvalue, "SELECT * FROM t_taggedvalue WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_connectortag,
				"SELECT * FROM t_connectortag WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_diagramlinks, "SELECT * FROM t_diagramlinks WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_diagramobjects,
				"SELECT * FROM t_diagramobjects WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.GetObjectIdByPackageGuid,
				"SELECT t_object.object_id, t_object.object_type, t_package.package_id " +
				"FROM t_object, t_package " +
				"WHERE t_object.package_id = t_package.package_id " +
				"AND t_package.ea_guid = {0} AND t_object.object_type = 'Package';");
			SqlStatementDictionary.Add(SqlStatements.GetConnectorIdByConnectorGuid,
				"SELECT t_connector.connector_id, t_connector.connector_guid, t_connector.object_id, t_connector.start_object_id, t_connector.end_object_id, t_package.ea_guid, t_package.package_id FROM t_connector, t_package WHERE t_connector.connector_guid = {0} AND t_connector.start_object_id IN (SELECT t_object.object_id FROM t_object WHERE t_object.package_id = t_package.package_id);");
			SqlStatementDictionary.Add(SqlStatements.t_statustypes, "SELECT * FROM t_statustypes WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_attribute_GetGuidById,
				"SELECT ea_guid FROM " + EscapeReservedKeyWord("t_attribute") + " WHERE ID = {0}");
			SqlStatementDictionary.Add(SqlStatements.t_object_GetGuidById,
				"SELECT ea_guid FROM t_object WHERE object_id = {0}");
			SqlStatementDictionary.Add(SqlStatements.t_connector_GetGuidById,
				"SELECT ea_guid FROM t_connector WHERE connector_id = {0}");
			SqlStatementDictionary.Add(SqlStatements.t_constsysmlobjects,
				"SELECT * FROM t_constsysmlobjects WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_constsysmlproperties,
				"SELECT * FROM t_constsysmlproperties WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_constsysmlrelations,
				"SELECT * FROM t_constsysmlrelations WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_operationpres, "SELECT * FROM t_operationpres WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_package, "SELECT * FROM t_package WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_stereotypes, "SELECT * FROM t_stereotypes WHERE {0};");

			// Differs from CheckTablePresence only by the trailing "limit 1".
			SqlStatementDictionary.Add(SqlStatements.CheckTablePresenceSafe,
				"SELECT count(*) as cnt FROM usys_check_table where {0} limit 1;");
			SqlStatementDictionary.Add(SqlStatements.t_connectorsysml,
				"SELECT * FROM t_connectorsysml WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_objectsysml, "SELECT * FROM t_objectsysml WHERE {0};");

			// Has no {0} slot, so it always reads every glossary row.
			SqlStatementDictionary.Add(SqlStatements.t_glossary, "SELECT * FROM t_glossary;");

			SqlStatementDictionary.Add(SqlStatements.ObjectRequiresTableReader,
				"SELECT ObjectRequiresTableReader FROM usys_objectadapterrequirements WHERE ObjectName=\"t_attributeconstraints\";");
			SqlStatementDictionary
				.Add(SqlStatements.t_attributeconstraints_ResolveOwners,
					"select t_object.ea_guid,t_object.object_id " +
					"from t_object, " + EscapeReservedKeyWord("t_attribute") +
					" where (t_attribute.ea_guid = {0}) " +
					"and (t_object.object_id = t_attribute.object_id);");

			SqlStatementDictionary.Add(SqlStatements.t_script, "SELECT * FROM t_script WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_template, "SELECT * FROM t_template WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.CheckTablePresence,
				"SELECT count(*) as cnt FROM usys_check_table where {0};");

			// Here {0} and {1} are value positions for a guid and a diagram id, not a condition
			// slot.
			SqlStatementDictionary.Add(SqlStatements.t_diagramobjects_Where,
				"SELECT * FROM t_diagramobjects WHERE t_diagramobjects.ea_guid = {0} AND t_diagramobjects.diagram_id = {1};");
			SqlStatementDictionary.Add(
				SqlStatements.t_diagramobjects_FindTableEntriesWhichHaveReferenceTo,
				"SELECT * FROM t_diagramobjects WHERE t_diagramobjects.ea_guid = {0} or t_diagramobjects.instance_id = {1};");
			SqlStatementDictionary.Add(SqlStatements.t_diagram, "SELECT * FROM t_diagram WHERE {0};");

			// {0} appears twice, so a caller formatting it with one placeholder gets the same
			// placeholder for both guid and value.
			SqlStatementDictionary.Add(SqlStatements.t_taggedvalue_FindTableEntriesWhichHaveReferenceTo,
				"select ea_guid, element_id, element_id, guid, parent_id from t_taggedvalue where guid = {0} OR value = {0};");
			SqlStatementDictionary.Add(SqlStatements.t_operation, "SELECT * FROM t_operation WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_operationtag,
				"SELECT * FROM t_operationtag WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_genopt, "SELECT * FROM t_genopt WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_constrainttypes,
				"SELECT * FROM t_constrainttypes WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_requiretypes,
				"SELECT * FROM t_requiretypes WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_infosysml, "SELECT * FROM t_infosysml WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_elementsysml,
				"SELECT * FROM t_elementsysml WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_propsysml, "SELECT * FROM t_propsysml WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_object, "SELECT * FROM t_object WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_objectproperties,
				"SELECT * FROM t_objectproperties WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_objectconstraint,
				"SELECT * FROM t_objectconstraint WHERE {0};");

			SqlStatementDictionary.Add(SqlStatements.t_propertytypes, "SELECT * FROM t_propertytypes WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.t_objecttests, "SELECT * FROM t_objecttests WHERE {0};");
			SqlStatementDictionary.Add(SqlStatements.usys_system, "SELECT * FROM usys_system WHERE {0};");
		}

		/// <summary>
		/// Delegates through the virtual ExecuteNonQuery, so a derived override applies to commits
		/// too.
		/// </summary>
		public int Commit(EaDbCommand writeTask)
		{
			return ExecuteNonQuery(writeTask);
		}

		/// <summary>
		/// The base ignores column and returns the positional "?"; overrides may return named
		/// placeholders built from it.
		/// </summary>
		public virtual string GetParameterPlaceholder(string column)
		{
			return SQL_PARAM_PLACEHOLDER;
		}

		/// <summary>
		/// Builds "SELECT targetColumn FROM table WHERE c1=p1 AND c2=p2" and adds one parameter per
		/// condition, in the same order. Example: one condition on Object_ID with value "5" yields
		/// "SELECT ea_guid FROM t_object WHERE &lt;escaped Object_ID&gt;=?" plus a parameter named
		/// Object_ID with value "5".
		/// </summary>
		public virtual EaDbCommand Select(string tableName, string targetColumn, List<EaDbCondition> conditions)
		{
			var retVal = new EaDbCommand();
			var whereSql = new StringBuilder();

			// WHERE-Clause bilden
			foreach (EaDbCondition condition in conditions)
			{
				// The separator is added only before the second and later conditions, so
				// conditions are joined without a leading AND.
				if (whereSql.Length > 0)
				{
					whereSql.Append(" AND ");
				}
				whereSql.AppendFormat(SQL_WHERE_CLAUSE, EscapeEaDbCondition(condition, tableName),
					GetParameterPlaceholder(condition.Column));

				// Added in the same order as the placeholders, which positional "?" binding relies
				// on.
				retVal.AddParameter(condition.Column, condition.Columntype, condition.Value);
			}

			string statement = SQL_SELECT;
			statement = statement.Replace("#tableName#", tableName);
			// targetColumn is a single string, so the join with one element leaves it unchanged.
			statement = statement.Replace("#column#", string.Join(",", targetColumn));
			statement += whereSql.ToInvariantString();
			retVal.Sql = statement;

			return retVal;
		}

		/// <summary>
		/// Builds "INSERT INTO table (cols) VALUES (placeholders)" with one parameter per distinct
		/// column. It returns null when the list yields no column, so callers must check before
		/// executing.
		/// </summary>
		public virtual EaDbCommand Insert(ColumnMapList lst, string tableName)
		{
			var availableColumns = new List<string>();
			var indicesOfAvailableColumns = new List<string>();
			var eaDbCommand = new EaDbCommand();

			foreach (ColumnMapItem columnMapItem in lst)
			{
				ColumnNameResolver columnNameResolver = new ColumnNameResolver(columnMapItem.ColumnName);
				string columnname = EscapeReservedKeyWord(columnNameResolver.Name, tableName);
				// Duplicates are detected on the escaped name; only the first ColumnMapItem for a
				// column contributes a column and a parameter.
				if (availableColumns.Contains(columnname))
				{
					continue;
				}

				availableColumns.Add(columnname);
				// Placeholders are collected in step with availableColumns, keeping the column
				// list and value list aligned position by position.
				indicesOfAvailableColumns.Add(GetParameterPlaceholder(columnNameResolver.Name));

				// An empty or null value becomes DB NULL only if the item opts in with
				// UseDbNullIfEmpty; otherwise it is sent as the given string.
				bool isNullVal = columnMapItem.UseDbNullIfEmpty
				                 && string.IsNullOrEmpty(columnMapItem.Value);

				eaDbCommand.AddParameter(columnNameResolver.Name, columnMapItem.ColumnType, columnMapItem.Value,
					isNullVal);
			}

			// Returning null avoids emitting "INSERT INTO t () VALUES ()".
			if (availableColumns.Count == 0)
			{
				return null;
			}

			string statement = SQL_INSERT;
			statement = statement.Replace("#tableName#", tableName);
			// Only when the insert targets t_scenariotypes (compared by the enum's invariant
			// string) and the list lacks scenariotype_guid, that column is added with a newly
			// generated braced GUID literal.
			if (tableName == ((EaTable.t_scenariotypes).ToInvariantString()))
			{
				if (!lst.ContainsMapItem("scenariotype_guid"))
				{
					// "#column#" is kept in front of the added text, so the general replacement
					// below still inserts the mapped columns first. Example: mapped columns Name
					// and Notes give "(Name, Notes, scenariotype_guid)" and "(?, ?, '{new
					// guid}')".
					statement = statement.Replace("#column#",
						"#column#, " + EscapeReservedKeyWord("scenariotype_guid"));
					statement = statement
						.Replace("#value#",
							"#value#, '{" + Guid.NewGuid() + "}'");
				}
			}

			// Final token replacement; both lists were built in the same loop, so their orders
			// match.
			statement = statement.Replace("#column#", string.Join(", ", availableColumns));
			statement = statement.Replace("#value#",
				String.Join(", ", indicesOfAvailableColumns));
			eaDbCommand.Sql = statement;

			return eaDbCommand;
		}

		/// <summary>
		/// Builds "UPDATE table SET col=p, ... WHERE conditions". The SET parameters are added
		/// first and the WHERE parameters after them in CreateWhereClause, matching the order of
		/// placeholders in the text.
		/// </summary>
		public virtual EaDbCommand Update(ColumnMapList lst, string tableName, List<EaDbCondition> conditions)
		{
			var availableColumns = new List<string>();
			var eaDbCommand = new EaDbCommand();
			eaDbCommand.Conditions = conditions;

			foreach (ColumnMapItem columnMapItem in lst)
			{
				ColumnNameResolver columnNameResolver = new ColumnNameResolver(columnMapItem.ColumnName);

				// Duplicate detection uses the unescaped name through the command's own parameter
				// list, unlike Insert, which compares escaped names.
				if (eaDbCommand.ParameterExists(columnNameResolver.Name))
				{
					continue;
				}

				string columnname = EscapeReservedKeyWord(columnNameResolver.Name, tableName);

				// Here the placeholder is requested with the escaped column name, while Insert
				// passes the unescaped one; this only matters to overrides of
				// GetParameterPlaceholder.
				availableColumns.Add(string.Format("{0}={1}", columnname,
					GetParameterPlaceholder(columnname)));

				bool isNullVal = columnMapItem.UseDbNullIfEmpty
				                 && string.IsNullOrEmpty(columnMapItem.Value);

				eaDbCommand.AddParameter(columnNameResolver.Name, columnMapItem.ColumnType, columnMapItem.Value,
					isNullVal);
			}

			// Must run after the SET loop, because it appends the condition parameters behind the
			// SET parameters.
			string whereClauseSql = CreateWhereClause(tableName, conditions, eaDbCommand);

			string statement = SQL_UPDATE;
			statement = statement.Replace("#tableName#", tableName);
			statement = statement.Replace("#column_value#", string.Join(", ", availableColumns));
			statement += whereClauseSql;
			eaDbCommand.Sql = statement;

			return eaDbCommand;
		}

		/// <summary>
		/// The statement is "DELETE FROM table WHERE" followed by the conditions, each bound
		/// through a parameter or tested for NULL.
		/// </summary>
		public virtual EaDbCommand Delete(string tableName, List<EaDbCondition> conditions)
		{
			var eaDbCommand = new EaDbCommand {Conditions = conditions};

			string whereClauseSql = CreateWhereClause(tableName, conditions, eaDbCommand);

			string statement = SQL_DELETE;
			statement = statement.Replace("#tableName#", tableName);
			statement += whereClauseSql;
			eaDbCommand.Sql = statement;

			return eaDbCommand;
		}

		/// <summary>
		/// Joins conditions with AND and adds each needed parameter to eaDbCommand in text order.
		/// The NULL handling of a condition is consulted only when its value is null or empty.
		/// </summary>
		private string CreateWhereClause(string tableName, IEnumerable<EaDbCondition> conditions,
			EaDbCommand eaDbCommand)
		{
			// WHERE-Clause bilden
			var whereSql = new StringBuilder();

			foreach (EaDbCondition condition in conditions)
			{
				if (whereSql.Length > 0)
				{
					whereSql.Append(" AND ");
				}

				// A non-empty value always produces a plain "col=?" comparison, whatever its
				// NullHandling says.
				if (string.IsNullOrEmpty(condition.Value))
				{
					if (condition.NullHandling == EaDbCondition.NullCondition.DbNullOrEmpty)
					{
						eaDbCommand.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
						// The format uses {0} twice but {1} once, so "(col is null OR col=?)"
						// needs exactly one parameter, which was added just above.
						whereSql.AppendFormat(SQL_WHERE_CLAUSE_NULL_OR_EMPTY,
							EscapeEaDbCondition(condition, tableName),
							GetParameterPlaceholder(condition.Column));
					}
					else if (condition.NullHandling == EaDbCondition.NullCondition.DbNull)
					{
						// A pure IS NULL test has no placeholder, so no parameter is added; adding
						// one would shift every later positional binding.
						whereSql.AppendFormat(SQL_WHERE_CLAUSE_NULL, EscapeEaDbCondition(condition, tableName));
					}
					else
					{
						// Any other NullHandling with an empty value compares the column to the
						// empty or null value as a normal parameter.
						whereSql.AppendFormat(SQL_WHERE_CLAUSE, EscapeEaDbCondition(condition, tableName),
							GetParameterPlaceholder(condition.Column));
						eaDbCommand.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
					}
				}
				else
				{
					whereSql.AppendFormat(SQL_WHERE_CLAUSE, EscapeEaDbCondition(condition, tableName),
						GetParameterPlaceholder(condition.Column));
					eaDbCommand.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
				}
			}

			return whereSql.ToInvariantString();
		}

		/// <summary>
		/// Reads both timeouts from settings; an absent or empty setting leaves the constructor's
		/// -1 in place.
		/// </summary>
		private void loadSettingsFromAppConfig()
		{
			string readingTimeout = WeltaTroSettingsManager.GetSetting(WELTATRO_ADAPTER_READEADB_READING_TIMEOUT);
			if (!string.IsNullOrEmpty(readingTimeout))
			{
				int intReadingTimeout;
				// The TryParse result is ignored: a non-numeric setting leaves the out value at 0,
				// and that 0 is stored as the timeout.
				int.TryParse(readingTimeout, out intReadingTimeout);
				ReadingTimeout = intReadingTimeout;
			}

			string writingTimeout = WeltaTroSettingsManager.GetSetting(WELTATRO_ADAPTER_READEADB_WRITING_TIMEOUT);
			if (!string.IsNullOrEmpty(writingTimeout))
			{
				int intWritingTimeout;
				int.TryParse(writingTimeout, out intWritingTimeout);
				WritingTimeout = intWritingTimeout;
			}
		}

		/// <summary>
		/// Creates a text command on the shared connection. Both the transaction and the reading
		/// timeout are optional.
		/// </summary>
		protected DbCommand NewReadingCommand(string sql)
		{
			var retVal = _dbConnection.CreateCommand();
			retVal.CommandText = sql;
			retVal.CommandType = CommandType.Text;

			// A transaction is attached only when it exists and its Type differs from the enum's
			// default value; otherwise the command runs without one.
			if (Transaction != null)
			{
				if (Transaction.Type != default(EaDbTransaction.TransactionType))
				{
					retVal.Transaction = Transaction.DbTransaction;
				}
			}

			// Values from 0 upward are applied; in ADO.NET a CommandTimeout of 0 means no time
			// limit.
			if (ReadingTimeout > -1)
			{
				retVal.CommandTimeout = ReadingTimeout;
			}

			return retVal;
		}

		protected DbCommand NewWritingCommand(string sql)
		{
			var retVal = _dbConnection.CreateCommand();
			retVal.CommandText = sql;
			retVal.CommandType = CommandType.Text;

			if (Transaction != null)
			{
				if (Transaction.Type != default(EaDbTransaction.TransactionType))
				{
					retVal.Transaction = Transaction.DbTransaction;
				}
			}

			if (WritingTimeout > -1)
			{
				retVal.CommandTimeout = WritingTimeout;
			}

			return retVal;
		}

		/// <summary>
		/// Reads the description of the t_xref row for a client, optionally narrowed by xmltype.
		/// Values are embedded as literals, not as parameters.
		/// </summary>
		public ResolveValue ReadXrefDescription(string clientGuid, string name)
		{
			VerifyDbConnection();

			string sqlQuery;
			if (!string.IsNullOrEmpty(name))
			{
				// Each single quote in the values is doubled so the value stays inside its SQL
				// string literal. A null clientGuid formats as an empty string, giving client=''.
				sqlQuery = string.Format("SELECT description FROM {0} WHERE client='{1}' AND {2}='{3}'",
					EscapeReservedKeyWord("t_xref"), clientGuid?.Replace("'", "''"),
					EscapeReservedKeyWord("xmltype"), name.Replace("'", "''"));
			}
			else
			{
				sqlQuery = string.Format("SELECT description FROM {0} WHERE client='{1}'",
					EscapeReservedKeyWord("t_xref"), clientGuid?.Replace("'", "''"));
			}

			// With several matching rows, ExecuteScalar yields the first column of the first row.
			var description = ExecuteScalar(sqlQuery);
			if (description != null && description != DBNull.Value)
			{
				return new ResolveValue(description.ToInvariantString(), null);
			}

			return ResolveValue.Empty;
		}

		/// <summary>
		/// Returns database ids for the owner of the row with the given ea_guid: the cache first,
		/// then virtual objects, then a query. A null result is returned only when
		/// nullRetValExpected is true; otherwise DatabaseIdNotResolvedException is thrown.
		/// </summary>
		public ResolveValue ResolveDbIdsForOwnerGuid(string guid, EaTable table, bool nullRetValExpected)
		{
			// Callers name tables by their marker members (Object, Package...); the statements are keyed by the t_* tables.
			table = table switch
			{
				EaTable.Object => EaTable.t_object, EaTable.Package => EaTable.t_package, EaTable.Diagram => EaTable.t_diagram,
				EaTable.Connector => EaTable.t_connector, EaTable.Attribute => EaTable.t_attribute, EaTable.Operation => EaTable.t_operation,
				_ => table
			};
			ResolveValue retVal;
			// Null results are cached too, so a guid once found missing is not queried again until
			// ClearCaches runs.
			if (TryGetCachedResolveValue(guid, table, out retVal))
			{
				if ((retVal == null) && (!nullRetValExpected))
				{
					throw new DatabaseIdNotResolvedException(table, (Identifier) guid);
				}
				return retVal;
			}

			// Guids listed in VirtualObjects resolve to ("0","0") without touching the database,
			// and this result is not cached.
			if (VirtualObjects.Keys.Contains(guid))
			{
				return new ResolveValue("0", "0");
			}

			retVal = null;

			VerifyDbConnection();

			string strSQL;
			// The statement's {0} receives a placeholder, not the guid, so the guid is bound as a
			// parameter. A table without a registered statement throws KeyNotFoundException here.
			strSQL = string.Format(ResolveOwnerSqlStatements[table], GetParameterPlaceholder("ea_guid"));
			DataTable tbl = new DataTable();
			tbl.Locale = CultureInfo.InvariantCulture;

			using (var cmd = NewReadingCommand(strSQL))
			{
				var parameter = cmd.CreateParameter();
				parameter.ParameterName = SqlParamNamePrefix + "ea_guid";
				parameter.DbType = DbType.String;
				// A null guid is bound as DB NULL.
				parameter.Value = (object) guid ?? DBNull.Value;
				cmd.Parameters.Add(parameter);

				using (var rdr = cmd.ExecuteReader())
				{
					tbl.Load(rdr);
				}
			}

			// Chooses the most specific id the statement returned: object_id, then diagram_id,
			// then package_id. Example: t_diagram returns package_id and diagram_id, so diagram_id
			// is used; t_package returns only package_id. Glossary returns none, so idColumn stays
			// null.
			string idColumn = tbl.Columns.Contains("object_id") ? "object_id"
				: tbl.Columns.Contains("diagram_id") ? "diagram_id"
				: tbl.Columns.Contains("package_id") ? "package_id" : null;

			// With several matching rows, each qualifying row overwrites retVal, so the last one
			// wins.
			foreach (DataRow row in tbl.Rows)
			{
				object idValue = idColumn != null ? row[idColumn] : DBNull.Value;
				if (idValue != DBNull.Value || row["ea_guid"] != DBNull.Value)
				{
					retVal = new ResolveValue(idValue.ToInvariantString(), row["ea_guid"].ToInvariantString());
				}
			}

			// Caches before the null check, which is what makes misses cacheable.
			CacheResolveValue(retVal, guid, table);

			if (retVal != null)
			{
				return retVal;
			}

			if (nullRetValExpected)
			{
				return null;
			}

			throw new DatabaseIdNotResolvedException(table, (Identifier) guid);
		}

		/// <summary>
		/// Converts an EaTable to its name for cache keys, built once and shared by all instances.
		/// </summary>
		private static Func<EaTable, string> GetEaTable = EnumMethodBuilder.GetFastToString<EaTable>();

		/// <summary>
		/// The key concatenates guid and table name, so one guid can be cached separately per
		/// table. TryAdd keeps the first value stored for a key.
		/// </summary>
		protected void CacheResolveValue(ResolveValue value, string guid, EaTable table)
		{
			if (!_cachingDisabled)
			{
				resolveValues.TryAdd(guid + GetEaTable(table), value);
			}
		}

		/// <summary>
		/// Lookups ignore _cachingDisabled, so disabling caches does not hide entries already
		/// stored.
		/// </summary>
		protected bool TryGetCachedResolveValue(string guid, EaTable table, out ResolveValue resolvedValue)
		{
			return resolveValues.TryGetValue(guid + GetEaTable(table), out resolvedValue);
		}

		/// <summary>
		/// Empties the resolve cache; needed after DisableCaches to stop earlier entries from being
		/// served.
		/// </summary>
		public void ClearCaches()
		{
			resolveValues.Clear();
		}

		/// <summary>
		/// Only re-enables storing; it does not refill entries skipped while caching was disabled.
		/// </summary>
		public void EnableCaches()
		{
			this._cachingDisabled = false;
		}

		/// <summary>
		/// Stops new entries from being stored.
		/// </summary>
		public void DisableCaches()
		{
			this._cachingDisabled = true;
		}

		private EaDbTransaction _transaction;

		/// <summary>
		/// Read by NewReadingCommand and NewWritingCommand for every command created after it is
		/// set.
		/// </summary>
		public EaDbTransaction Transaction
		{
			get => _transaction;
			set => _transaction = value;
		}

		/// <summary>
		/// Filled once by InitializeResolveOwnerStatements; each value has a single {0} slot for
		/// the guid placeholder.
		/// </summary>
		protected readonly Dictionary<EaTable, string> ResolveOwnerSqlStatements = new Dictionary<EaTable, string>();

		/// <summary>
		/// Filled by InitializeSqlStatementDictionary and read by ProvideSqlStatement.
		/// </summary>
		protected Dictionary<SqlStatements, string> SqlStatementDictionary = new Dictionary<SqlStatements, string>();

		protected DbMapDictionary DbMapDictionary = new DbMapDictionary();

		//-------- meta queries
		public virtual string ProvideSqlStatement(SqlStatements statement, bool customizeableFilters = true)
		{
			// With filters off, the stored template is returned raw. Otherwise a "WHERE {0}" slot
			// becomes "WHERE 1=1" before EaDbFilter.AppendFilter runs. Example: "SELECT * FROM
			// t_xref WHERE {0};" becomes "SELECT * FROM t_xref WHERE 1=1;", while "... WHERE
			// client = {0};" keeps its {0}. An unregistered statement throws KeyNotFoundException.
			if (!customizeableFilters)
			{
				return SqlStatementDictionary[statement];
			}
			// The table reads keep their condition in a "WHERE {0}" slot; reading all rows fills it
			// with 1=1. Other {0} slots (guid lookups) are left to their callers.
			return this.EaDbFilter.AppendFilter(statement, WhereSlot.Replace(SqlStatementDictionary[statement], "WHERE 1=1"));
		}

		/// <summary>
		/// Matches WHERE directly followed by whitespace and {0}, case-insensitively; \s+ also
		/// accepts the double space in the t_objectscenarios template.
		/// </summary>
		private static readonly System.Text.RegularExpressions.Regex WhereSlot = new System.Text.RegularExpressions.Regex(@"\bWHERE\s+\{0\}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

		/// <summary>
		/// Returns the column name quoted as needed for the provider, optionally depending on the
		/// table.
		/// </summary>
		public abstract string EscapeReservedKeyWord(string columnName, string tableName = "");

		#region SQL

		/// <summary>
		/// Templates whose #tokens# are filled with string.Replace; UPDATE, DELETE and SELECT end
		/// in "WHERE " so that a where clause can be appended directly.
		/// </summary>
		protected const string SQL_INSERT = "INSERT INTO #tableName# (#column#) VALUES (#value#)";
		protected const string SQL_UPDATE = "UPDATE #tableName# SET #column_value# WHERE ";
		protected const string SQL_DELETE = "DELETE FROM #tableName# WHERE ";
		protected const string SQL_SELECT = "SELECT #column# FROM #tableName# WHERE ";

		/// <summary>
		/// Format strings for one condition: {0} is the escaped column and {1} its placeholder.
		/// </summary>
		protected const string SQL_WHERE_CLAUSE = "{0}={1}";
		protected const string SQL_WHERE_CLAUSE_NULL_OR_EMPTY = "({0} is null OR {0}={1})";
		protected const string SQL_WHERE_CLAUSE_NULL = "({0} is null)";

		/// <summary>
		/// Default positional placeholder returned by GetParameterPlaceholder.
		/// </summary>
		protected const string SQL_PARAM_PLACEHOLDER = "?";
		protected string EscapePrefix, EscapePostfix;
		/// <summary>
		/// Prepended to each parameter name when building DbParameters; with the positional "?",
		/// binding follows the order of parameters rather than their names.
		/// </summary>
		protected string SqlParamNamePrefix = "@";

		#endregion

		/// <summary>
		/// Base defaults: no autoincrement readback, ReadAutoincrement returns null, GetMaxValue
		/// returns -1; providers that support these override them.
		/// </summary>
		public virtual bool SupportsAutoincrementReadback => false;

		public virtual string ReadAutoincrement()
		{
			return null;
		}

		public virtual int GetMaxValue(string tableName, string columnName)
		{
			return -1;
		}

		/// <summary>
		/// One static logger shared by all factory instances and derived classes.
		/// </summary>
		protected static readonly ILogger Logger = LogManager.CreateLogger<SqlFactoryBase>();
		/// <summary>
		/// Concurrent so that lookups and inserts from several threads do not corrupt the cache;
		/// the key is guid plus table name.
		/// </summary>
		private readonly ConcurrentDictionary<string, ResolveValue> resolveValues = new ConcurrentDictionary<string, ResolveValue>();

		/// <summary>
		/// Returns the SQL text for a condition's column on the given table; it fills {0} in the
		/// WHERE clause templates.
		/// </summary>
		public abstract string EscapeEaDbCondition(EaDbCondition condition, string tableName = "");
	}
}
