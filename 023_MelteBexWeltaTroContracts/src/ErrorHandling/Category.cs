namespace MelteBex.WeltaTro.Contracts.ErrorHandling;

/// <summary>
///     Indicates the severity of the reported error.
/// </summary>
public enum Category
{
    /// <summary>
    ///     Debug information.
    /// </summary>
    Debug,

    /// <summary>
    ///     Information.
    /// </summary>
    Info,

    /// <summary>
    ///     Warning.
    /// </summary>
    Warning,

    /// <summary>
    ///     Error.
    /// </summary>
    Error,

    /// <summary>
    ///     Fatal error.
    /// </summary>
    Fatal
}
