using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Ignores the same objective, subject and actor entries as CaseDefinitionDiffRule, plus the
    /// CaseDefinition link. Keep both lists in step.
    /// </summary>
    internal sealed class CaseUsageDiffRule : AbstractDiffRule<IMyCaseUsage>
    {
        public CaseUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ObjectiveRequirement", "We don't diff derived properties");
            IgnoreProperty("CaseDefinition", "We don't diff derived properties");
            IgnoreProperty("SubjectParameter", "We don't diff derived properties");
            IgnoreProperty("ActorParameter", "We don't diff derived properties");
        }
    }
}
