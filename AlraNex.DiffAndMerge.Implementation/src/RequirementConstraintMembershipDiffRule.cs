/*
 * Configures requirement constraint membership comparison. The kind value is registered for
 * diffing, and both constraint references are excluded.
 */
using System;

using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RequirementConstraintMembershipDiffRule : AbstractDiffRule<IMyRequirementConstraintMembership>
{
    public RequirementConstraintMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyRequirementConstraintMembership.Kind), o => o.Kind);
        // The owned and referenced constraints are both skipped, so the kind registered above is
        // the only property this rule adds.
        IgnoreProperty(nameof(IMyRequirementConstraintMembership.OwnedConstraint), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementConstraintMembership.ReferencedConstraint), "We don't diff derived properties");
    }
}
