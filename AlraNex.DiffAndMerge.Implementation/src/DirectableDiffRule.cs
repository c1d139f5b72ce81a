/*
 * Diff rule for IDirectable elements whose constructor adds property diffs for Target and then
 * Source.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

internal class DirectableDiffRule : AbstractDiffRule<IDirectable>
{
    public DirectableDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("Target", x => x.Target);
        AddPropertyDiff("Source", x => x.Source);
    }
}
