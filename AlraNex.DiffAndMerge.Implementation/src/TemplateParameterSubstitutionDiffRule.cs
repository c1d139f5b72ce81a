/*
 * Configures diffing for IMyTemplateParameterSubstitution: Actual, Formal and TemplateBinding are
 * each registered with AddPropertyDiff as a name paired with a getter lambda, after the base
 * constructor runs.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Templates;

internal class TemplateParameterSubstitutionDiffRule : AbstractDiffRule<IMyTemplateParameterSubstitution>
{
    public TemplateParameterSubstitutionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Actual", obj => obj.Actual);
        AddPropertyDiff("Formal", obj => obj.Formal);
        AddPropertyDiff("TemplateBinding", obj => obj.TemplateBinding);
    }
}
