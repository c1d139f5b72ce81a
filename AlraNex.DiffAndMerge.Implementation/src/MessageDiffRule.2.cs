/*
 * Compares two messages across seven properties, from Interaction through Signature, by threading
 * one diff entry through successive base-class checks and returning the last result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class MessageDiffRule : AbstractDiffRule<IMyMessage>
{
    public MessageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyMessage leftObject, IMyMessage rightObject, ICollection<InformationEntry> infoList)
    {
        // The order of these calls fixes the order in which the properties are checked against the
        // shared entry.
        diffResult = CheckPropertySave(diffResult, "Interaction", leftObject, rightObject, x=> x.Interaction, infoList);
        diffResult = CheckPropertySave(diffResult, "SendEvent", leftObject, rightObject, x=> x.SendEvent, infoList);
        diffResult = CheckPropertySave(diffResult, "ReceiveEvent", leftObject, rightObject, x=> x.ReceiveEvent, infoList);
        diffResult = CheckPropertySave(diffResult, "MessageSort", leftObject, rightObject, x=> x.MessageSort, infoList);
        // Here the type argument IMyValueSpecification is written out, while every other call
        // leaves it to be inferred from its lambda.
        diffResult = CheckPropertySave<IMyValueSpecification>(diffResult, "Arguments", leftObject, rightObject, x=> x.Arguments, infoList);
        diffResult = CheckPropertySave(diffResult, "Connector", leftObject, rightObject, x=> x.Connector, infoList);
        diffResult = CheckPropertySave(diffResult, "Signature", leftObject, rightObject, x=> x.Signature, infoList);
        return diffResult;
    }
}
