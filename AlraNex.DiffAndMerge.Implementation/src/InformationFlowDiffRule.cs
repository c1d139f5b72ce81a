/*
 * Diff rule for IMyInformationFlow objects whose constructor registers three property comparisons:
 * ConveyedClassifiers, Realizations and RealizingConnectors. Each passes false as the third
 * argument to AddPropertyDiff.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class InformationFlowDiffRule : AbstractDiffRule<IMyInformationFlow>
{
    public InformationFlowDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyInformationFlow.ConveyedClassifiers), self => self.ConveyedClassifiers, false);
        AddPropertyDiff(nameof(IMyInformationFlow.Realizations), self => self.Realizations, false);
        AddPropertyDiff(nameof(IMyInformationFlow.RealizingConnectors), self => self.RealizingConnectors, false);
    }
}
