/*
 * Compares two diagrams in two stages. First come nine display and layout settings, each compared
 * as a single value through the generic helper. Then the graph nodes and graph edges are handed as
 * child collections to GraphNodeDiffRule and GraphEdgeDiffRule. One DiffEntryItem is threaded
 * through all eleven calls in order, each taking the item the previous call returned, and the
 * final item is the result. The two child rules are built on every call from the logger factory
 * this rule received in its constructor.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class DiagramDiffRule : AbstractDiffRule<IMyDiagram>
{
    public DiagramDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyDiagram baseInstance, IMyDiagram compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DiagramType, ValueType=DiagramTypes)

        // The type argument of each generic check matches the property type named in its region:
        // DiagramTypes here, DiagramOrientationKinds for Orientation, long for Scale and bool for
        // the flags.
        matchResult = CheckPropertySave<DiagramTypes>(matchResult, "DiagramType", baseInstance, compareInstance, i => i.DiagramType, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=DiagramType, ValueType=DiagramTypes)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=HighlightImports, ValueType=bool)

        matchResult = CheckPropertySave<bool>(matchResult, "HighlightImports", baseInstance, compareInstance, i => i.HighlightImports, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=HighlightImports, ValueType=bool)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=IsLocked, ValueType=bool)

        matchResult = CheckPropertySave<bool>(matchResult, "IsLocked", baseInstance, compareInstance, i => i.IsLocked, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=IsLocked, ValueType=bool)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Orientation, ValueType=DiagramOrientationKinds)

        matchResult = CheckPropertySave<DiagramOrientationKinds>(matchResult, "Orientation", baseInstance, compareInstance, i => i.Orientation, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Orientation, ValueType=DiagramOrientationKinds)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Scale, ValueType=long)

        matchResult = CheckPropertySave<long>(matchResult, "Scale", baseInstance, compareInstance, i => i.Scale, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Scale, ValueType=long)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowDetails, ValueType=bool)

        // The visibility flags are checked one by one. A diagram whose ShowPrivate and
        // ShowProtected both change, for example true to false, therefore differs in two separate
        // checks rather than in one combined value.
        matchResult = CheckPropertySave<bool>(matchResult, "ShowDetails", baseInstance, compareInstance, i => i.ShowDetails, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowDetails, ValueType=bool)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowPrivate, ValueType=bool)

        matchResult = CheckPropertySave<bool>(matchResult, "ShowPrivate", baseInstance, compareInstance, i => i.ShowPrivate, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowPrivate, ValueType=bool)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowProtected, ValueType=bool)

        matchResult = CheckPropertySave<bool>(matchResult, "ShowProtected", baseInstance, compareInstance, i => i.ShowProtected, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowProtected, ValueType=bool)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowPublic, ValueType=bool)

        matchResult = CheckPropertySave<bool>(matchResult, "ShowPublic", baseInstance, compareInstance, i => i.ShowPublic, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ShowPublic, ValueType=bool)

        #region CodePatterns.ml::RuleMapping_CheckSubProperty_Paste(Property=GraphNodes, ValueType=GraphNodes, DiffClass=IMyGraphNode)

        // Unlike the scalar checks, the collections are read here, before the call. The
        // null-conditional operator yields a null collection for a missing diagram instead of
        // throwing, while the scalar checks pass the instances themselves and leave that case to
        // the helper. A fresh GraphNodeDiffRule is constructed on every Diff call using the
        // inherited loggerFactory and is given to CheckSubProperties for the node elements.
        matchResult = CheckSubProperties(matchResult, "GraphNodes", baseInstance?.GraphNodes, compareInstance?.GraphNodes, infoEntries, new GraphNodeDiffRule(loggerFactory));

        #endregion CodePatterns.ml::RuleMapping_CheckSubProperty_Paste(Property=GraphNodes, ValueType=GraphNodes, DiffClass=IMyGraphNode)
        #region CodePatterns.ml::RuleMapping_CheckSubProperty_Paste(Property=GraphEdges, ValueType=GraphEdges, DiffClass=IMyGraphEdge)

        // Edges come after nodes and follow the same pattern with a new GraphEdgeDiffRule. The
        // item passed in already carries the result of the node comparison.
        matchResult = CheckSubProperties(matchResult, "GraphEdges", baseInstance?.GraphEdges, compareInstance?.GraphEdges, infoEntries, new GraphEdgeDiffRule(loggerFactory));

        #endregion CodePatterns.ml::RuleMapping_CheckSubProperty_Paste(Property=GraphEdges, ValueType=GraphEdges, DiffClass=IMyGraphEdge)

        return matchResult;
    }
}
