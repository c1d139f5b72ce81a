/*
 * Compares two interaction uses across five properties, passing one diff entry through each
 * base-class check in turn and returning what the fifth check gives back.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class InteractionUseDiffRule : AbstractDiffRule<IMyInteractionUse>
{
    public InteractionUseDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyInteractionUse leftObject, IMyInteractionUse rightObject, ICollection<InformationEntry> infoList)
    {
        // Arguments and ActualGates go through the enumerable named-element variant, and the
        // remaining three go through the single-value CheckPropertySave.
        diffResult = CheckPropertySaveEnumerableIMyNamedElement(diffResult, "Arguments", leftObject, rightObject, x=> x.Arguments, infoList);
        diffResult = CheckPropertySaveEnumerableIMyNamedElement(diffResult, "ActualGates", leftObject, rightObject, x=> x.ActualGates, infoList);
        // From here on each check starts from the entry produced by the two enumerable checks
        // above.
        diffResult = CheckPropertySave(diffResult, "ReturnValue", leftObject, rightObject, x=> x.ReturnValue, infoList);
        diffResult = CheckPropertySave(diffResult, "ReturnValueRecipient", leftObject, rightObject, x=> x.ReturnValueRecipient, infoList);
        diffResult = CheckPropertySave(diffResult, "RefersTo", leftObject, rightObject, x=> x.RefersTo, infoList);
        return diffResult;
    }
}
