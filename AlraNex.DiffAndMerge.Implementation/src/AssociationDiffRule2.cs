/*
 * Diff rule for IMyAssociation that adds a property diff for IsDerived and ignores OwnedEnds with
 * the reason "Handled by structure".
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class AssociationDiffRule2 : AbstractDiffRule<IMyAssociation>
{
    public AssociationDiffRule2(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("IsDerived", x => x.IsDerived);
        IgnoreProperty("OwnedEnds", "Handled by structure");
    }
}
