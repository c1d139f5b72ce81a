/*
 * Diff rule for vertices that checks the Outgoings and Incomings collections with the enumerable
 * named-element helper and then the StateMachine reference with the single-value helper. The
 * result item passes through the three calls in order, and the last call's return is the method's
 * result.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class VertexDiffRule : AbstractDiffRule<IMyVertex>
    {
        public VertexDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyVertex vertex1, IMyVertex vertex2, ICollection<InformationEntry> information)
        {
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyVertex.Outgoings), vertex1, vertex2, x => x.Outgoings, information);
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyVertex.Incomings), vertex1, vertex2, x => x.Incomings, information);
            // StateMachine is checked last and receives the item left by both collection checks.
            result = CheckPropertySave(result, nameof(IMyVertex.StateMachine), vertex1, vertex2, x => x.StateMachine, information);
            return result;
        }
    }
}
