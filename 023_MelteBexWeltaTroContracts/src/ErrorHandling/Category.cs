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
    Fatal,

    /// <summary>
    ///     Kinds by origin (after the severities, so the default Info filter keeps them).
    /// </summary>
    Reader,
    Writer,
    Model,
    Semantic,
    Repository,
    Conflict,
    Diagnostics
}
