/*
 * Compares two manifestations on a single property, the element they utilize, as one named-element
 * reference through the generic helper. The DiffEntryItem returned by that check is the rule's
 * result.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class ManifestationDiffRule : AbstractDiffRule<IMyManifestation>
{
    public ManifestationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyManifestation baseInstance, IMyManifestation compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=UtilizedElement, ValueType=IMyNamedElement)

        // The type argument is spelled with its full namespace because the Uml2 Classes namespace
        // is not among this file's imports.
        matchResult = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>(matchResult, "UtilizedElement", baseInstance, compareInstance, i => i.UtilizedElement, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=UtilizedElement, ValueType=IMyNamedElement)

        return matchResult;
    }
}
