using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// The objective, subject and actor parameters are ignored as derived, and CaseUsageDiffRule
    /// ignores the same three names.
    /// </summary>
    internal sealed class CaseDefinitionDiffRule : AbstractDiffRule<IMyCaseDefinition>
    {
        public CaseDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ObjectiveRequirement", "We don't diff derived properties");
            IgnoreProperty("SubjectParameter", "We don't diff derived properties");
            IgnoreProperty("ActorParameter", "We don't diff derived properties");
        }
    }
}
