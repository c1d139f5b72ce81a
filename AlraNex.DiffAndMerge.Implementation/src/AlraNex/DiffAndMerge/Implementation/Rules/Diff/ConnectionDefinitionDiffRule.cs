using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ConnectionDefinitionDiffRule : AbstractDiffRule<IMyConnectionDefinition>
    {
        public ConnectionDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // IsSufficient is compared, while the connection ends are skipped as derived and are
            // not reported from here.
            AddPropertyDiff("IsSufficient", x => x.IsSufficient);
            IgnoreProperty("ConnectionEnd", "We don't diff derived properties");
        }
    }
}
