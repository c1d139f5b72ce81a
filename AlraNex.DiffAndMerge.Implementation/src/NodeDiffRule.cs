/*
 * Diffs nodes with no property comparisons, only marking Nodes as ignored because structure
 * handling covers it.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using Microsoft.Extensions.Logging;

internal class NodeDiffRule : AbstractDiffRule<IMyNode>
{
    public NodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        IgnoreProperty("Nodes", "Handled by structure");
    }
}
