using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class EnumerationDefinitionDiffRule : AbstractDiffRule<IMyEnumerationDefinition>
    {
        public EnumerationDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // IsVariation is compared here as in DefinitionDiffRule, while the enumerated values
            // are skipped as derived.
            AddPropertyDiff("IsVariation", x => x.IsVariation);
            IgnoreProperty("EnumeratedValue", "We don't diff derived properties");
        }
    }
}
