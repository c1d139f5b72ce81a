/*
 * Compares two integer literals on their single Value property. The selector reads it as int from
 * both sides, and CheckPropertySave checks it; the entry that call returns is the rule's result.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class LiteralIntegerRule : AbstractDiffRule<IMyLiteralInteger>
{
    public LiteralIntegerRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyLiteralInteger baseVal, IMyLiteralInteger changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<int>(diffEntry, "Value", baseVal, changedVal, x => x.Value, messages);
		return diffEntry;
	}

}
