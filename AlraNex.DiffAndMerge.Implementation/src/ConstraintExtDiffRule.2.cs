using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type ConstraintExt have the same constraint kind, weight and status
/// </summary>
internal sealed class ConstraintExtDiffRule : AbstractDiffRule<IMyConstraintExt>
{
    public ConstraintExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyConstraintExt leftElement, IMyConstraintExt rightElement, ICollection<InformationEntry> information)
    {
        // Compare property values of both inputs.
        parent = this.CheckPropertySave(parent, "ConstraintKind", leftElement, rightElement, obj => obj.ConstraintKind, information);
        // Weight is checked after kind and receives the node that the kind check returned.
        parent = this.CheckPropertySave(parent, "ConstraintWeight", leftElement, rightElement, obj => obj.ConstraintWeight, information);
        // Status comes last. The node returned here is what the caller gets back, so any property
        // added later must also be chained through parent.
        parent = this.CheckPropertySave(parent, "ConstraintStatus", leftElement, rightElement, obj => obj.ConstraintStatus, information);
        return parent;
    }
}
