/*
 * Compares two real literals on their single Value property. The selector reads it as double from
 * both sides, and CheckPropertySave checks it; the entry that call returns is handed back.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class LiteralRealRule : AbstractDiffRule<IMyLiteralReal>
{
    public LiteralRealRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyLiteralReal baseVal, IMyLiteralReal changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<double>(diffEntry, "Value", baseVal, changedVal, x => x.Value, messages);
		return diffEntry;
	}

}
