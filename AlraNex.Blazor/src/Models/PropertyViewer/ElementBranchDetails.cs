/*
 * Holds one branch's id, CSS class and display value for a property viewer entry.
 */
namespace AlraNex.Blazor.Models.PropertyViewer
{
   public class ElementBranchDetails
   {
      public int Id { get; internal set; }
      public string CssClass { get; internal set; }
      public string DisplayValue { get; internal set; }
   }
}
