namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;

/// <summary>
/// Is thrown when a write operation has been processed on the model though the repository is set to readonly</summary>
public class FatalRepositoryWriteException : Exception
{
    /// <summary>
    /// Is thrown when a write operation has been processed on the model but the repository is set to readonly</summary>
    /// <param name="message">the message of the exception</param>
    /// <param name="inner">the original exception ( if any )</param>
    public FatalRepositoryWriteException(string message, Exception inner = null) : base(message, inner) { }
}
