using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class DisjoiningDiffRule : AbstractDiffRule<IMyDisjoining>
    {
        public DisjoiningDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // Both ends of the disjoining are compared. Only OwningType is skipped as derived, as
            // in ConjugationDiffRule.
            AddPropertyDiff("TypeDisjoined", x => x.TypeDisjoined);
            AddPropertyDiff("DisjoiningType", x => x.DisjoiningType);
            IgnoreProperty("OwningType", "We don't diff derived properties");
        }
    }
}
