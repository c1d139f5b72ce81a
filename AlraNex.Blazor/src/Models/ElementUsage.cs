using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Blazor.Models
{
   /// <summary>
   /// Defines a usage of an item
   /// </summary>
   public class ElementUsage
   {
      /// <summary>
      /// Gets or sets the usage occurrence.
      /// </summary>
      public IChangeVm Occurrence { get; set; }

      /// <summary>
      /// Gets or sets the diagram which consumes the item.
      /// </summary>
      public IChangeVm Diagram { get; set; }

      /// <summary>
      /// Gets or sets the type of the usage link.
      /// </summary>
      /// <remarks>The default usage type is "Link".</remarks>
      public string UsageType { get; set; } = "Link";
      
      /// <summary>
      /// Shows "-" when there is no occurrence, so the cell is never empty.
      /// </summary>
      public string OccurrenceName => Occurrence?.DisplayName ?? "-";
      
      /// <summary>
      /// Shows "-" when there is no diagram, matching OccurrenceName.
      /// </summary>
      public string DiagramName => Diagram?.DisplayName ?? "-";
   }
}
