/*
 * Diff rule for GeneralizationSet elements. Diff threads the parent entry through four checks in
 * turn and returns the result of the last one. IsCovering, IsDisjoint and Powertype go through
 * CheckPropertySave, and Generalizations goes through the enumerable helper.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type GeneralizationSet have the same covering and disjoint flags, powertype and generalizations
/// </summary>
internal class GeneralizationSetDiffRule : AbstractDiffRule<IMyGeneralizationSet>
{
    public GeneralizationSetDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyGeneralizationSet leftElement, IMyGeneralizationSet rightElement, ICollection<InformationEntry> information)
    {
        parent = this.CheckPropertySave(parent, "IsCovering", leftElement, rightElement, obj => obj.IsCovering, information);
        parent = this.CheckPropertySave(parent, "IsDisjoint", leftElement, rightElement, obj => obj.IsDisjoint, information);
        parent = this.CheckPropertySave(parent, "Powertype", leftElement, rightElement, obj => obj.Powertype, information);
        // Generalizations is the only property in this rule that uses
        // CheckPropertySaveEnumerableIMyNamedElement. It is called without the this qualifier,
        // which makes no difference to the call.
        parent = CheckPropertySaveEnumerableIMyNamedElement(parent, "Generalizations", leftElement, rightElement, obj => obj.Generalizations, information);
        return parent;
    }
}
