/*
 * Diff rule for InterfaceRealization elements. Diff checks Contract and then
 * ImplementingClassifier, passes the first call's entry into the second, and returns the second
 * call's result.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type InterfaceRealization have the same contract and implementing classifier
/// </summary>
internal class InterfaceRealizationDiffRule : AbstractDiffRule<IMyInterfaceRealization>
{
    public InterfaceRealizationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyInterfaceRealization leftElement, IMyInterfaceRealization rightElement, ICollection<InformationEntry> information)
    {
        // Both calls share one information collection. Whatever the helper places there during the
        // Contract check is still present when the ImplementingClassifier check runs.
        parent = this.CheckPropertySave(parent, "Contract", leftElement, rightElement, obj => obj.Contract, information);
        parent = this.CheckPropertySave(parent, "ImplementingClassifier", leftElement, rightElement, obj => obj.ImplementingClassifier, information);
        return parent;
    }
}
