/*
 * Diff rule for EnumerationLiteral elements. Diff compares the Enumeration property and then the
 * Classifier property through CheckPropertySave, passes the first call's entry into the second,
 * and returns the second call's result.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type EnumerationLiteral have the same Enumeration and Classifier 
/// </summary>
internal class EnumerationLiteralDiffRule : AbstractDiffRule<IMyEnumerationLiteral>
{
    /// <summary>
    /// The constructor only forwards the logger factory to the base class, and the rule declares no
    /// fields of its own.
    /// </summary>
    public EnumerationLiteralDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyEnumerationLiteral leftElement, IMyEnumerationLiteral rightElement, ICollection<InformationEntry> information)
    {
        parent = this.CheckPropertySave(parent, "Enumeration", leftElement, rightElement, obj => obj.Enumeration, information);
        parent = this.CheckPropertySave(parent, "Classifier", leftElement, rightElement, obj => obj.Classifier, information);
        return parent;
    }
}
