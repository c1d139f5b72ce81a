/*
 * Has the base diff rule compare object flows by two flags, IsMulticast and IsMultireceive;
 * nothing else is registered.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal sealed class ObjectFlowDiffRule : AbstractDiffRule<IMyObjectFlow>
{
    public ObjectFlowDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("IsMulticast", x => x.IsMulticast );

        AddPropertyDiff("IsMultireceive", x => x.IsMultireceive );
    }
}
