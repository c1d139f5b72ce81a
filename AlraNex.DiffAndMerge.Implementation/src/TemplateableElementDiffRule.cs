/*
 * Registers TemplateBindings and TemplateSignature as named getters for diffing
 * IMyTemplateableElement objects.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Templates;

internal class TemplateableElementDiffRule : AbstractDiffRule<IMyTemplateableElement>
{
    public TemplateableElementDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // Unlike the TemplateSignature registration below, this call passes false as a third
        // AddPropertyDiff argument.
        AddPropertyDiff("TemplateBindings", obj => obj.TemplateBindings, false);
        AddPropertyDiff("TemplateSignature", obj => obj.TemplateSignature);
    }
}
