/*
 * Configures the package diff rule to skip the filter condition, the only property this
 * constructor touches, labelling it with the derived-property reason.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class PackageDiffRule2 : AbstractDiffRule<IMyPackage>
{
    public PackageDiffRule2(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyPackage.FilterCondition), "We don't diff derived properties");
    }
}
