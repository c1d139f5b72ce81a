/*
 * Compares two boolean literals on their single Value property. The selector reads it as bool from
 * each side, and CheckPropertySave checks it; the entry that call returns becomes the rule's
 * result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class LiteralBooleanRule : AbstractDiffRule<IMyLiteralBoolean>
{
    public LiteralBooleanRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyLiteralBoolean baseVal, IMyLiteralBoolean changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<bool>(diffEntry, "Value", baseVal, changedVal, x => x.Value, messages);
		return diffEntry;
	}

}
