/*
 * Compares a source and a target activity group by passing one DiffEntryItem through three checks
 * in turn and returning the last result. SubGroups is a collection and uses the enumerable helper.
 * SuperGroup and InActivity are single references checked through the generic helper, with the
 * type argument matching each property.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ActivityGroup instances
	/// </summary>
    internal class ActivityGroupDiffRule : AbstractDiffRule<IMyActivityGroup>
    {
        public ActivityGroupDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyActivityGroup sourceModelElement, IMyActivityGroup targetModelElement, ICollection<InformationEntry> informations)
        {
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyActivityGroup.SubGroups), sourceModelElement, targetModelElement, x => x.SubGroups, informations);
			// The selector lambda reads the same property from both elements, so the source and
			// target values are fetched the same way.
			diffEntry = this.CheckPropertySave<IMyActivityGroup>(diffEntry, nameof(IMyActivityGroup.SuperGroup), sourceModelElement, targetModelElement, x => x.SuperGroup, informations);
			diffEntry = this.CheckPropertySave<IMyActivity>(diffEntry, nameof(IMyActivityGroup.InActivity), sourceModelElement, targetModelElement, x => x.InActivity, informations);

            return diffEntry;
        }
    }
}
