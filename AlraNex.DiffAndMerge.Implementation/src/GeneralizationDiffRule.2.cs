/*
 * Diff rule for Generalization elements. Diff checks IsSubstitutable, General and Specific in that
 * order and returns the entry from the Specific check. Each call takes the parent entry returned
 * by the call before it.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type Generalization have the same 'is substitutable' value, general and specific
/// </summary>
internal class GeneralizationDiffRule : AbstractDiffRule<IMyGeneralization>
{
    public GeneralizationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyGeneralization leftElement, IMyGeneralization rightElement, ICollection<InformationEntry> information)
    {
        // The string label and the selector lambda are separate arguments, and neither is derived
        // from the other. A renamed property therefore needs both of them updated.
        parent = this.CheckPropertySave(parent, "IsSubstitutable", leftElement, rightElement, obj => obj.IsSubstitutable, information);
        parent = this.CheckPropertySave(parent, "General", leftElement, rightElement, obj => obj.General, information);
        parent = this.CheckPropertySave(parent, "Specific", leftElement, rightElement, obj => obj.Specific, information);
        return parent;
    }
}
