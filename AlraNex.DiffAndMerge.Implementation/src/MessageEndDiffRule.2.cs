/*
 * Compares two message ends on their Message property only, through a single base-class check
 * whose returned entry becomes the result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class MessageEndDiffRule : AbstractDiffRule<IMyMessageEnd>
{
    public MessageEndDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyMessageEnd leftObject, IMyMessageEnd rightObject, ICollection<InformationEntry> infoList)
    {
        // Assigning back to diffResult before returning keeps the entry the check hands back.
        diffResult = CheckPropertySave(diffResult, "Message", leftObject, rightObject, x=> x.Message, infoList);
        return diffResult;
    }
}
