/*
 * An XML-serializable list of table entries, each holding a table name and its column names, which
 * DbMapXmlSerializer loads and saves. Lookups compare table and column names case-insensitively
 * with ordinal rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize
{
    /// <summary>
    /// Container class for instantiating <see cref="DbMapXml"/> via <see cref="DbMapXmlSerializer"/>.
    /// </summary>
    [Serializable]
    public class DbMapXml : List<DbMapXmlItem>
    {
        public void AddNew(string tableName, string[] columns)
        {
            Add(new DbMapXmlItem(tableName, columns));
        }

        public bool Exists(string tableName)
        {
            return this.Any(m => m.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the column spelling as stored rather than the argument, so asking for "name"
        /// returns "Name" if that is how it was saved. Returns null when the table or column is
        /// absent. If several entries share a table name, columns are searched in list order and
        /// the first match wins.
        /// </summary>
        public string Get(string tableName, string columnName)
        {
            return this
                .Where(m => m.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                .SelectMany(m => m.Columns, (m, x) => new {DbMapXmlItem = m, Column = x})
                .Where(m => m.Column.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                .Select(m => m.Column)
                .FirstOrDefault();
        }
    }

    /// <summary>
    /// Container class for <see cref="DbMapXml"/>.
    /// </summary>
    [Serializable]
    public class DbMapXmlItem
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create items while deserializing.
        /// </summary>
        public DbMapXmlItem()
        {
        }

        public DbMapXmlItem(string tableName, string[] columns)
        {
            TableName = tableName;
            // Appends to the list created by the field initializer. A null array makes AddRange
            // throw.
            Columns.AddRange(columns);
        }

        public string TableName { get; set; }

        private List<string> _columns = new();

        public List<string> Columns
        {
            get => _columns;
            set => _columns = value;
        }
    }
}
