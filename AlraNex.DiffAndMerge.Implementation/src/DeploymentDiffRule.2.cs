/*
 * Compares two deployments on three properties in a fixed order: the configuration as one
 * specification value, the deployed artifacts as a named-element collection, and the location as
 * one deployment target. Each check receives the DiffEntryItem returned by the previous one, and
 * the item returned by the last check is the rule's result.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class DeploymentDiffRule : AbstractDiffRule<IMyDeployment>
{
    public DeploymentDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyDeployment baseInstance, IMyDeployment compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Configurations, ValueType=IMyDeploymentSpecification)

        // Configurations is typed as a single IMyDeploymentSpecification, so despite its plural
        // name it goes through the generic helper and is compared as one value.
        matchResult = CheckPropertySave<IMyDeploymentSpecification>(matchResult, "Configurations", baseInstance, compareInstance, i => i.Configurations, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Configurations, ValueType=IMyDeploymentSpecification)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DeployedArtifacts, ValueType=IEnumerable<IMyNamedElement>)

        // DeployedArtifacts is an IEnumerable<IMyNamedElement>, which the generic helper is not
        // used for here. This call builds on the item returned by the Configurations check.
        matchResult = CheckPropertySaveEnumerableIMyNamedElement(matchResult, "DeployedArtifacts", baseInstance, compareInstance, i => i.DeployedArtifacts, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DeployedArtifacts, ValueType=IEnumerable<IMyNamedElement>)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Location, ValueType=IMyDeploymentTarget)

        // Location is handed to the generic helper as one IMyDeploymentTarget value. No
        // DeploymentTargetDiffRule is created for it, unlike the child rules DiagramDiffRule
        // builds for its graph collections.
        matchResult = CheckPropertySave<IMyDeploymentTarget>(matchResult, "Location", baseInstance, compareInstance, i => i.Location, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Location, ValueType=IMyDeploymentTarget)

        return matchResult;
    }
}
