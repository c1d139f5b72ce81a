/*
 * Sets up the step diff rule. Its constructor excludes both the behavior and the parameter
 * properties and registers no property for comparison.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class StepDiffRule : AbstractDiffRule<IMyStep>
{
    public StepDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyStep.Behavior), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStep.Parameter), "We don't diff derived properties");
    }
}
