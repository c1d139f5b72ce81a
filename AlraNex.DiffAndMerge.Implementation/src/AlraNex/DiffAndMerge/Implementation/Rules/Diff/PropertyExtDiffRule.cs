/*
 * Sets up a diff rule for IMyPropertyExt that registers PropertyKind and OwningClassifier with
 * AddPropertyDiff.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class PropertyExtDiffRule : AbstractDiffRule<IMyPropertyExt>
{
    public PropertyExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("PropertyKind", p => p.PropertyKind);
        AddPropertyDiff("OwningClassifier", p => p.OwningClassifier);
    }

}
