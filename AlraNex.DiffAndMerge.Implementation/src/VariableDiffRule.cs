/*
 * Compares two variables on Scope and then ActivityScope, passing the entry from the first
 * CheckPropertySave call into the second and returning the final one.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activity::MyVariable.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyVariable}" />
internal sealed class VariableDiffRule : AbstractDiffRule<IMyVariable>
{
    public VariableDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyVariable leftElement, IMyVariable rightElement, ICollection<InformationEntry> infos)
    {
        entry = this.CheckPropertySave(entry, "Scope", leftElement, rightElement, i => i.Scope, infos);
        // This call receives the entry produced by the Scope check, not the one passed into Diff.
        entry = this.CheckPropertySave(entry, "ActivityScope", leftElement, rightElement, i => i.ActivityScope, infos);

        return entry;
    }
}
