/*
 * Sets up the subject membership diff rule. Its constructor only excludes the owned subject
 * parameter, tagging it with the shared derived-property reason.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class SubjectMembershipDiffRule : AbstractDiffRule<IMySubjectMembership>
{
    public SubjectMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMySubjectMembership.OwnedSubjectParameter), "We don't diff derived properties");
    }
}
