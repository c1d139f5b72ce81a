/*
 * Holds one row of ten named text columns as a plain mutable record with no logic of its own. Each
 * public property reads and writes its own private backing field directly, with no validation,
 * trimming or conversion, so callers get back exactly what they stored. A new instance has every
 * column null until it is set.
 */
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    /// <summary>
    /// Instances only carry data; whatever the columns mean, such as which Visibility strings are
    /// valid, is decided by the code that fills or reads them.
    /// </summary>
    public class TxrefRow
    {
        /// <summary>
        /// Backing fields start as null and can be set back to null or to empty strings; nothing
        /// here tells a missing value from a blank one.
        /// </summary>
        private string _Name;

        private string _Visibility;

        private string _Namespace;

        private string _Requirement;

        private string _Constraint;

        private string _Behavior;

        private string _Partition;

        private string _Description;

        private string _Supplier;

        private string _Link;

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// Visibility accepts any string and is not checked against NameTranslator's table, so a
        /// caller must convert it if a particular form is needed.
        /// </summary>
        public string Visibility
        {
            get
            {
                return this._Visibility;
            }
            set
            {
                this._Visibility = value;
            }
        }

        public string Namespace
        {
            get
            {
                return this._Namespace;
            }
            set
            {
                this._Namespace = value;
            }
        }

        public string Requirement
        {
            get
            {
                return this._Requirement;
            }
            set
            {
                this._Requirement = value;
            }
        }

        public string Constraint
        {
            get
            {
                return this._Constraint;
            }
            set
            {
                this._Constraint = value;
            }
        }

        public string Behavior
        {
            get
            {
                return this._Behavior;
            }
            set
            {
                this._Behavior = value;
            }
        }

        public string Partition
        {
            get
            {
                return this._Partition;
            }
            set
            {
                this._Partition = value;
            }
        }

        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        public string Supplier
        {
            get
            {
                return this._Supplier;
            }
            set
            {
                this._Supplier = value;
            }
        }

        /// <summary>
        /// Link is stored as given, like the other columns; no format or target check happens when
        /// it is assigned.
        /// </summary>
        public string Link
        {
            get
            {
                return this._Link;
            }
            set
            {
                this._Link = value;
            }
        }
    }
}
