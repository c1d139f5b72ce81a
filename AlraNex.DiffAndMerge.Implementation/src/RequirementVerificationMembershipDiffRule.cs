/*
 * Configures requirement verification membership comparison by registering the kind value and
 * excluding the owned and verified requirement references.
 */
using System;

using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RequirementVerificationMembershipDiffRule : AbstractDiffRule<IMyRequirementVerificationMembership>
{
    public RequirementVerificationMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyRequirementVerificationMembership.Kind), o => o.Kind);
        // This has the same shape as the requirement constraint membership rule: kind is compared,
        // while the owned and the referenced target are skipped.
        IgnoreProperty(nameof(IMyRequirementVerificationMembership.OwnedRequirement), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementVerificationMembership.VerifiedRequirement), "We don't diff derived properties");
    }
}
