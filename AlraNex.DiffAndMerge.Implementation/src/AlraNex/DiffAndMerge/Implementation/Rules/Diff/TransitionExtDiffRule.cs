/*
 * Diff rule for the extended transition element that checks GuardExpression and then
 * HasBehaviorAsEffect of two transitions, passing the result item from the first check into the
 * second.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal class TransitionExtDiffRule : AbstractDiffRule<IMyTransitionExt>
    {
        public TransitionExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyTransitionExt transitionExt1, IMyTransitionExt transitionExt2, ICollection<InformationEntry> information)
        {
            result = CheckPropertySave(result, nameof(IMyTransitionExt.GuardExpression), transitionExt1, transitionExt2, x => x.GuardExpression, information);
            // Takes the item returned by the GuardExpression check, so both checks act on one
            // chain and the caller sees the second check's return value.
            result = CheckPropertySave(result, nameof(IMyTransitionExt.HasBehaviorAsEffect), transitionExt1, transitionExt2, x => x.HasBehaviorAsEffect, information);
            return result;
        }
    }
}
