/*
 * Configures diffing for IMyStructuredActivityNode by registering only the MustIsolate property,
 * passing its name and a getter lambda to AddPropertyDiff.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

internal class StructuredActivityNodeDiffRule : AbstractDiffRule<IMyStructuredActivityNode>
{
    public StructuredActivityNodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("MustIsolate", obj => obj.MustIsolate);
    }
}
