/*
 * Compares two execution specifications on Start and Finish by passing a diff entry through two
 * base-class checks in turn and returning what the last one gives back.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal sealed class ExecutionSpecificationDiffRule : AbstractDiffRule<IMyExecutionSpecification>
{
    public ExecutionSpecificationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffResult, IMyExecutionSpecification leftObject, IMyExecutionSpecification rightObject, ICollection<InformationEntry> infoList)
    {
        // Each check gets the entry the previous one returned; without the reassignment that
        // result would be dropped.
        diffResult = CheckPropertySave(diffResult, "Start", leftObject, rightObject, x => x.Start, infoList);
        diffResult = CheckPropertySave(diffResult, "Finish", leftObject, rightObject, x => x.Finish, infoList);
        return diffResult;
    }
}
