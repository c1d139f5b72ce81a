namespace MelteBex.DataModels.EaDb.Exceptions;

/// <summary>
/// Raised by TypeProvider when a table or type name cannot be mapped.
/// </summary>
public class TypeProviderException : Exception
{
    public TypeProviderException(string message) : base(message)
    {
    }

    public TypeProviderException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
