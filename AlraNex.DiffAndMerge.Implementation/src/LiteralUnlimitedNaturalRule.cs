/*
 * Compares two unlimited-natural literals on their single Value property. It is read as a plain
 * int from both sides and checked by CheckPropertySave, and the entry that call returns is the
 * rule's result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class LiteralUnlimitedNaturalRule : AbstractDiffRule<IMyLiteralUnlimitedNatural>
{
    public LiteralUnlimitedNaturalRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyLiteralUnlimitedNatural baseVal, IMyLiteralUnlimitedNatural changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<int>(diffEntry, "Value", baseVal, changedVal, x => x.Value, messages);
		return diffEntry;
	}

}
