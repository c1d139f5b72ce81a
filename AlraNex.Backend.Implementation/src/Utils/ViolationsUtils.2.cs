using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Utils
{
	/// <summary>
	/// helper class for model validation.
	/// </summary>
	public class ViolationsUtils
	{
		/// <summary>
		/// Converts a collection of wrapper objects into a CSV string.
		/// The wrapper objects represent rows of data, and their properties represent cell values.
		/// The generated CSV string can be parsed into an Excel document.
		/// </summary>
		/// <param name="violations">An enumerable collection of wrapper objects, each of which represents a row of data.</param>
		/// <param name="logger">logger for property values that cannot be read</param>
		/// <param name="withHeaderRow"> and with header row</param>
		/// <returns>A CSV string representation of the wrapper objects, separated by semicolons and line breaks.</returns>
		public static string ConvertToCsv(IEnumerable<object> violations, ILogger logger, bool withHeaderRow=true)
		{
			// An empty collection yields an empty string with no header row.
			if (violations.Any())
			{
				var stringBuilder = new StringBuilder();
				if (withHeaderRow)
				{
					// Header names come from the runtime type of the first row only; rows of
					// another type still write their own properties, so their columns can differ
					// from the header.
					foreach (var property in violations.First().GetType().GetProperties())
					{
						stringBuilder.Append(property.Name).Append(';');
					}
					stringBuilder.Append("\n");
				}
				foreach (var rowData in violations)
				{
					// Every property becomes one cell followed by a semicolon, so each line also
					// ends with a trailing semicolon.
					foreach (var property in rowData.GetType().GetProperties())
					{
						try
						{
							// Values are written unescaped, so a value containing a semicolon or
							// line break shifts the columns.
							stringBuilder.Append(property.GetValue(rowData, null));
						}
						catch (Exception e)
						{
							// A property that throws leaves its cell empty; the separator below is
							// still written so the columns stay aligned.
							logger.LogWarning(e, e.Message);
						}
						stringBuilder.Append(';');
					}
					stringBuilder.Append("\n");
				}

				return stringBuilder.ToString();
			}

			return "";
		}

		/// <summary>
		/// Checks whether a list of violations contains fatal elements.
		/// </summary>
		/// <param name="violations">The list of violations to be checked for fatal elements.</param>
		/// <returns> boolean value indicating whether the violations list contains
		/// any elements with the category "Fatal".
		/// </returns>
		public static bool ContainsFatals(IEnumerable<Violation> violations)
		{
			// A null collection counts as having no fatal entries; the category match is exact and
			// case sensitive.
			return violations?.Where(a => a.Category == "Fatal").Any() ?? false;
		}
	}
}
