/*
 * Hands nine properties of IMyLoopNode to AddPropertyDiff in the constructor. Each is named
 * through nameof, so a renamed interface member carries its registered name along, and each is
 * read by its own lambda.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LoopNodeDiffRule : AbstractDiffRule<IMyLoopNode>
{
    public LoopNodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLoopNode.IsTestedFirst), x => x.IsTestedFirst);
        // Every property registered from here on passes preserveOrder: false, except Decider.
        AddPropertyDiff(nameof(IMyLoopNode.BodyOutputs), x => x.BodyOutputs, preserveOrder: false);
        AddPropertyDiff(nameof(IMyLoopNode.BodyParts), x => x.BodyParts, preserveOrder: false);
        // Decider is registered without preserveOrder, unlike the members around it, so it keeps
        // whatever default AddPropertyDiff gives.
        AddPropertyDiff(nameof(IMyLoopNode.Decider), x => x.Decider);
        AddPropertyDiff(nameof(IMyLoopNode.LoopVariables), x => x.LoopVariables, preserveOrder: false);
        AddPropertyDiff(nameof(IMyLoopNode.LoopVariableInputs), x => x.LoopVariableInputs, preserveOrder: false);
        AddPropertyDiff(nameof(IMyLoopNode.Results), x => x.Results, preserveOrder: false);
        AddPropertyDiff(nameof(IMyLoopNode.SetupParts), x => x.SetupParts, preserveOrder: false);
        AddPropertyDiff(nameof(IMyLoopNode.Tests), x => x.Tests, preserveOrder: false);
    }
}
