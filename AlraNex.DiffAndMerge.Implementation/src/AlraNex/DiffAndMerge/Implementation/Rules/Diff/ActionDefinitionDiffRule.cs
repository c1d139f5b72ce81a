using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Compares IMyActionDefinition, leaving out only Action, which is marked as derived.
    /// </summary>
    internal sealed class ActionDefinitionDiffRule : AbstractDiffRule<IMyActionDefinition>
    {
        public ActionDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("Action", "We don't diff derived properties");
        }
    }
}
