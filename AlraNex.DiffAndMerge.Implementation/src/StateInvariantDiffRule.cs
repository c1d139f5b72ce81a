/*
 * Configures diffing for IMyStateInvariant: after the base receives the logger factory, the
 * constructor passes AddPropertyDiff a named getter for Covered and one for Invariant.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Interactions;

internal class StateInvariantDiffRule : AbstractDiffRule<IMyStateInvariant>
{
    public StateInvariantDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Covered", obj => obj.Covered);
        AddPropertyDiff("Invariant", obj => obj.Invariant);
    }
}
