/*
 * Diff rule for execution occurrence specifications that checks only the Execution property of the
 * base and branch specification through the CheckPropertySave helper and passes the item the
 * helper returns back to the caller.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ExecutionOccurrenceSpecificationDiffRule : AbstractDiffRule<IMyExecutionOccurrenceSpecification>
    {
        public ExecutionOccurrenceSpecificationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyExecutionOccurrenceSpecification baseSpecification,
            IMyExecutionOccurrenceSpecification branchSpecification, ICollection<InformationEntry> information)
        {
            // nameof keeps the reported property name in step with the selector, so renaming
            // Execution on the interface updates both.
            result = CheckPropertySave(result, nameof(IMyExecutionOccurrenceSpecification.Execution), baseSpecification,
                branchSpecification, x => x.Execution, information);
            return result;
        }
    }
}
