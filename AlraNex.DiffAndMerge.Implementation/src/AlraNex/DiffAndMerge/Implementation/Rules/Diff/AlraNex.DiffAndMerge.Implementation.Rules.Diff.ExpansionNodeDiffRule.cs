/*
 * Compares a source and a target expansion node on its two expansion region references, one for
 * input and one for output. Each is checked through the generic helper typed as
 * IMyExpansionRegion, and the entry is passed from one check to the next and then returned.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ExpansionNode instances
	/// </summary>
    internal class ExpansionNodeDiffRule : AbstractDiffRule<IMyExpansionNode>
    {
        public ExpansionNodeDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyExpansionNode sourceModelElement, IMyExpansionNode targetModelElement, ICollection<InformationEntry> informations)
        {
			// RegionAsInput and RegionAsOutput are checked separately, so each is passed under its
			// own property name.
			diffEntry = this.CheckPropertySave<IMyExpansionRegion>(diffEntry, nameof(IMyExpansionNode.RegionAsInput), sourceModelElement, targetModelElement, x => x.RegionAsInput, informations);
			diffEntry = this.CheckPropertySave<IMyExpansionRegion>(diffEntry, nameof(IMyExpansionNode.RegionAsOutput), sourceModelElement, targetModelElement, x => x.RegionAsOutput, informations);

            return diffEntry;
        }
    }
}
