using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// The original, conjugated and owning types are all ignored as derived, and this rule
    /// registers nothing to compare.
    /// </summary>
    internal sealed class ConjugationDiffRule : AbstractDiffRule<IMyConjugation>
    {
        public ConjugationDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("OriginalType", "We don't diff derived properties");
            IgnoreProperty("ConjugatedType", "We don't diff derived properties");
            IgnoreProperty("OwningType", "We don't diff derived properties");
        }
    }
}
