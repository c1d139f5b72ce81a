/*
 * Compares two IMyMessageExt objects on PropertyAssignedToResult alone, through one base-class
 * check, and returns the entry that check produces.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class MessageExtDiffRule : AbstractDiffRule<IMyMessageExt>
{
    public MessageExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyMessageExt leftObject, IMyMessageExt rightObject, ICollection<InformationEntry> infoList)
    {
        // Only this property is compared here, and the label string and the lambda both name it.
        diffResult = CheckPropertySave(diffResult, "PropertyAssignedToResult", leftObject, rightObject, x=> x.PropertyAssignedToResult, infoList);
        return diffResult;
    }
}
