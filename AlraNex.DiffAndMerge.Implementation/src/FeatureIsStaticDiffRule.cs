/*
 * Diff rule for IMyFeature objects that registers one comparison, on the IsStatic flag, in its
 * constructor through the base rule's AddPropertyDiff.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class FeatureIsStaticDiffRule : AbstractDiffRule<IMyFeature>
{
    public FeatureIsStaticDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyFeature.IsStatic), self => self.IsStatic);
    }
}
