/*
 * Holds a cell's raw value and a display value that reads as a dash when it is null, empty or
 * whitespace.
 */
namespace AlraNex.Blazor.Models.PropertyViewer
{
   public class PropertyViewerCell
   {
      private string _displayValue;
      public string RawValue { get; set; }

      public string DisplayValue
      {
         get => string.IsNullOrWhiteSpace(_displayValue) ? "-" : _displayValue;
         set => _displayValue = value;
      }
   }
}
