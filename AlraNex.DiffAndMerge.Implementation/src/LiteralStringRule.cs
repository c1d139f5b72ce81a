/*
 * Compares two string literals on their single Value property. The selector reads it as string
 * from both sides, and CheckPropertySave checks it; the entry that call returns is the rule's
 * result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class LiteralStringRule : AbstractDiffRule<IMyLiteralString>
{
    public LiteralStringRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyLiteralString baseVal, IMyLiteralString changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<string>(diffEntry, "Value", baseVal, changedVal, x => x.Value, messages);
		return diffEntry;
	}

}
