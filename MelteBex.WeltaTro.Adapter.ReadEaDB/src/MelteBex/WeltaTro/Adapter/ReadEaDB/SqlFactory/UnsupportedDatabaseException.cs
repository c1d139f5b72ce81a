/*
 * An exception type that carries only a caller-supplied message about an unsupported database.
 */
using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class UnsupportedDatabaseException : Exception
    {
        public UnsupportedDatabaseException(string message) : base(message)
        {
        }
    }
}
