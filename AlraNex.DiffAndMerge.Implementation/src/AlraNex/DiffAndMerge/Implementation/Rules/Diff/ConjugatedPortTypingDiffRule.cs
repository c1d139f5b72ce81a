using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ConjugatedPortTypingDiffRule : AbstractDiffRule<IMyConjugatedPortTyping>
    {
        public ConjugatedPortTypingDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("PortDefinition", "We don't diff derived properties");
            // The conjugated port definition is compared while PortDefinition is skipped as
            // derived, so a typing change is reported once.
            AddPropertyDiff("ConjugatedPortDefinition", x => x.ConjugatedPortDefinition);
        }
    }
}
