/*
 * Compares two graph edges of a diagram on three properties in order: the hidden flag, the model
 * element the edge refers to, and the waypoint list. Each check takes the DiffEntryItem returned
 * by the one before. DiagramDiffRule creates this rule for its GraphEdges collection.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class GraphEdgeDiffRule : AbstractDiffRule<IMyGraphEdge>
{
    public GraphEdgeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyGraphEdge baseInstance, IMyGraphEdge compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=IsHidden, ValueType=bool)

        matchResult = CheckPropertySave<bool>(matchResult, "IsHidden", baseInstance, compareInstance, i => i.IsHidden, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=IsHidden, ValueType=bool)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Element, ValueType=IMyNamedElement)

        // IMyNamedElement is written with its full namespace because this file imports only the
        // DiagramInterchange model namespace, not the Uml2 Classes one.
        matchResult = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>(matchResult, "Element", baseInstance, compareInstance, i => i.Element, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Element, ValueType=IMyNamedElement)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=WayPoints, ValueType=IEnumerable<ICollection<double>>)

        // WayPoints is a sequence of double collections, so it uses its own helper instead of the
        // generic CheckPropertySave. Its result is the item this method returns.
        matchResult = CheckPropertySaveICollectionDouble(matchResult, "WayPoints", baseInstance, compareInstance, i => i.WayPoints, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=WayPoints, ValueType=IEnumerable<ICollection<double>>)

        return matchResult;
    }
}
