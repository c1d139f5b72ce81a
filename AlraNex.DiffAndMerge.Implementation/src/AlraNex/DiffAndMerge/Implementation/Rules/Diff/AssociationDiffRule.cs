using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// The related, source and target types and the ends are skipped as derived, so none of them is
    /// reported from here.
    /// </summary>
    internal sealed class AssociationDiffRule2 : AbstractDiffRule<IMyAssociation>
    {
        public AssociationDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("RelatedType", "We don't diff derived properties");
            IgnoreProperty("SourceType", "We don't diff derived properties");
            IgnoreProperty("TargetType", "We don't diff derived properties");
            IgnoreProperty("AssociationEnd", "We don't diff derived properties");
        }
    }
}
