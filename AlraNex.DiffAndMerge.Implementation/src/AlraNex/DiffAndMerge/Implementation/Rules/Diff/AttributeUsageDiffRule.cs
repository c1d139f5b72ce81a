using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class AttributeUsageDiffRule : AbstractDiffRule<IMyAttributeUsage>
    {
        public AttributeUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // IsReference is a flag, but it is still treated as derived here and is not compared.
            IgnoreProperty("IsReference", "We don't diff derived properties");
            IgnoreProperty("AttributeDefinition", "We don't diff derived properties");
        }
    }
}
