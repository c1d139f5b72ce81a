using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// TargetArgument, ValueExpression and Referent are all treated as derived, so this rule
    /// registers nothing to compare.
    /// </summary>
    internal sealed class AssignmentActionUsageDiffRule : AbstractDiffRule<IMyAssignmentActionUsage>
    {
        public AssignmentActionUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("TargetArgument", "We don't diff derived properties");
            IgnoreProperty("ValueExpression", "We don't diff derived properties");
            IgnoreProperty("Referent", "We don't diff derived properties");
        }
    }
}
