/*
 * Sets up a diff rule for IMyParameter by registering five named selectors with AddPropertyDiff in
 * the constructor, all using the two-argument form.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class ParameterDiffRule : AbstractDiffRule<IMyParameter>
{
    public ParameterDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        // Each name string matches the member its lambda selects, so a renamed member needs both
        // updated.
        AddPropertyDiff("Effect", p => p.Effect);
        AddPropertyDiff("IsException", p => p.IsException);
        AddPropertyDiff("IsStream", p => p.IsStream);
        AddPropertyDiff("DefaultValue", p => p.DefaultValue);
        AddPropertyDiff("Direction", p => p.Direction);
    }

}
