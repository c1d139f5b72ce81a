using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// ConstraintDefinition is skipped as derived, and nothing else is listed for this type.
    /// </summary>
    internal sealed class ConstraintUsageDiffRule : AbstractDiffRule<IMyConstraintUsage>
    {
        public ConstraintUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ConstraintDefinition", "We don't diff derived properties");
        }
    }
}
