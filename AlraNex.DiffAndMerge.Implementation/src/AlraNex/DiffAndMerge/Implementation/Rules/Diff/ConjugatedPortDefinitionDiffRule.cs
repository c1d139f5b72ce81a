using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Both the original port definition and the owned port conjugator are treated as derived and
    /// are not compared.
    /// </summary>
    internal sealed class ConjugatedPortDefinitionDiffRule : AbstractDiffRule<IMyConjugatedPortDefinition>
    {
        public ConjugatedPortDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("OriginalPortDefinition", "We don't diff derived properties");
            IgnoreProperty("OwnedPortConjugator", "We don't diff derived properties");
        }
    }
}
