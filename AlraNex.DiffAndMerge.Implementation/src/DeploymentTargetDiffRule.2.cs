/*
 * Compares two deployment targets on two collection properties, DeployedElements and then
 * Deployments. Both go through the named-element collection helper, and the DiffEntryItem returned
 * by one check is fed into the next.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class DeploymentTargetDiffRule : AbstractDiffRule<IMyDeploymentTarget>
{
    public DeploymentTargetDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyDeploymentTarget baseInstance, IMyDeploymentTarget compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DeployedElements, ValueType=IEnumerable<IMyNamedElement>)

        // Both properties are IEnumerable<IMyNamedElement>, so neither uses the generic
        // CheckPropertySave. A scalar property added later would use that helper, as the other
        // rules do.
        matchResult = CheckPropertySaveEnumerableIMyNamedElement(matchResult, "DeployedElements", baseInstance, compareInstance, i => i.DeployedElements, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DeployedElements, ValueType=IEnumerable<IMyNamedElement>)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Deployments, ValueType=IEnumerable<IMyNamedElement>)

        // Receives the item returned by the DeployedElements check, and its own result is what the
        // method returns.
        matchResult = CheckPropertySaveEnumerableIMyNamedElement(matchResult, "Deployments", baseInstance, compareInstance, i => i.Deployments, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Deployments, ValueType=IEnumerable<IMyNamedElement>)

        return matchResult;
    }
}
