/*
 * Compares a source and a target activity partition through four checks run in sequence on one
 * DiffEntryItem. Sub-partitions form a collection handled by the enumerable helper. The super
 * partition is a single reference. The two flags are plain bool values passed to the same generic
 * helper with T set to bool.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ActivityPartition instances
	/// </summary>
    internal class ActivityPartitionDiffRule : AbstractDiffRule<IMyActivityPartition>
    {
        public ActivityPartitionDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyActivityPartition sourceModelElement, IMyActivityPartition targetModelElement, ICollection<InformationEntry> informations)
        {
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyActivityPartition.SubPartitions), sourceModelElement, targetModelElement, x => x.SubPartitions, informations);
			diffEntry = this.CheckPropertySave<IMyActivityPartition>(diffEntry, nameof(IMyActivityPartition.SuperPartition), sourceModelElement, targetModelElement, x => x.SuperPartition, informations);
			// IsDimension and IsExternal are value-typed, so the generic helper is used with bool
			// rather than with a model element type.
			diffEntry = this.CheckPropertySave<bool>(diffEntry, nameof(IMyActivityPartition.IsDimension), sourceModelElement, targetModelElement, x => x.IsDimension, informations);
			diffEntry = this.CheckPropertySave<bool>(diffEntry, nameof(IMyActivityPartition.IsExternal), sourceModelElement, targetModelElement, x => x.IsExternal, informations);

            return diffEntry;
        }
    }
}
