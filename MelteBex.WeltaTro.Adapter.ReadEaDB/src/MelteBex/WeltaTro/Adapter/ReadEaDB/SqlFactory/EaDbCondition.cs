namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// Describes one column test of a read query: table, column, typed value and how null or empty
    /// values are matched.
    /// </summary>
    public class EaDbCondition
    {
        private string _tableName;
        private string _column;
        private EaDbDataType _columntype;
        private string _value;
        private bool _requiresConvert;

        public enum NullCondition
        {
            /// <summary>
            /// There should be no null condition
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// The value should be explicitly checked against DBNULL
            /// 
            /// e.g. NEEDED FOR REAL DbNulls
            /// </summary>
            DbNull = 1,
            /// <summary>
            /// The test should be against DbNull or the empty string
            /// 
            /// e.g. NEEDED FOR Pseudo DbNull values that is the empty string
            /// </summary>
            DbNullOrEmpty = 2,
        }

        private NullCondition _nullhandling;
        /// <summary>
        /// New conditions start with no null test, so only the value comparison applies until
        /// NullHandling is set.
        /// </summary>
        public EaDbCondition()
        {
            NullHandling = NullCondition.Undefined;
        }

        /// <summary>
        /// Gets or sets the table name
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// Gets or sets the column name
        /// </summary>
        public string Column
        {
            get { return _column; }
            set { _column = value; }
        }

        /// <summary>
        /// Gets or sets the column type
        /// </summary>
        public EaDbDataType Columntype
        {
            get { return _columntype; }
            set { _columntype = value; }
        }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Gets or sets whether the value requires a conversion
        /// </summary>
        public bool RequiresConvert
        {
            get { return _requiresConvert; }
            set { _requiresConvert = value; }
        }

        /// <summary>
        /// Gets or sets the null handling
        /// </summary>
        public NullCondition NullHandling
        {
            get { return _nullhandling; }
            set { _nullhandling = value; }
        }

        /// <summary>
        /// Readable form for logs only, not valid SQL; a condition without a table name prints as
        /// "no condition".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(TableName))
                return "no condition";

            return $"([{TableName}].[{Column}] == '{Value}')";
        }
    }
}
