/*
 * An exception whose fixed message reports that a database column value did not fit its reading
 * context. The truncated attribute text is appended to the message, and an inner exception may be
 * passed on.
 */
using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions
{
    public class ColumnOverflowException : Exception
    {
        public ColumnOverflowException(string data, Exception innerException = null)
            : base("Could not read data. Data was loaded from a database column, but did not fit the reading context. The truncated attribute is: " + data, innerException)
        {
        }
    }
}
