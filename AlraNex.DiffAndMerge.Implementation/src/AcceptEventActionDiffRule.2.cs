/*
 * Compares the IsUnmarshall value of two accept event actions, left and right, by handing a
 * selector for it to the inherited CheckPropertySave helper and returning whatever entry that
 * helper gives back.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Actions;

/// <summary>
/// Class the diff rule for Actions::MyAcceptEventAction.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyAcceptEventAction}" />
internal class AcceptEventActionDiffRule : AbstractDiffRule<IMyAcceptEventAction>
{
    public AcceptEventActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyAcceptEventAction leftElement, IMyAcceptEventAction rightElement, ICollection<InformationEntry> infos)
    {
        // The string is the name passed to CheckPropertySave and the lambda reads the value from
        // each side; the two are separate, so renaming one does not rename the other.
        entry = this.CheckPropertySave(entry, "IsUnmarshall", leftElement, rightElement, i => i.IsUnmarshall, infos);
        return entry;
    }
}
