/*
 * Compares two artifacts in two checks, the file name as one string value and then the
 * manifestations as a collection of named elements, passing one DiffEntryItem through both and
 * returning the last one.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class ArtifactDiffRule : AbstractDiffRule<IMyArtifact>
{
    public ArtifactDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyArtifact baseInstance, IMyArtifact compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=FileName, ValueType=string)

        // The lambda is passed along with both instances rather than a value read here, so the
        // base helper reads FileName itself. The quoted label is separate from the selector and
        // must be renamed along with the property.
        matchResult = CheckPropertySave<string>(matchResult, "FileName", baseInstance, compareInstance, i => i.FileName, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=FileName, ValueType=string)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Manifestations, ValueType=IEnumerable<IMyNamedElement>)

        // Manifestations is a collection, so it goes through the enumerable helper instead of the
        // generic one. Its input is the item returned by the FileName check.
        matchResult = CheckPropertySaveEnumerableIMyNamedElement(matchResult, "Manifestations", baseInstance, compareInstance, i => i.Manifestations, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Manifestations, ValueType=IEnumerable<IMyNamedElement>)

        return matchResult;
    }
}
