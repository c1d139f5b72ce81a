/*
 * Configures diffing for IMyTemplateSignature: TemplatableElement is registered with
 * AddPropertyDiff, and OwnedParameters is passed to IgnoreProperty with the reason that structure
 * handling covers it.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Templates;

internal class TemplateSignatureDiffRule : AbstractDiffRule<IMyTemplateSignature>
{
    public TemplateSignatureDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("TemplatableElement", obj => obj.TemplatableElement);
        IgnoreProperty("OwnedParameters", "Handled by structure");
    }
}
