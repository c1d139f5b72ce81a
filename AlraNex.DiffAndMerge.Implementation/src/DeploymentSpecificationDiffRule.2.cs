/*
 * Compares two deployment specifications on their two string properties, DeploymentLocation and
 * then ExecutionLocation. The DiffEntryItem returned by the first check is passed into the second,
 * and the second check's result is returned.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class DeploymentSpecificationDiffRule : AbstractDiffRule<IMyDeploymentSpecification>
{
    public DeploymentSpecificationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyDeploymentSpecification baseInstance, IMyDeploymentSpecification compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DeploymentLocation, ValueType=string)

        // Both locations are plain strings checked through the generic helper. The quoted label
        // and the selector name the same property and must be kept in step when either is renamed.
        matchResult = CheckPropertySave<string>(matchResult, "DeploymentLocation", baseInstance, compareInstance, i => i.DeploymentLocation, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DeploymentLocation, ValueType=string)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ExecutionLocation, ValueType=string)

        // Takes the item returned by the DeploymentLocation check, so both checks end up in the
        // item this method returns.
        matchResult = CheckPropertySave<string>(matchResult, "ExecutionLocation", baseInstance, compareInstance, i => i.ExecutionLocation, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ExecutionLocation, ValueType=string)

        return matchResult;
    }
}
