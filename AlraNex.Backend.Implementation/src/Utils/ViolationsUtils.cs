/*
 * Exports violations as semicolon-separated text, using reflection over their public properties,
 * and tells whether any violation is fatal.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using Microsoft.Extensions.Logging;
using System.Text;
using System.Reflection;

namespace AlraNex.Backend.Implementation.Utils;

public class ViolationsUtils
{
  public static string ConvertToCsv(IEnumerable<Violation> violations, ILogger logger, bool withHeaderRow = true)
  {
    // An empty sequence gives an empty string with no header. Each name and value is followed by
    // ';', including the last one, so a type with properties A and B gives the header "A;B;".
    // Every line ends with '\n'.
    if (violations.Any())
    {
      // Get the CSV string from the violations here
      var stringBuilder = new StringBuilder();
      if (withHeaderRow)
      {
        var headerLine =
          violations.First().GetType().GetProperties().Aggregate(new StringBuilder(),
            (sb, p) => sb.Append(p.Name).Append(';'));
        stringBuilder.Append(headerLine);
        stringBuilder.Append('\n');
      }

      foreach (var violation in violations)
      {
        var properties = violation.GetType().GetProperties();
        foreach (var p in properties)
        {
          try
          {
            // If a property's getter throws, the warning is logged and the cell stays empty, but
            // its ';' is still written, so the columns stay in line.
            stringBuilder.Append(p.GetValue(violation));
          }
          catch (Exception e)
          {
            logger.LogWarning(e, e.Message);
          }

          stringBuilder.Append(';');
        }

        stringBuilder.Append('\n');
      }

      return stringBuilder.ToString();
    }

    return "";
  }

  public static bool ContainsFatals(IEnumerable<Violation>? violations)
  {
    // Null input gives false. The comparison is exact and case-sensitive, so only the category
    // "Fatal" counts.
    return violations?.Where(v => v.Category == "Fatal").Any() == true;
  }
}
