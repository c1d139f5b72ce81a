#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Enums;
#endif
using AlraNex.Blazor.Models.TreeViewer;

namespace AlraNex.Blazor.Models
{
   /// <summary>
   /// Current selection across the tree, diagram and property views.
   /// </summary>
   public class SelectionVm
   {
      public string ImpactedElement { get; set; }
      public string ImpactedDiagram { get; set; }
      public string ShownDiagramInDiagramViewer { get; set; }
      public TreeNodeVm TreeNode { get; set; }
      public string DiagramElement { get; set; }
      public string SubElement { get; set; }

      public string DiagramObject { get; internal set; }

      public string HighlightedElement { get; set; }

      /// <summary>
      /// These checks treat only null as absent, so an empty string counts as set.
      /// </summary>
      public bool HasImpactedElement()
      {
         return ImpactedElement != null;
      }

      public bool HasImpactedDiagram()
      {
         return ImpactedDiagram != null;
      }

      public bool HasTreeNode()
      {
         return TreeNode != null;
      }

      public bool HasChildNodes()
      {
         return HasTreeNode() && TreeNode.HasChildren;
      }

      /// <summary>
      /// These checks also treat empty and whitespace strings as absent.
      /// </summary>
      public bool HasDiagramElement()
      {
         return !string.IsNullOrWhiteSpace(DiagramElement);
      }

      public bool HasDiagramObject()
      {
         return !string.IsNullOrWhiteSpace(DiagramObject);
      }

      public bool HasSubElement()
      {
         return !string.IsNullOrWhiteSpace(SubElement);
      }
   }
}
