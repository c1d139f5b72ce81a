/*
 * Diff rule for Comment elements. Diff hands the parent entry to the AnnotatedElements check,
 * passes that check's result on to the Body check, and returns whatever the Body check returned.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type Comment have annotated named elements and a body text
/// </summary>
internal class CommentDiffRule : AbstractDiffRule<IMyComment>
{
    public CommentDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyComment leftElement, IMyComment rightElement, ICollection<InformationEntry> information)
    {
        // The explicit type argument fixes the checked value's type to IMyUmlElement, so the
        // compiler does not infer it from AnnotatedElements.
        parent = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.IMyUmlElement>(parent, "AnnotatedElements", leftElement, rightElement, obj => obj.AnnotatedElements, information);
        parent = this.CheckPropertySave(parent, "Body", leftElement, rightElement, obj => obj.Body, information);
        return parent;
    }
}
