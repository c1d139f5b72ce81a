/*
 * Compares a source and a target activity edge one property at a time, as a rule built on
 * AbstractDiffRule. The Diff override passes one DiffEntryItem through seven checks. The two
 * collection-valued properties go to the enumerable helper. The five single-valued references go
 * to the generic helper, typed by each property's type. Every check receives the same informations
 * collection.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for ActivityEdge instances
	/// </summary>
    internal class ActivityEdgeDiffRule : AbstractDiffRule<IMyActivityEdge>
    {
        /// <summary>
        /// Hands the logger factory to the base class; the rule keeps no state of its own.
        /// </summary>
        public ActivityEdgeDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyActivityEdge sourceModelElement, IMyActivityEdge targetModelElement, ICollection<InformationEntry> informations)
        {
			// Each call receives the entry returned by the previous call. nameof keeps the
			// property name passed here in step with the interface member if that member is
			// renamed.
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyActivityEdge.InGroups), sourceModelElement, targetModelElement, x => x.InGroups, informations);
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyActivityEdge.RedefinedEdges), sourceModelElement, targetModelElement, x => x.RedefinedEdges, informations);
			diffEntry = this.CheckPropertySave<IMyStructuredActivityNode>(diffEntry, nameof(IMyActivityEdge.InStructuredNode), sourceModelElement, targetModelElement, x => x.InStructuredNode, informations);
			diffEntry = this.CheckPropertySave<IMyInterruptibleActivityRegion>(diffEntry, nameof(IMyActivityEdge.Interrupts), sourceModelElement, targetModelElement, x => x.Interrupts, informations);
			diffEntry = this.CheckPropertySave<IMyValueSpecification>(diffEntry, nameof(IMyActivityEdge.Weight), sourceModelElement, targetModelElement, x => x.Weight, informations);
			diffEntry = this.CheckPropertySave<IMyValueSpecification>(diffEntry, nameof(IMyActivityEdge.Guard), sourceModelElement, targetModelElement, x => x.Guard, informations);
			diffEntry = this.CheckPropertySave<IMyActivity>(diffEntry, nameof(IMyActivityEdge.Activity), sourceModelElement, targetModelElement, x => x.Activity, informations);

            return diffEntry;
        }
    }
}
