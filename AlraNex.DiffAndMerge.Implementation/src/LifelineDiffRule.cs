/*
 * Passes only Selector of IMyLifeline to AddPropertyDiff, read through a lambda and named through
 * nameof.
 */
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LifelineDiffRule : AbstractDiffRule<IMyLifeline>
{
    public LifelineDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLifeline.Selector), x => x.Selector);
    }
}
