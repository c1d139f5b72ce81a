/*
 * Sets up a diff rule for IMyPseudostate that registers only its Kind member with AddPropertyDiff.
 */
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class PseudostateDiffRule : AbstractDiffRule<IMyPseudostate>
{
    public PseudostateDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Kind", p => p.Kind);
    }

}
