/*
 * Sets up how diagram objects are compared. The constructor ignores Cx and Cy, each with a reason
 * string, and registers ten scalar properties by name with selector lambdas. It then attaches
 * nested rules for graph nodes and graph edges.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;

using System;

internal class DiagramDiffRule : AbstractDiffRule<IMyDiagram>
{
  public DiagramDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    IgnoreProperty("Cx", "Not important");
    IgnoreProperty("Cy", "Not important");
    // Enum properties are boxed to System.Enum so one delegate shape fits any enum type.
    AddPropertyDiff("DiagramType", diagram => diagram.DiagramType);
    AddPropertyDiff("HighlightImports", diagram => diagram.HighlightImports);
    AddPropertyDiff("IsLocked", diagram => diagram.IsLocked);
    AddPropertyDiff("Orientation", diagram => diagram.Orientation);
    AddPropertyDiff("Scale", diagram => diagram.Scale);
    AddPropertyDiff("ShowDetails", diagram => diagram.ShowDetails);
    AddPropertyDiff("ShowPrivate", diagram => diagram.ShowPrivate);
    AddPropertyDiff("ShowProtected", diagram => diagram.ShowProtected);
    AddPropertyDiff("ShowPublic", diagram => diagram.ShowPublic);
    AddPropertyDiff("ShowPackageContents", diagram => diagram.ShowPackageContents);
    // Graph nodes and edges are compared through their own rule instances, and each is built from
    // this rule's logger factory. The trailing false matches every other IEnumerable registration
    // in these rules.
    AddSubElementPropertyDiff<IMyGraphNode>("GraphNodes", diagram => diagram.GraphNodes, new GraphNodeDiffRule(loggerFactory), false);
    AddSubElementPropertyDiff<IMyGraphEdge>("GraphEdges", diagram => diagram.GraphEdges, new GraphEdgeDiffRule(loggerFactory), false);
  }
}
