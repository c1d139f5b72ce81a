/*
 * Configures reference subsetting comparison. The referenced feature is registered for diffing
 * through its selector, while the referencing feature is excluded with the derived-property reason
 * text.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class ReferenceSubsettingDiffRule : AbstractDiffRule<IMyReferenceSubsetting>
{
    public ReferenceSubsettingDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyReferenceSubsetting.ReferencedFeature), o => o.ReferencedFeature);
        IgnoreProperty(nameof(IMyReferenceSubsetting.ReferencingFeature), "We don't diff derived properties");
    }
}
