using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// DocumentedElement is skipped as derived, and no property is registered for comparison.
    /// </summary>
    internal sealed class DocumentationDiffRule : AbstractDiffRule<IMyDocumentation>
    {
        public DocumentationDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("DocumentedElement", "We don't diff derived properties");
        }
    }
}
