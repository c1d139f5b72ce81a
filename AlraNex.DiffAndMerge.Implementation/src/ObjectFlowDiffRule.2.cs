/*
 * Compares two object flows on IsMulticast and IsMultireceive, chaining the entry through two
 * CheckPropertySave calls and returning the result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activity::MyObjectFlow.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyObjectFlow}" />
internal sealed class ObjectFlowDiffRule : AbstractDiffRule<IMyObjectFlow>
{
    public ObjectFlowDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyObjectFlow leftElement, IMyObjectFlow rightElement, ICollection<InformationEntry> infos)
    {
        entry = this.CheckPropertySave(entry, "IsMulticast", leftElement, rightElement, i => i.IsMulticast, infos);
        // The entry from the IsMulticast check is passed in here, so this check starts from
        // whatever the first one returned.
        entry = this.CheckPropertySave(entry, "IsMultireceive", leftElement, rightElement, i => i.IsMultireceive, infos);

        return entry;
    }
}
