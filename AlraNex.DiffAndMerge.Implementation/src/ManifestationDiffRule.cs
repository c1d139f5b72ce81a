/*
 * Hands only UtilizedElement of IMyManifestation to AddPropertyDiff, named through nameof and
 * compared with the default options.
 */
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class ManifestationDiffRule : AbstractDiffRule<IMyManifestation>
{
    public ManifestationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyManifestation.UtilizedElement), x => x.UtilizedElement);
    }
}
