/*
 * Gathers the SQL text, conditions and named parameters for one database command. Parameters are
 * stored by column name, and each remembers the position at which it was first added. Parameters
 * returns them in that order, so positional binding follows the order of first addition.
 * AddParameter overwrites an existing column in place. ForceAddParameter always creates a new
 * entry under a suffixed key. DebugInfo and DebugInfoShort turn the command, its parameters and
 * AffectedRows into text for logging.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class EaDbCommand
    {
        /// <summary>
        /// Keyed by column name, or by the suffixed key for forced additions; each value carries
        /// its insertion index.
        /// </summary>
        private readonly Dictionary<string, EaDbParameter> _parameters = new Dictionary<string, EaDbParameter>();

        public List<EaDbCondition> Conditions { get; set; } = new List<EaDbCondition>();

        public string Sql { get; set; }

        public IEnumerable<EaDbParameter> Parameters
        {
            get
            {
                // Index is the dictionary count at the moment of insertion, so the first parameter
                // gets 0, the next 1, and so on. Each read returns a new sorted list.
                return _parameters.OrderBy(entry => entry.Value.Index).Select(entry => entry.Value).ToList();
            }
        }

        public void AddParameter(string column, EaDbDataType type, string value)
        {
            AddParameter(column, type, value, false);
        }

        public void AddParameter(string column, EaDbDataType type, string value, bool useDbNullIfEmpty)
        {
            // A repeated column keeps its original index and its useDbNullIfEmpty flag, and only
            // value and type change. For example, adding A, then B, then A again leaves A at
            // position 0 with the newer value.
            if (_parameters.ContainsKey(column))
            {
                _parameters[column].Value = value;
                _parameters[column].Type = type;
                return;
            }
            _parameters.Add(column, new EaDbParameter(column, type, value, _parameters.Count, useDbNullIfEmpty));
        }

        public void ForceAddParameter(string column, EaDbDataType type, string value)
        {
            string key = column;
            // Appends resource string 1358 repeatedly until the key is unused. The parameter's
            // name is that suffixed key, and its index puts it after all existing entries.
            while (_parameters.ContainsKey(key))
            {
                key += ResourceStrings.GetString(1358);
            }
            _parameters.Add(key, new EaDbParameter(key, type, value, _parameters.Count, false));
        }

        public string GetParameterValue(string column)
        {
            // Throws KeyNotFoundException for an unknown column, so ParameterExists can be checked
            // first.
            return _parameters[column].Value;
        }

        public bool ParameterExists(string column)
        {
            return _parameters.ContainsKey(column);
        }

        public int AffectedRows { get; set; }

        public string DebugInfo
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat(ResourceStrings.GetString(1471), Sql);
                IEnumerable<EaDbParameter> parameters = Parameters;
                foreach (EaDbParameter parameter in parameters)
                {
                    // Null and empty values get different resource placeholders, so the log shows
                    // which case occurred.
                    string value = parameter.Value == null
                        ? ResourceStrings.GetString(1457)
                        : string.IsNullOrEmpty(parameter.Value) ? ResourceStrings.GetString(1465) : parameter.Value;
                    builder.AppendFormat(ResourceStrings.GetString(1450), parameter.Name, parameter.Type, parameter.IsDbNull, value);
                }
                builder.AppendFormat(ResourceStrings.GetString(1428), AffectedRows);
                return builder.ToInvariantString();
            }
        }

        public string DebugInfoShort
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat(ResourceStrings.GetString(1540), Sql);
                IEnumerable<EaDbParameter> parameters = Parameters;
                foreach (EaDbParameter parameter in parameters)
                {
                    // Only the first parameter whose name equals resource string 1662 is printed,
                    // and break stops the search. If none matches, the text holds only the SQL and
                    // AffectedRows.
                    if (parameter.Name.Equals(ResourceStrings.GetString(1662)))
                    {
                        string value = parameter.Value == null
                            ? ResourceStrings.GetString(1646)
                            : string.IsNullOrEmpty(parameter.Value) ? ResourceStrings.GetString(1654) : parameter.Value;
                        builder.AppendFormat(ResourceStrings.GetString(1639), parameter.Name, parameter.Type, parameter.IsDbNull, value);
                        break;
                    }
                }
                builder.AppendFormat(ResourceStrings.GetString(1617), AffectedRows);
                return builder.ToInvariantString();
            }
        }
    }
}
