using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// One stereotype element id was found with two different qualified names (e.g. a profile
    /// contained twice in a project).
    /// </summary>
    [ErrorInfo("Inconclusive stereotype name", "A stereotype was found with two different qualified names.")]
    public sealed class InconclusiveStereotypeFQNameErrorInfo : ErrorInfo
    {
        public InconclusiveStereotypeFQNameErrorInfo(string elementId, string firstName, string secondName)
            : base(string.Format("The stereotype {0} is named both {1} and {2}.", elementId, firstName, secondName),
                Category.Conflict, ErrorCode.InconclusiveStereotypeFQName | ErrorCode.Profile | ErrorCode.Reader)
        {
        }
    }
}
