/*
 * Compares two conditional nodes on their IsAssured and IsDeterminate flags, each through the
 * generic helper with T set to bool. One DiffEntryItem passes from the first check to the second
 * and is then returned.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ConditionalNode instances
	/// </summary>
    internal class ConditionalNodeDiffRule : AbstractDiffRule<IMyConditionalNode>
    {
        public ConditionalNodeDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyConditionalNode sourceModelElement, IMyConditionalNode targetModelElement, ICollection<InformationEntry> informations)
        {
			// Only these two boolean properties are examined in this rule; both checks share the
			// caller's informations collection.
			diffEntry = this.CheckPropertySave<bool>(diffEntry, nameof(IMyConditionalNode.IsAssured), sourceModelElement, targetModelElement, x => x.IsAssured, informations);
			diffEntry = this.CheckPropertySave<bool>(diffEntry, nameof(IMyConditionalNode.IsDeterminate), sourceModelElement, targetModelElement, x => x.IsDeterminate, informations);

            return diffEntry;
        }
    }
}
