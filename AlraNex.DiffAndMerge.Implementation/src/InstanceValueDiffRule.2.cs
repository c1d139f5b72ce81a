/*
 * Diff rule for InstanceValue elements. Diff compares only the Instance property and returns the
 * entry that this check produces.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type InstanceValue have the same Instance
/// </summary>
internal class InstanceValueDiffRule : AbstractDiffRule<IMyInstanceValue>
{
    public InstanceValueDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyInstanceValue leftElement, IMyInstanceValue rightElement, ICollection<InformationEntry> information)
    {
        // Because parent is reassigned before it is returned, the caller gets the entry from
        // CheckPropertySave and not necessarily the argument it passed in.
        parent = this.CheckPropertySave(parent, "Instance", leftElement, rightElement, obj => obj.Instance, information);
        return parent;
    }
}
