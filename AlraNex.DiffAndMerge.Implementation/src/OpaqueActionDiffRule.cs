/*
 * Has the base diff rule compare opaque actions by Bodies and Languages, both passed false, and
 * marks InputValues and OutputValues ignored as handled by structure.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

internal class OpaqueActionDiffRule : AbstractDiffRule<IMyOpaqueAction>
{
    public OpaqueActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Bodies", x => x.Bodies, false );

        AddPropertyDiff("Languages", x => x.Languages, false );

        IgnoreProperty("InputValues", "Handled by structure");

        IgnoreProperty("OutputValues", "Handled by structure");
    }
}
