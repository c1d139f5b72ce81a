/*
 * Compares the Parameter reference of a source and a target activity parameter node with a single
 * generic check and returns the entry that check produces.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ActivityParameterNode instances
	/// </summary>
    internal class ActivityParameterNodeDiffRule : AbstractDiffRule<IMyActivityParameterNode>
    {
        public ActivityParameterNodeDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyActivityParameterNode sourceModelElement, IMyActivityParameterNode targetModelElement, ICollection<InformationEntry> informations)
        {
			// Only this one property is checked here; the entry passed in goes to the helper, and
			// its return value is what Diff hands back.
			diffEntry = this.CheckPropertySave<IMyParameter>(diffEntry, nameof(IMyActivityParameterNode.Parameter), sourceModelElement, targetModelElement, x => x.Parameter, informations);

            return diffEntry;
        }
    }
}
