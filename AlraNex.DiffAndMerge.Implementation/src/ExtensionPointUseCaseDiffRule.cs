/*
 * Diff rule for IMyExtensionPoint objects whose constructor registers one property comparison, on
 * UseCase, with the base AbstractDiffRule; nameof keeps the key in step with the interface member.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class ExtensionPointUseCaseDiffRule : AbstractDiffRule<IMyExtensionPoint>
{
    public ExtensionPointUseCaseDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyExtensionPoint.UseCase), self => self.UseCase);
    }
}
