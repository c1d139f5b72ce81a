using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// OwnedSubclassification is ignored as derived, and no property of IMyClassifier is registered
    /// for comparison.
    /// </summary>
    internal sealed class ClassifierDiffRule2 : AbstractDiffRule<IMyClassifier>
    {
        public ClassifierDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("OwnedSubclassification", "We don't diff derived properties");
        }
    }
}
