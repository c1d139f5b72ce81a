/*
 * Compares the URI of two packages through the inherited CheckPropertySave helper and hands back
 * the entry that call returns, so this rule reports nothing beyond the URI.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

/// <summary>
/// Perform diff operation on IMyPackage.
/// </summary>
internal class PackageDiffRule : AbstractDiffRule<IMyPackage>
{
    public PackageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyPackage left, IMyPackage right, ICollection<InformationEntry> additionalInformation)
    {
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyPackage.URI), left, right, elem => elem.URI, additionalInformation);
        return diffEntry;
    }
}
