/*
 * Compares two extended pins on DefaultValue and then Parameter, threading the diff entry through
 * two CheckPropertySave calls in that order and returning the last result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activity::MyPinExt.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyPinExt}" />
internal sealed class PinExtDiffRule : AbstractDiffRule<IMyPinExt>
{
    public PinExtDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyPinExt leftElement, IMyPinExt rightElement, ICollection<InformationEntry> infos)
    {
        entry = this.CheckPropertySave(entry, "DefaultValue", leftElement, rightElement, i => i.DefaultValue, infos);
        // Parameter is checked with the single-value helper, starting from the entry returned by
        // the DefaultValue check.
        entry = this.CheckPropertySave(entry, "Parameter", leftElement, rightElement, i => i.Parameter, infos);
        return entry;
    }
}
