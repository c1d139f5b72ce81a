/*
 * Diff rule for the extended state element that checks the Classifier reference and then three
 * operation collections (do, entry and exit) of a base and a branch state. The single-value helper
 * handles Classifier and the enumerable named-element helper handles the collections. Each call
 * takes the item the previous one returned, and the last one is handed back.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal class StateExtDiffRule : AbstractDiffRule<IMyStateExt>
    {
        public StateExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyStateExt baseState, IMyStateExt branchState, ICollection<InformationEntry> information)
        {
            result = CheckPropertySave(result, nameof(IMyStateExt.Classifier), baseState, branchState, x => x.Classifier, information);
            // The three collection checks differ only in property name and selector, so another
            // operation list would be added with a matching nameof and selector in the same form.
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyStateExt.DoOperations), baseState, branchState, x => x.DoOperations, information);
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyStateExt.EntryOperations), baseState, branchState, x => x.EntryOperations, information);
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyStateExt.ExitOperations), baseState, branchState, x => x.ExitOperations, information);
            return result;
        }
    }
}
