using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Condition is ignored as derived, and no property of the membership is compared here.
    /// </summary>
    internal sealed class ElementFilterMembershipDiffRule : AbstractDiffRule<IMyElementFilterMembership>
    {
        public ElementFilterMembershipDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("Condition", "We don't diff derived properties");
        }
    }
}
