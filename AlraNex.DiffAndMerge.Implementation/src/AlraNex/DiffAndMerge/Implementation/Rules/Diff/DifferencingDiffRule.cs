using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Both TypeDifferenced and DifferencingType are ignored as derived, and no property of this
    /// type is compared.
    /// </summary>
    internal sealed class DifferencingDiffRule : AbstractDiffRule<IMyDifferencing>
    {
        public DifferencingDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("TypeDifferenced", "We don't diff derived properties");
            IgnoreProperty("DifferencingType", "We don't diff derived properties");
        }
    }
}
