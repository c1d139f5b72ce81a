/*
 * Configures how namespace elements are compared. The constructor passes the logger factory to the
 * base rule and then registers only exclusions, with no compared properties.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class NamespaceDiffRule : AbstractDiffRule<IMyNamespace>
{
    public NamespaceDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // Six ignores follow, each naming its property via nameof. Renaming or removing an
        // interface member therefore fails compilation instead of leaving a stale string.
        IgnoreProperty(nameof(IMyNamespace.Membership), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyNamespace.OwnedImport), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyNamespace.Member), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyNamespace.OwnedMember), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyNamespace.OwnedMembership), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyNamespace.ImportedMembership), "We don't diff derived properties");
    }
}
