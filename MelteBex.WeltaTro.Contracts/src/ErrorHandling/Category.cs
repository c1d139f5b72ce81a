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
    Diagnostics,

    /// <summary>
    ///     Names the EA database reader (021) gives the categories above.
    /// </summary>
    FatalError = Fatal,
    Minor = Info,
    DataError = Error,
    Parsing = Error,
    ParsingError = Error,
    Conversion = Error,
    AttributeValueError = Error,
    BrokenIntermediateObject = Error,
    BusinessLogicBlockingParsing = Error,
    ModelReader = Reader,
    IntermediateReference = Reader,
    IntermediateType = Reader,
    EaToOur = Reader,
    Connector = Reader,
    InconsistentModelContent = Model,
    UnexpectedModelContent = Model,
    ConsistencyCheck = Model,
    ApplicationPrivate = Diagnostics
}
