/*
 * Compares two lifelines on their Selector alone, through one base-class check whose returned
 * entry is the method's result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class LifelineDiffRule : AbstractDiffRule<IMyLifeline>
{
    public LifelineDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyLifeline leftObject, IMyLifeline rightObject, ICollection<InformationEntry> infoList)
    {
        // The reassigned entry is returned as is, so whatever this check returns reaches the
        // caller.
        diffResult = CheckPropertySave(diffResult, "Selector", leftObject, rightObject, x=> x.Selector, infoList);
        return diffResult;
    }
}
