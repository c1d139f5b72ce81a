/*
 * Compares redefinitions by both ends, the redefining and the redefined feature. Each is
 * registered with nameof and a selector lambda, and nothing is excluded.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RedefinitionDiffRule : AbstractDiffRule<IMyRedefinition>
{
    public RedefinitionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyRedefinition.RedefiningFeature), o => o.RedefiningFeature);
        AddPropertyDiff(nameof(IMyRedefinition.RedefinedFeature), o => o.RedefinedFeature);
    }
}
