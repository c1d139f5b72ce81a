/*
 * Configures diffing for IMyStructuralFeature with a single registered property, IsReadOnly, read
 * through a lambda and named by the string passed with it.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class StructuralFeatureDiffRule : AbstractDiffRule<IMyStructuralFeature>
{
    public StructuralFeatureDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("IsReadOnly", obj => obj.IsReadOnly);
    }
}
