/*
 * Diff rule for combined fragments that checks one property, InteractionOperator, of a base and a
 * branch fragment through CheckPropertySave and returns the DiffEntryItem that the helper yields.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal class CombinedFragmentDiffRule : AbstractDiffRule<IMyCombinedFragment>
    {
        public CombinedFragmentDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// The incoming result goes to the helper with a nameof property name and a selector, and
        /// the helper's return value replaces it, so the caller receives whatever the check
        /// produced.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem result, IMyCombinedFragment baseFragment,
            IMyCombinedFragment branchFragment, ICollection<InformationEntry> information)
        {
            result = CheckPropertySave(result, nameof(IMyCombinedFragment.InteractionOperator), baseFragment,
                branchFragment, x => x.InteractionOperator, information);
            return result;
        }
    }
}
