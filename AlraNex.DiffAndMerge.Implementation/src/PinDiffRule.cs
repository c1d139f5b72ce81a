/*
 * Compares two pins on IsControl alone, using the inherited CheckPropertySave helper, and returns
 * the entry it yields.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activities::MyPin.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyPin}" />
internal sealed class PinDiffRule : AbstractDiffRule<IMyPin>
{
    /// <summary>
    /// Only forwards the logger factory to the base rule; the class declares no fields of its own.
    /// </summary>
    public PinDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyPin leftElement, IMyPin rightElement, ICollection<InformationEntry> infos)
    {
        entry = this.CheckPropertySave(entry, "IsControl", leftElement, rightElement, i => i.IsControl, infos);
        return entry;
    }
}
