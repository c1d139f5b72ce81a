/*
 * Compares the Mode of two expansion regions through the inherited CheckPropertySave helper,
 * passing along the running diff entry and the info list, and returns the entry the helper yields.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activities::MyExpansionRegion.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyExpansionRegion}" />
internal class ExpansionRegionDiffRule : AbstractDiffRule<IMyExpansionRegion>
{
    public ExpansionRegionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyExpansionRegion leftElement, IMyExpansionRegion rightElement, ICollection<InformationEntry> infos)
    {
        // The returned entry replaces the incoming one, so callers need the value this method
        // returns rather than the one they passed in.
        entry = this.CheckPropertySave(entry, "Mode", leftElement, rightElement, i => i.Mode, infos);
        return entry;
    }
}
