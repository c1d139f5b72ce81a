/*
 * Compares two opaque behaviours on Languages and then Bodies through CheckPropertySave. The diff
 * entry is chained from the first call into the second.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class OpaqueBehaviorRule : AbstractDiffRule<IMyOpaqueBehavior>
{
    public OpaqueBehaviorRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyOpaqueBehavior baseVal, IMyOpaqueBehavior changedVal, ICollection<InformationEntry> messages)
	{
		// No type argument is written here, so the compiler infers it from the return type of each
		// selector.
		diffEntry = CheckPropertySave(diffEntry, "Languages", baseVal, changedVal, x => x.Languages, messages);
		diffEntry = CheckPropertySave(diffEntry, "Bodies", baseVal, changedVal, x => x.Bodies, messages);
		return diffEntry;
	}

}
