namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// Typed, positional query parameter whose value is held as a string.
    /// </summary>
    public class EaDbParameter
    {
        private EaDbDataType _type;
        private string _name;
        private string _value;
        private int _index;
        private bool _isDbNull;

        /// <summary>
        /// Gets or sets the type
        /// </summary>
        public EaDbDataType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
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
        /// Gets or sets the column index
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Gets or sets whether DbNull is used if the value is empty.
        /// </summary>
        public bool IsDbNull
        {
            get { return _isDbNull; }
            set { _isDbNull = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EaDbParameter"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        public EaDbParameter(string name, EaDbDataType type, string value, int index, bool useDbNullIfEmpty)
        {
            Type = type;
            Name = name;
            // A null value is stored as an empty string, so Value is never null after
            // construction.
            Value = value ?? "";
            Index = index;
            // The flag records whether an empty value should be sent as DbNull instead.
            IsDbNull = useDbNullIfEmpty;
        }

        public override string ToString()
        {
            string value = "{0}({1})";
            return string.Format(value, Name ?? "unknown", Value);
            }
        }
}
