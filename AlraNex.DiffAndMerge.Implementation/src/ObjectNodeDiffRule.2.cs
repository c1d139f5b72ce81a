/*
 * Compares two object nodes on InStates, IsControlType, Ordering, Selection and UpperBound.
 * InStates is the one plural property and goes through CheckPropertySaveEnumerableIMyNamedElement;
 * the other four use CheckPropertySave. The entry returned by each call is the input to the next,
 * and the last one is returned.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activity::MyObjectNode.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyObjectNode}" />
internal sealed class ObjectNodeDiffRule : AbstractDiffRule<IMyObjectNode>
{
    public ObjectNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyObjectNode leftElement, IMyObjectNode rightElement, ICollection<InformationEntry> infos)
    {
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "InStates", leftElement, rightElement, i => i.InStates, infos);
        entry = this.CheckPropertySave(entry, "IsControlType", leftElement, rightElement, i => i.IsControlType, infos);
        entry = this.CheckPropertySave(entry, "Ordering", leftElement, rightElement, i => i.Ordering, infos);
        entry = this.CheckPropertySave(entry, "Selection", leftElement, rightElement, i => i.Selection, infos);
        // The selector reads UpperBound straight from each side, and comparing the two values is
        // left to CheckPropertySave.
        entry = this.CheckPropertySave(entry, "UpperBound", leftElement, rightElement, i => i.UpperBound, infos);
        return entry;
    }
}
