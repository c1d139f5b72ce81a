/*
 * Configures diffing for IMyStereotype by passing one named getter, for Profile, to
 * AddPropertyDiff after the base constructor receives the logger factory.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;

internal sealed class StereotypeDiffRule : AbstractDiffRule<IMyStereotype>
{
    public StereotypeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Profile", obj => obj.Profile);
    }
}
