/*
 * Compares two opaque expressions on Bodies and then Languages through CheckPropertySave. The
 * entry returned by the first check is passed into the second, and the second one's result is
 * returned.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class OpaqueExpressionRule : AbstractDiffRule<IMyOpaqueExpression>
{
    public OpaqueExpressionRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyOpaqueExpression baseVal, IMyOpaqueExpression changedVal, ICollection<InformationEntry> messages)
	{
        // Without an explicit type argument, the compiler infers the checked type from what each
        // selector returns.
        diffEntry = CheckPropertySave(diffEntry, "Bodies", baseVal, changedVal, x => x.Bodies, messages);

		diffEntry = CheckPropertySave(diffEntry, "Languages", baseVal, changedVal, x => x.Languages, messages);
		return diffEntry;
	}

}
