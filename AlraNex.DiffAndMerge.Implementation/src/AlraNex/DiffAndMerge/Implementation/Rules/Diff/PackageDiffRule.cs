/*
 * Sets up a diff rule for IMyPackage that registers only its URI member with AddPropertyDiff.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class PackageDiffRule : AbstractDiffRule<IMyPackage>
{
    public PackageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("URI", p => p.URI);
    }

}
