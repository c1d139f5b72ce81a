/*
 * Holds one suggestion text with its insert offset, history origin and divider flag.
 */
namespace AlraNex.Blazor.Models
{
   public class Hint
   {
      public int InsertOffset { get; set; }
      public string Value { get; set; }

      public bool IsFromHistory { get; set; }

      public bool HasDivider { get; set; }
   }
}
