/*
 * Configures diffing for IMyTemplateParameter by registering three named getters, Default,
 * Signature and ParameteredElement, with AddPropertyDiff once the base constructor has received
 * the logger factory.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Templates;

internal class TemplateParameterDiffRule : AbstractDiffRule<IMyTemplateParameter>
{
    public TemplateParameterDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Default", obj => obj.Default);
        AddPropertyDiff("Signature", obj => obj.Signature);
        AddPropertyDiff("ParameteredElement", obj => obj.ParameteredElement);
    }
}
