/*
 * Configures diffing for conditional nodes. Two boolean flags are compared directly, while results
 * and clauses are excluded here and left to structural handling.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

class ConditionalNodeDiffRule : AbstractDiffRule<IMyConditionalNode>
{
   
    public ConditionalNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyConditionalNode.IsAssured), obj => obj.IsAssured);
        AddPropertyDiff(nameof(IMyConditionalNode.IsDeterminate), obj => obj.IsDeterminate);
        // related to structure 
        IgnoreProperty(nameof(IMyConditionalNode.Results), "Handled by structure");
        // Ignored names come from nameof, so renaming an interface member keeps these entries in
        // step.
        IgnoreProperty(nameof(IMyConditionalNode.Clauses), "Handled by structure");
    }
}
