/*
 * Adds three extension attributes of a constraint to the compared properties: kind, weight and
 * status, each registered in the two-argument form.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

/// <summary>
/// Sealed, so no subclass can add to these three registrations.
/// </summary>
sealed class ConstraintExtDiffRule : AbstractDiffRule<IMyConstraintExt>
{
    public ConstraintExtDiffRule(ILoggerFactory loggerFactory)
        :base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyConstraintExt.ConstraintKind), obj => obj.ConstraintKind);
        AddPropertyDiff(nameof(IMyConstraintExt.ConstraintWeight), obj => obj.ConstraintWeight);
        AddPropertyDiff(nameof(IMyConstraintExt.ConstraintStatus), obj => obj.ConstraintStatus);
    }
}
