/*
 * Diff rule for transitions that runs six property checks over two transitions: Source, Target,
 * Guard, Kind and Behavior through the single-value helper, then the Triggers collection through
 * the enumerable named-element helper. Each check receives the item returned by the one before, so
 * the result flows through all six in order, and the last return is what the caller gets.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal class TransitionDiffRule : AbstractDiffRule<IMyTransition>
    {
        public TransitionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyTransition transition1, IMyTransition transition2, ICollection<InformationEntry> information)
        {
            result = CheckPropertySave(result, nameof(IMyTransition.Source), transition1, transition2, x => x.Source, information);
            result = CheckPropertySave(result, nameof(IMyTransition.Target), transition1, transition2, x => x.Target, information);
            result = CheckPropertySave(result, nameof(IMyTransition.Guard), transition1, transition2, x => x.Guard, information);
            result = CheckPropertySave(result, nameof(IMyTransition.Kind), transition1, transition2, x => x.Kind, information);
            result = CheckPropertySave(result, nameof(IMyTransition.Behavior), transition1, transition2, x => x.Behavior, information);
            // Triggers is a collection, so it goes to the enumerable named-element variant rather
            // than to CheckPropertySave.
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyTransition.Triggers), transition1, transition2, x => x.Triggers, information);
            return result;
        }
    }
}
