using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Step and Parameter are skipped as derived, and the rule registers no compared properties of
    /// its own.
    /// </summary>
    internal sealed class BehaviorDiffRule2 : AbstractDiffRule<IMyBehavior>
    {
        public BehaviorDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("Step", "We don't diff derived properties");
            IgnoreProperty("Parameter", "We don't diff derived properties");
        }
    }
}
