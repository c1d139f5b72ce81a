using System.Data.Common;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;

/// <summary>
/// generic transaction exception to directly pass the connection options to the available converters
/// </summary>
public class GenericTransactionException : DbException
{
    /// <summary>
    /// generic transaction exception to directly pass the connection options to the available converters
    /// </summary>
    public GenericTransactionException(string msg)
        : base(msg)
    { }
}
