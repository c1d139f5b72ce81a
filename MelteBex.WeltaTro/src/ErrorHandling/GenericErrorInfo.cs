using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// An error whose message is given by the caller.
    /// </summary>
    [ErrorInfo("Error", "An error with a message given by the reporting component.")]
    public sealed class GenericErrorInfo : ErrorInfo
    {
        public GenericErrorInfo(string message, Category category, ErrorCode errorCode)
            : base(message, category, errorCode)
        {
        }
    }
}
