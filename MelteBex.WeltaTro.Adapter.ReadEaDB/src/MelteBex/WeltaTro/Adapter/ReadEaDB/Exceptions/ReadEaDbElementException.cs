using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;

/// <summary>
/// ReadEaDbElement construction exception
/// </summary>
public class ReadEaDbElementException : BaseElementException
{
    /// <summary>
    /// Creates a new element with the specified message
    /// </summary>
    public ReadEaDbElementException(string message, Identifier guid, MetaInfo metaInfo) : base(guid, metaInfo, message)
    {
    }
    /// <summary>
    /// Creates a new element with the specified message which encapsulates an inner exception
    /// </summary>
    public ReadEaDbElementException(string message, Identifier guid, MetaInfo metaInfo, Exception innerException)
        : base(guid, metaInfo, message, innerException)
    {
    }
}
