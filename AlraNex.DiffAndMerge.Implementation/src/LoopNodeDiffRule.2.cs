/*
 * Compares two loop nodes on one flag, the Decider and seven plural properties. Single values go
 * through CheckPropertySave, while the plural ones go through
 * CheckPropertySaveEnumerableIMyNamedElement. Every call receives the entry returned by the
 * previous call, and the last entry is what Diff returns.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activities::MyLoopNode.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyLoopNode}" />
internal class LoopNodeDiffRule : AbstractDiffRule<IMyLoopNode>
{
    public LoopNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyLoopNode leftElement, IMyLoopNode rightElement, ICollection<InformationEntry> infos)
    {
        entry = this.CheckPropertySave(entry, "IsTestedFirst", leftElement, rightElement, i => i.IsTestedFirst, infos);
        // A property added here needs the helper that matches its shape: the enumerable helper for
        // the plural properties listed in this method, CheckPropertySave for the single ones.
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "BodyOutputs", leftElement, rightElement, i => i.BodyOutputs, infos);
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "BodyParts", leftElement, rightElement, i => i.BodyParts, infos);
        // Decider sits among the plural checks but uses CheckPropertySave, because it is checked
        // as a single value.
        entry = this.CheckPropertySave(entry, "Decider", leftElement, rightElement, i => i.Decider, infos);
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "LoopVariables", leftElement, rightElement, i => i.LoopVariables, infos);
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "LoopVariableInputs", leftElement, rightElement, i => i.LoopVariableInputs, infos);
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "Results", leftElement, rightElement, i => i.Results, infos);
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "SetupParts", leftElement, rightElement, i => i.SetupParts, infos);
        entry = CheckPropertySaveEnumerableIMyNamedElement(entry, "Tests", leftElement, rightElement, i => i.Tests, infos);
        return entry;
    }
}
