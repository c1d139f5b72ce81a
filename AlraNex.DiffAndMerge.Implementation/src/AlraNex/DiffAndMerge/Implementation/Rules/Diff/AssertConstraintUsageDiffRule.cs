using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// AssertedConstraint is ignored as derived, and no other property of this type is named here.
    /// </summary>
    internal sealed class AssertConstraintUsageDiffRule : AbstractDiffRule<IMyAssertConstraintUsage>
    {
        public AssertConstraintUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("AssertedConstraint", "We don't diff derived properties");
        }
    }
}
