/*
 * Compares two structured activity nodes on MustIsolate through the inherited CheckPropertySave
 * helper and returns the entry it yields.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activities::MyStructuredActivityNode.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyStructuredActivityNode}" />
internal class StructuredActivityNodeDiffRule : AbstractDiffRule<IMyStructuredActivityNode>
{
    public StructuredActivityNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyStructuredActivityNode leftElement, IMyStructuredActivityNode rightElement, ICollection<InformationEntry> infos)
    {
        // The string is the name passed to CheckPropertySave and is separate from the selector, so
        // the two have to be renamed together.
        entry = this.CheckPropertySave(entry, "MustIsolate", leftElement, rightElement, i => i.MustIsolate, infos);

        return entry;
    }
}
