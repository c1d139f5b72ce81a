/*
 * Diff rule for Constraint elements. Diff hands the parent entry to a check of Specification,
 * passes that call's result to a check of ConstrainedElements, and returns the final result. Each
 * check therefore receives the entry that the previous one returned.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type Constraint have a specification and constrained elements
/// </summary>
internal class ConstraintDiffRule : AbstractDiffRule<IMyConstraint>
{
    public ConstraintDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyConstraint leftElement, IMyConstraint rightElement, ICollection<InformationEntry> information)
    {
        parent = this.CheckPropertySave(parent, "Specification", leftElement, rightElement, obj => obj.Specification, information);
        // ConstrainedElements is compared with the separate enumerable helper rather than with
        // CheckPropertySave.
        parent = CheckPropertySaveEnumerableIMyNamedElement(parent, "ConstrainedElements", leftElement, rightElement, obj => obj.ConstrainedElements, information);
        return parent;
    }
}
