/*
 * Compares two interaction operands: Fragments goes through the base class's enumerable
 * named-element check and Guard through the single-value check, with one diff entry threaded
 * through both and returned.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class InteractionOperandDiffRule : AbstractDiffRule<IMyInteractionOperand>
{
    public InteractionOperandDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyInteractionOperand leftObject, IMyInteractionOperand rightObject, ICollection<InformationEntry> infoList)
    {
        // Fragments uses the enumerable named-element variant rather than CheckPropertySave, and
        // its returned entry feeds the Guard check.
        diffResult = CheckPropertySaveEnumerableIMyNamedElement(diffResult, "Fragments", leftObject, rightObject, x=> x.Fragments, infoList);
        diffResult = CheckPropertySave(diffResult, "Guard", leftObject, rightObject, x=> x.Guard, infoList);
        return diffResult;
    }
}
