/*
 * Defines a property row whose primary title is empty and whose secondary title is the fixed text
 * Preview.
 */
namespace AlraNex.Blazor.Models.PropertyViewer
{
   public class Property : PropertyViewerRow
   {
      public string Guid { get; internal set; }

      public override string GetPrimaryTitle()
      {
         return "";
      }

      public override string GetSecondaryTitle()
      {
         return "Preview";
      }
   }
}
