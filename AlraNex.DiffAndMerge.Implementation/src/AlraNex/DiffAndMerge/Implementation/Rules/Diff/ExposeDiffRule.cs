using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ExposeDiffRule : AbstractDiffRule<IMyExpose>
    {
        public ExposeDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // Visibility and IsImportAll are compared, and this rule ignores no property of
            // IMyExpose.
            AddPropertyDiff("Visibility", x => x.Visibility);
            AddPropertyDiff("IsImportAll", x => x.IsImportAll);
        }
    }
}
