/*
 * Registers no compared properties for IMySequenceNode. It only excludes ExecutableNodes from the
 * diff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;

internal sealed class SequenceNodeDiffRule : AbstractDiffRule<IMySequenceNode>
{
    public SequenceNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // The reason string is passed along with the ignored property name.
        IgnoreProperty(nameof(IMySequenceNode.ExecutableNodes), "Handled by structure");
    }
}
