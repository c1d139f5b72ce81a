using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.ErrorHandling;

/// <summary>
///     Defines the error.
/// </summary>
public interface IErrorInfo
{
    /// <summary>
    ///     Gets the error message.
    /// </summary>
    /// <value>
    ///     The error message.
    /// </value>
    string ErrorMessage { get; }

    /// <summary>
    ///     Gets the category.
    /// </summary>
    /// <value>
    ///     The category.
    /// </value>
    Category Category { get; }

    /// <summary>
    ///     Gets the error code.
    /// </summary>
    /// <value>
    ///     The error code.
    /// </value>
    ErrorCode ErrorCode { get; }

    /// <summary>
    ///     Gets further data on the error, or null.
    /// </summary>
    string AdditionalData { get; }
}
