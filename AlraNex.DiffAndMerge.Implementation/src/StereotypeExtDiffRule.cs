/*
 * Configures diffing for IMyStereotypeExt: AppliesTo is registered through a named getter, and
 * OwnedTags is passed to IgnoreProperty with the reason that structure handling covers it.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Profiles;

internal sealed class StereotypeExtDiffRule : AbstractDiffRule<IMyStereotypeExt>
{
    public StereotypeExtDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("AppliesTo", obj => obj.AppliesTo);
        IgnoreProperty("OwnedTags", "Handled by structure");
    }
}
