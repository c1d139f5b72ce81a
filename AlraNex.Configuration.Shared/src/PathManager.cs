/*
 * Wraps path combining and special-folder lookup so that a failure returns an empty string and
 * optionally logs an error, instead of throwing.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Linq;


namespace AlraNex.Configuration.Shared;

public static class PathManager
{
   /// <summary>
   /// The logger comes first so the parts can be params. Null and empty parts are dropped before
   /// combining, so Combine(null, "", "a", null, "b") joins only "a" and "b" with the platform
   /// separator. A null array returns empty.
   /// </summary>
   public static string Combine(ILogger logger = null, params string[] paths)
   {
      if (paths == null)
      {
         return string.Empty;
      }

      var actualPaths = paths.Where(item => !string.IsNullOrEmpty(item)).ToArray();

      try
      {
         // A rooted later part makes Path.Combine discard every part before it.
         return System.IO.Path.Combine(actualPaths);
      }
      catch (Exception ex)
      {
         logger?.LogError(ex, "Could not combines paths: " + string.Join(", ", actualPaths));
      }

      return string.Empty;
   }

   /// <summary>
   /// On failure this returns empty, and paths later built from it with Combine become relative.
   /// </summary>
   public static string GetSpecialPath(Environment.SpecialFolder folder, ILogger logger = null)
   {
      try
      {
         return Environment.GetFolderPath(folder);
      }
      catch (Exception ex)
      {
         logger?.LogError(ex, $"Could not determin folder path for: {folder}");
      }

      return string.Empty;
   }
}
