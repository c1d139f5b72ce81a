/*
 * Pairs a link target with its display text; a null or empty display text falls back to the
 * target.
 */
namespace AlraNex.Blazor.Models
{
   public class DisplayUrl
   {
      public string Target { get; }

      public string DisplayText { get; }

      public DisplayUrl(string display, string url)
      {
         Target = url;
         DisplayText = display;

         if (string.IsNullOrEmpty(display))
            DisplayText = url;
      }
   }
}
