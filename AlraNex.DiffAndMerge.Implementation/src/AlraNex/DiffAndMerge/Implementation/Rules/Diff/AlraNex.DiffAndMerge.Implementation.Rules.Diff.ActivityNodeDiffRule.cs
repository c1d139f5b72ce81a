/*
 * Compares a source and a target activity node through three checks that pass one DiffEntryItem
 * along and return it. The outgoing and incoming edge collections go through the enumerable
 * helper. The owning activity goes through the generic helper typed as IMyActivity. All three
 * checks receive the same informations collection from the caller.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ActivityNode instances
	/// </summary>
    internal class ActivityNodeDiffRule : AbstractDiffRule<IMyActivityNode>
    {
        public ActivityNodeDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyActivityNode sourceModelElement, IMyActivityNode targetModelElement, ICollection<InformationEntry> informations)
        {
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyActivityNode.Outgoings), sourceModelElement, targetModelElement, x => x.Outgoings, informations);
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyActivityNode.Incomings), sourceModelElement, targetModelElement, x => x.Incomings, informations);
			// Typed as IMyActivity so that the helper's type parameter matches the value the
			// lambda returns.
			diffEntry = this.CheckPropertySave<IMyActivity>(diffEntry, nameof(IMyActivityNode.Activity), sourceModelElement, targetModelElement, x => x.Activity, informations);

            return diffEntry;
        }
    }
}
