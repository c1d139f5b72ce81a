/*
 * Translates a table and column pair into the column name the database returns. Each Init method
 * clears the map and sets its mode. Oracle mode upper-cases every column, while the other Init
 * methods leave mapping off, so columns pass through unchanged. Map lookups use a lowercase
 * "table:column" key, so they ignore case.
 */
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap
{
    public class DbMapDictionary
    {
        private bool _isOracle = false;
        private readonly Dictionary<string, string> _dictionary = new Dictionary<string, string>();
        private bool _noMapping = true;

        public void InitOracle()
        {
            _isOracle = true;
            _noMapping = true;
            _dictionary.Clear();
        }

        public void InitSqlServer()
        {
            _isOracle = false;
            _noMapping = true;
            _dictionary.Clear();
        }

        public void InitMsAccess()
        {
            _isOracle = false;
            _noMapping = true;
            _dictionary.Clear();
        }

        public void InitMySql()
        {
            _isOracle = false;
            _noMapping = true;
            _dictionary.Clear();
        }

        public void InitSqlite()
        {
            _isOracle = false;
            _noMapping = true;
            _dictionary.Clear();
        }

        public string Get(string tableName, string columnName)
        {
            // Oracle is checked before any other rule, so it wins over the no-mapping flag and the
            // map. For example, ("t_object", "Name") gives "NAME".
            if (_isOracle)
            {
                // Oracle table/columns are case insensitive. The returned Database however will be just upper case.
                return columnName.ToUpper();
            }

            if (_noMapping)
            {
                return columnName;
            }

            // For example, table "t_object" and column "Name" give the key "t_object:name". A key
            // that is not found falls back to the column name as passed in.
            string key = tableName.ToLower() + ":" + columnName.ToLower();
            if (_dictionary.ContainsKey(key))
            {
                return _dictionary[key];
            }

            return columnName;
        }

        /// <summary>
        /// Consults only the map itself. It ignores the Oracle and no-mapping flags that Get
        /// honours.
        /// </summary>
        public bool Exists(string tableName, string columnName)
        {
            string key = tableName.ToLower() + ":" + columnName.ToLower();
            return _dictionary.ContainsKey(key);
        }
    }
}
