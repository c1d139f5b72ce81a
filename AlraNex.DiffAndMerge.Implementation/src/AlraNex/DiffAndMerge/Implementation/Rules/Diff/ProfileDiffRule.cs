/*
 * Sets up a sealed diff rule for IMyProfile that registers OwnedStereotypes with AddPropertyDiff,
 * passing false as the third argument.
 */
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal sealed class ProfileDiffRule : AbstractDiffRule<IMyProfile>
{
    public ProfileDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("OwnedStereotypes", p => p.OwnedStereotypes, false);
    }

}
