using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;

/// <summary>
/// An exception raised when a shortcut resolution failed
/// </summary>
public class ResolveShortcutException : InvalidConnectionException
{
    /// <inheritdoc />
    public ResolveShortcutException(Exception inner, string connectionString)
        : base("Resolving Shortcut Failed", inner, null, connectionString) { }

    /// <inheritdoc />
    public ResolveShortcutException(Exception inner, ConnectionInfo info)
        : base("Resolving Shortcut Failed", inner, info, null) { }
}
