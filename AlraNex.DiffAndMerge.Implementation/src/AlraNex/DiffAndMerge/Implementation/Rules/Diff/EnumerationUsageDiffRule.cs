using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// EnumerationDefinition is skipped as derived, and no property of the usage is compared.
    /// </summary>
    internal sealed class EnumerationUsageDiffRule : AbstractDiffRule<IMyEnumerationUsage>
    {
        public EnumerationUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("EnumerationDefinition", "We don't diff derived properties");
        }
    }
}
