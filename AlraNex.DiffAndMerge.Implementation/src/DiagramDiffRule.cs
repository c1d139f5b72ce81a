using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;

using System;

/// <summary>
/// Diff rule for diagrams. It lists which diagram properties count as changes and passes graph
/// nodes and edges to their own rules.
/// </summary>
internal class DiagramDiffRule : AbstractDiffRule<IMyDiagram>
{
  public DiagramDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    // Cx and Cy are excluded, so diagrams that differ only in these values get no property
    // difference from this rule.
    IgnoreProperty("Cx", "Not important");
    IgnoreProperty("Cy", "Not important");
    // Enum properties are boxed to System.Enum so one delegate shape fits any enum type. The
    // explicit delegate casts pick the AddPropertyDiff overload by return type.
    AddPropertyDiff("DiagramType", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, System.Enum>)(diagram => (Enum)diagram.DiagramType));
    AddPropertyDiff("HighlightImports", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.HighlightImports));
    AddPropertyDiff("IsLocked", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.IsLocked));
    AddPropertyDiff("Orientation", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, System.Enum>)(diagram => (Enum)diagram.Orientation));
    AddPropertyDiff("Scale", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, long>)(diagram => diagram.Scale));
    AddPropertyDiff("ShowDetails", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.ShowDetails));
    AddPropertyDiff("ShowPrivate", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.ShowPrivate));
    AddPropertyDiff("ShowProtected", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.ShowProtected));
    AddPropertyDiff("ShowPublic", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.ShowPublic));
    AddPropertyDiff("ShowPackageContents", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, bool>)(diagram => diagram.ShowPackageContents));
    // Nodes and edges are compared through child rules built with the same logger factory. Each
    // name string must stay in step with the member its lambda reads.
    AddSubElementPropertyDiff<IMyGraphNode>("GraphNodes", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, System.Collections.Generic.IEnumerable<MelteBex.DataModels.WeltaTro.MetaData.IModelObject>>)(diagram => diagram.GraphNodes), new GraphNodeDiffRule(loggerFactory), false);
    AddSubElementPropertyDiff<IMyGraphEdge>("GraphEdges", (System.Func<MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram, System.Collections.Generic.IEnumerable<MelteBex.DataModels.WeltaTro.MetaData.IModelObject>>)(diagram => diagram.GraphEdges), new GraphEdgeDiffRule(loggerFactory), false);
  }
}
