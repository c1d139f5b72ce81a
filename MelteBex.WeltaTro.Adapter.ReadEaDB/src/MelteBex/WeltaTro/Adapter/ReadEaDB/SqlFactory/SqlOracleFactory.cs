/*
 * Builds Oracle-style SQL text and parameter lists for select, insert, update and delete over the
 * EaDb tables, and runs a few direct queries such as MAX lookups and sequence NEXTVAL reads. The
 * constructor sets double-quote escaping, loads the Oracle column map and filter, and fills the
 * sequence name table, so all of these are ready before any statement is built. Column names pass
 * through EscapeReservedKeyWord or EscapeEaDbCondition, and placeholders come from
 * GetParameterSymbol. Each generated EaDbCommand adds its parameters in the same order as its
 * placeholders. Before execution, ConvertToDb rewrites an XREF timestamp parameter into a
 * formatted string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
	public class SqlOracleFactory : SqlFactoryBase, ISqlFactory
	{
		private const string ParameterPrefix = ":";

		/// <summary>
		/// The {0} slot takes the database sequence name, so "t_object_seq" yields "select
		/// t_object_seq.NEXTVAL from DUAL".
		/// </summary>
		private const string NextValueStatement = "select {0}.NEXTVAL from DUAL";

		/// <summary>
		/// Maps a caller-facing unique name to the sequence name on the database; it is filled once
		/// in the constructor, and Dictionary.Add throws if a key is added twice.
		/// </summary>
		private readonly Dictionary<string, string> sequenceNames = new Dictionary<string, string>();

		public SqlOracleFactory(string providerName, string connectionString, string username = null, string password = null)
			: base(connectionString, providerName, username, password)
		{
			// Runs before EscapePrefix is set; the statements it builds get their quoting from the
			// literal quotes in EscapeReservedKeyWord, not from EscapePrefix.
			InitializeSqlStatementDictionary();
			EscapePrefix = "\"";
			EscapePostfix = "\"";
			DbMapDictionary.InitOracle();
			// The check is a case-sensitive substring match on ";User Id="; any other connection
			// string keeps the base class prefix.
			if (connectionString.Contains(";User Id="))
			{
				SqlParamNamePrefix = "";
			}
			// Must follow InitOracle and the escape assignments, because the filter is created
			// from the map and quote characters as they stand at this point.
			base.EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
			InitializeSequenceNames();
		}

		/// <summary>
		/// ArtifactID and Index are quoted in the caller's casing, TimeStamp becomes the unquoted
		/// t_timestamp, and every other name is upper-cased and quoted, e.g. "Object_ID" gives
		/// "\"OBJECT_ID\"". The tableName argument is not used.
		/// </summary>
		public override string EscapeReservedKeyWord(string columnName, string tableName = "")
		{
			if (columnName.Equals("ArtifactID", StringComparison.OrdinalIgnoreCase))
			{
				return "\"" + columnName + "\"";
			}
			if (columnName.Equals("TimeStamp", StringComparison.OrdinalIgnoreCase))
			{
				return "t_timestamp";
			}
			if (columnName.Equals("Index", StringComparison.OrdinalIgnoreCase))
			{
				return "\"" + columnName + "\"";
			}
			return "\"" + columnName.ToUpper() + "\"";
		}

		/// <summary>
		/// Renders only the column part of a condition; callers append the placeholder directly
		/// after it. Name keeps its casing, Stereotype maps to Stereotype_Value and TimeStamp to
		/// t_timestamp. When RequiresConvert is set, the result is wrapped as "ToChar(col) " with a
		/// trailing space.
		/// </summary>
		public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
		{
			string escapedColumn = "";
			if (condition.Column.Equals("Name", StringComparison.OrdinalIgnoreCase))
			{
				escapedColumn = "\"" + condition.Column + "\"";
			}
			else if (condition.Column.Equals("Stereotype", StringComparison.OrdinalIgnoreCase))
			{
				escapedColumn = "Stereotype_Value";
			}
			else if (condition.Column.Equals("TimeStamp", StringComparison.OrdinalIgnoreCase))
			{
				escapedColumn = "t_timestamp";
			}
			else
			{
				escapedColumn = "\"" + condition.Column.ToUpper() + "\"";
			}
			if (condition.RequiresConvert)
			{
				return "ToChar(" + escapedColumn + ") ";
			}
			return escapedColumn;
		}

		/// <summary>
		/// An empty table makes MAX return NULL, which is reported as 0. A DbException is logged
		/// and rethrown, so the initial -1 is never returned. The table name is upper-cased but not
		/// quoted.
		/// </summary>
		public int GetMaxValue(string tableName, string columnName)
		{
			int result = -1;
			try
			{
				string cmdText = $"select MAX({EscapeReservedKeyWord(columnName, tableName)}) from {tableName.ToUpper()}";
				VerifyDbConnection();
				using DbCommand dbCommand = NewReadingCommand(cmdText);
				object maxValue = dbCommand.ExecuteScalar();
				if (maxValue != null && maxValue != DBNull.Value)
				{
					result = Convert.ToInt32(maxValue);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			catch (DbException ex)
			{
				SqlFactoryBase.Logger.LogError(ex, "Unexpected error during execution of generated statement!");
				throw;
			}
		}

		/// <summary>
		/// Base entries are loaded first, and then the listed keys are overwritten with
		/// Oracle-specific text. CheckTablePresence counts the rows of user_tables.
		/// </summary>
		protected sealed override void InitializeSqlStatementDictionary()
		{
			base.InitializeSqlStatementDictionary();
			SqlStatementDictionary[SqlStatements.t_attributeconstraints] = "SELECT * FROM " + EscapeReservedKeyWord("t_attributeconstraints") + " WHERE \"ATTRIBUTE_GUID\":";
			SqlStatementDictionary[SqlStatements.UpdateTableReader_Notes] = $"SELECT {EscapeReservedKeyWord("Note")} FROM \"T_OBJECT\" WHERE {EscapeReservedKeyWord("Object_ID")}:";
			SqlStatementDictionary[SqlStatements.UpdateTableReader_ScanAnyTable] = $"SELECT * FROM {EscapeReservedKeyWord("t_connector")} WHERE {EscapeReservedKeyWord("Connector_ID")}:";
			SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = "SELECT \"EA_GUID\" FROM T_ATTRIBUTE WHERE " + EscapeReservedKeyWord("Attribute_ID") + ":";
			SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = "SELECT * FROM T_OBJECT WHERE \"EA_GUID\":";
			SqlStatementDictionary[SqlStatements.ObjectRequiresTableReader] = "SELECT C.CLASSTYPE, O.PACKAGE_ID FROM t_attribute AS A INNER JOIN t_object AS O ON O.OBJECT_ID = A.OBJECT_ID INNER JOIN T_CLASSIFIER AS C ON C.CLASSIFIER_GUID = A.CLASSIFIER WHERE A.ATTRIBUTE_ID = :idvalue";
			SqlStatementDictionary[SqlStatements.CheckTablePresence] = "SELECT COUNT(*) COUNT FROM user_tables";
		}

		/// <summary>
		/// Conditions are joined with AND, with each column followed directly by its numbered
		/// placeholder starting at 1. Two conditions give "col1 :1 AND col2 :2", and an empty list
		/// gives no WHERE clause.
		/// </summary>
		public override EaDbCommand Select(string tableName, string targetColumn, List<EaDbCondition> conditions)
		{
			int parameterIndex = 1;
			StringBuilder stringBuilder = new StringBuilder();
			EaDbCommand eaDbCommand = new EaDbCommand();
			foreach (EaDbCondition condition in conditions)
			{
				if (stringBuilder.Length > 0)
				{
					stringBuilder.Append(" AND ");
				}
				stringBuilder.AppendFormat("{0} {1}", EscapeEaDbCondition(condition, tableName), GetParameterSymbol(parameterIndex));
				// Each parameter is named after the condition column and added in loop order,
				// which keeps it aligned with its placeholder number.
				eaDbCommand.AddParameter(condition.Column, condition.Columntype, condition.Value);
				parameterIndex++;
			}
			string statement = "SELECT {0} FROM {1}".Replace("{1}", tableName).Replace("{0}", string.Join(",", targetColumn)) + (stringBuilder.Length > 0 ? " WHERE " : "");
			statement += stringBuilder.ToInvariantString();
			eaDbCommand.Sql = statement;
			return eaDbCommand;
		}

		/// <summary>
		/// Columns are de-duplicated after escaping, so only the first mapping of a column is used.
		/// The method returns null only when the list is empty.
		/// </summary>
		public override EaDbCommand Insert(ColumnMapList lst, string tableName)
		{
			int parameterIndex = 1;
			List<string> columnNames = new List<string>();
			List<string> parameterSymbols = new List<string>();
			EaDbCommand eaDbCommand = new EaDbCommand();
			foreach (ColumnMapItem item in lst)
			{
				ColumnNameResolver columnNameResolver = new ColumnNameResolver(item.ColumnName);
				string columnName = EscapeReservedKeyWord(columnNameResolver.Name, tableName);
				if (columnNames.Contains(columnName))
				{
					continue;
				}
				columnNames.Add(columnName);
				parameterSymbols.Add(GetParameterSymbol(parameterIndex));
				// A column becomes a database NULL only if UseDbNullIfEmpty is set and the value
				// is null or empty.
				bool isNullValue = item.UseDbNullIfEmpty && string.IsNullOrEmpty(item.Value);
				eaDbCommand.AddParameter(columnNameResolver.Name, item.ColumnType, item.Value, isNullValue);
				parameterIndex++;
			}
			if (columnNames.Count == 0)
			{
				return null;
			}
			string statement = "INSERT INTO {0} ( {1} ) VALUES ( {2} );".Replace("{0}", tableName);
			// The table name is compared with ordinal ==. The GUID column is spliced in ahead of
			// the later {1}/{2} replacement, so it ends up after the mapped columns, and its value
			// is a literal string rather than a parameter.
			if (tableName == EaTable.T_XREF.ToInvariantString() && !lst.ContainsMapItem("GUID"))
			{
				statement = statement.Replace("{1}", "{1}, " + EscapeReservedKeyWord("GUID"));
				statement = statement.Replace("{2}", "{2}, '" + Guid.NewGuid().ToString() + "'");
			}
			statement = statement.Replace("{1}", string.Join(", ", columnNames));
			statement = statement.Replace("{2}", string.Join(", ", parameterSymbols));
			eaDbCommand.Sql = statement;
			return eaDbCommand;
		}

		/// <summary>
		/// A column already added as a parameter is skipped. Placeholder numbering carries on into
		/// the WHERE clause, so two SET columns use :1 and :2 and the first condition uses :3.
		/// </summary>
		public override EaDbCommand Update(ColumnMapList lst, string tableName, List<EaDbCondition> conditions)
		{
			int parameterIndex = 1;
			EaDbCommand eaDbCommand = new EaDbCommand();
			eaDbCommand.Conditions = conditions;
			List<string> assignments = new List<string>();
			foreach (ColumnMapItem item in lst)
			{
				ColumnNameResolver columnNameResolver = new ColumnNameResolver(item.ColumnName);
				if (!eaDbCommand.ParameterExists(columnNameResolver.Name))
				{
					string assignment = $"{EscapeReservedKeyWord(columnNameResolver.Name, tableName)} = {GetParameterSymbol(parameterIndex)}";
					assignments.Add(assignment);
					bool isNullValue = item.UseDbNullIfEmpty && string.IsNullOrEmpty(item.Value);
					eaDbCommand.AddParameter(columnNameResolver.Name, item.ColumnType, item.Value, isNullValue);
					parameterIndex++;
				}
			}
			// Has to run after the SET loop because it continues from parameterIndex and appends
			// to the same command.
			string whereClause = GetWhereConditions(tableName, conditions, parameterIndex, eaDbCommand);
			string statement = "UPDATE {0} SET {1}"
				.Replace("{0}", tableName)
				.Replace("{1}", string.Join(", ", assignments));
			statement += whereClause.ToInvariantString();
			eaDbCommand.Sql = statement;
			return eaDbCommand;
		}

		public override EaDbCommand Delete(string tableName, List<EaDbCondition> conditions)
		{
			int startIndex = 1;
			EaDbCommand eaDbCommand = new EaDbCommand();
			eaDbCommand.Conditions = conditions;
			// With no SET clause, condition placeholders start at 1.
			string whereConditions = GetWhereConditions(tableName, conditions, startIndex, eaDbCommand);
			string statement = "DELETE FROM {0}".Replace("{0}", tableName);
			statement += whereConditions;
			eaDbCommand.Sql = statement;
			return eaDbCommand;
		}

		/// <summary>
		/// The connection string is checked on every call. If it mentions System.Data.OleDb,
		/// positional "?" marks are returned; otherwise numbered ":n" names are used.
		/// </summary>
		private string GetParameterSymbol(int parameterIndex)
		{
			if (!ConnectionString.Contains("System.Data.OleDb"))
			{
				return ":" + parameterIndex;
			}
			return "?";
		}

		/// <summary>
		/// A non-empty value gives "col :n". An empty value with DbNullOrEmpty gives "(col :n OR
		/// col IS NULL)", which repeats the column but adds one parameter. DbNull gives "col IS
		/// NULL" with no parameter and no advance of the offset. Any other empty value is still
		/// compared through a placeholder.
		/// </summary>
		private string GetWhereConditions(string tableName, IEnumerable<EaDbCondition> conditions, int offset, EaDbCommand command)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (EaDbCondition condition in conditions)
			{
				if (stringBuilder.Length > 0)
				{
					stringBuilder.Append(" AND ");
				}
				if (!string.IsNullOrEmpty(condition.Value))
				{
					stringBuilder.AppendFormat("{0} {1}", EscapeEaDbCondition(condition, tableName), GetParameterSymbol(offset));
					command.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
					offset++;
				}
				else if (condition.NullHandling == EaDbCondition.NullCondition.DbNullOrEmpty)
				{
					stringBuilder.AppendFormat("({0} {1} OR {0} IS NULL)", EscapeEaDbCondition(condition, tableName), GetParameterSymbol(offset));
					command.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
					offset++;
				}
				else if (condition.NullHandling == EaDbCondition.NullCondition.DbNull)
				{
					stringBuilder.AppendFormat("{0} IS NULL", EscapeEaDbCondition(condition, tableName));
				}
				else
				{
					stringBuilder.AppendFormat("{0} {1}", EscapeEaDbCondition(condition, tableName), GetParameterSymbol(offset));
					offset++;
					command.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
				}
			}
			return stringBuilder.Length > 0 ? " WHERE " + stringBuilder.ToInvariantString() : string.Empty;
		}

		/// <summary>
		/// The write transaction uses Serializable isolation on the given connection and replaces
		/// whatever Transaction held before.
		/// </summary>
		public void InitWriteTransaction(DbConnection dbconnection)
		{
			Transaction = new EaDbTransaction(EaDbTransaction.TransactionType.Write, dbconnection, IsolationLevel.Serializable);
		}

		/// <summary>
		/// Keys are what callers pass in, and values are the names on the database. Several entries
		/// drop the "Guid_" part, while others keep the key unchanged.
		/// </summary>
		private void InitializeSequenceNames()
		{
			sequenceNames.Add("Guid_Seq", "Guid_Seq");
			sequenceNames.Add("Guid_t_connector_seq", "t_connector_seq");
			sequenceNames.Add("Guid_t_diagram_links_Seq", "t_diagram_links_Seq");
			sequenceNames.Add("Guid_t_diagram_objects_seq", "t_diagram_objects_seq");
			sequenceNames.Add("Guid_t_diagram_seq", "t_diagram_seq");
			sequenceNames.Add("Guid_t_modules_seq", "t_modules_seq");
			sequenceNames.Add("Guid_t_recent_seq", "t_recent_seq");
			sequenceNames.Add("Guid_t_reusablerefs_seq", "Guid_t_reusablerefs_seq");
			sequenceNames.Add("Guid_t_stereotypes_seq", "Guid_t_stereotypes_seq");
			sequenceNames.Add("Guid_t_taggedvalue_seq", "t_taggedvalue_seq");
			sequenceNames.Add("Guid_t_testprocs_seq", "Guid_t_testprocs_seq");
			sequenceNames.Add("Guid_TestResult_seq", "Guid_TestResult_seq");
			sequenceNames.Add("Guid_t_xref_seq", "Guid_t_xref_seq");
			sequenceNames.Add("Guid_t_attribute_seq", "t_attribute_seq");
			sequenceNames.Add("Guid_t_object_seq", "t_object_seq");
			sequenceNames.Add("Guid_t_operation_seq", "t_operation_seq");
			sequenceNames.Add("Guid_t_package_seq", "t_package_seq");
			sequenceNames.Add("Guid_t_operationparams_seq", "t_operationparams_seq");
			sequenceNames.Add("Guid_t_objectproperties_seq", "t_objectproperties_seq");
		}

		/// <summary>
		/// An unknown name returns -1 without touching the database. Otherwise NEXTVAL is read and
		/// converted to int, e.g. "Guid_t_connector_seq" queries t_connector_seq.
		/// </summary>
		internal int GetSequenceValue(string uniqueName)
		{
			if (!sequenceNames.ContainsKey(uniqueName))
			{
				return -1;
			}
			string seqNameOnDb = sequenceNames[uniqueName];
			string cmdText = string.Format(NextValueStatement, seqNameOnDb);
			return Convert.ToInt32(ExecuteScalar(cmdText));
		}

		/// <summary>
		/// Both execute overrides pass the command through ConvertToDb before the base
		/// implementation runs it.
		/// </summary>
		public override int ExecuteNonQuery(EaDbCommand eaDbCommand)
		{
			return base.ExecuteNonQuery(ConvertToDb(eaDbCommand));
		}

		public override object ExecuteScalar(EaDbCommand eaDbCommand)
		{
			return base.ExecuteScalar(ConvertToDb(eaDbCommand));
		}

		/// <summary>
		/// Any SQL containing "t_xref" in any casing triggers the rewrite. A parameter named
		/// XREFTIMESTAMP has its value parsed with ToDate and stored as a "yyyy-MM-dd HH:mm:ss"
		/// string. The same command instance is changed in place and returned.
		/// </summary>
		private EaDbCommand ConvertToDb(EaDbCommand command)
		{
			if (command.Sql.ToLower().Contains(EaTable.T_XREF.ToString().ToLower()))
			{
				EaDbParameter eaDbParameter = command.Parameters.FirstOrDefault((EaDbParameter p) => p.Name.Equals("XREFTIMESTAMP", StringComparison.InvariantCultureIgnoreCase));
				if (eaDbParameter != null)
				{
					eaDbParameter.Type = EaDbDataType.String;
					eaDbParameter.Value = eaDbParameter.Value.ToDate().ToString("yyyy-MM-dd HH:mm:ss");
				}
			}
			return command;
		}
	}
}
