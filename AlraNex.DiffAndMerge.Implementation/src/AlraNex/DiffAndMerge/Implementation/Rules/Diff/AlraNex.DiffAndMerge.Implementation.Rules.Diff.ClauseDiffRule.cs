/*
 * Compares a source and a target clause through six checks that pass one DiffEntryItem along and
 * return the final entry. Five properties are collections and go through the enumerable helper:
 * bodies, predecessor clauses, successor clauses, tests and body outputs. Only Decider, a single
 * output pin, uses the generic helper.
 */
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	/// <summary>
	/// Diff rule for Clause instances
	/// </summary>
    internal class ClauseDiffRule : AbstractDiffRule<IMyClause>
    {
        public ClauseDiffRule(ILoggerFactory loggerFactory)
            : base (loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyClause sourceModelElement, IMyClause targetModelElement, ICollection<InformationEntry> informations)
        {
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyClause.Bodies), sourceModelElement, targetModelElement, x => x.Bodies, informations);
			// Decider sits between the enumerable checks; it is the one single-valued property
			// here, typed IMyOutputPin.
			diffEntry = this.CheckPropertySave<IMyOutputPin>(diffEntry, nameof(IMyClause.Decider), sourceModelElement, targetModelElement, x => x.Decider, informations);
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyClause.PredecessorClauses), sourceModelElement, targetModelElement, x => x.PredecessorClauses, informations);
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyClause.SuccessorClauses), sourceModelElement, targetModelElement, x => x.SuccessorClauses, informations);
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyClause.Tests), sourceModelElement, targetModelElement, x => x.Tests, informations);
			// Body outputs are checked last, and the entry returned by this check is the one Diff
			// returns.
			diffEntry = this.CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyClause.BodyOutputs), sourceModelElement, targetModelElement, x => x.BodyOutputs, informations);

            return diffEntry;
        }
    }
}
