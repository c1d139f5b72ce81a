/*
 * Supplies shared limits, the supported model file patterns and the program's well-known file
 * locations. The location fields are computed once, in declaration order, when Paths is first
 * used, from the user, local and common application data folders. To find the installed
 * executable, the code first builds a cached list of candidate folders: development output,
 * install folders and the parents of the base directory. It then probes each candidate for the
 * file and returns the first one that exists.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;


namespace AlraNex.Configuration.Shared;

public class SharedConfiguration
{
   /// <summary>
   /// Every use goes through ?., so while this is null, logging is simply skipped.
   /// </summary>
   static ILogger<SharedConfiguration> _logger { get; set; }

   public const int MaxLengthAlias = 10;
   public const int LargeValueSizeLimit = 11_000;
   public const int ItemsPerImpactedPage = 50;
   
   public static readonly TimeSpan BlazorServerTimeout = TimeSpan.FromMinutes(3);


   public static class FileNames
   {
      /// <summary>
      /// Entries are search patterns with a leading "*.", and lookups ignore case, so
      /// Contains("*.QEA") is true but Contains(".qea") is false.
      /// </summary>
      public static readonly HashSet<string> SupportedExtensions = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
                                                                   {
                                                                      "*.qeax", "*.qea"
                                                                   };
   }

   public static class Paths
   {
      /// <summary>
      /// Candidate folders are filled on the first GetLTPathsWithFile call and reused afterwards.
      /// </summary>
      static List<string> _possibleLTPaths = new List<string>();

      /// <summary>
      /// If a folder resolves to empty, the paths built from it below become relative, because
      /// Combine drops empty parts: "", "MelteBex", "AlraNex" gives "MelteBex/AlraNex".
      /// </summary>
      public static readonly string ApplicationData      = PathManager.GetSpecialPath(Environment.SpecialFolder.ApplicationData);
      public static readonly string LocalApplicationData = PathManager.GetSpecialPath(Environment.SpecialFolder.LocalApplicationData);
      public static readonly string CommonApplicationData = PathManager.GetSpecialPath(Environment.SpecialFolder.CommonApplicationData);

      /// <summary>
      /// Every read runs the full file-existence search again, and if nothing is found it falls
      /// back to the bare file name.
      /// </summary>
      public static       string AlraNexExe => GetInstalledAlraNexExe() is { Length: > 0 } existingPath ? existingPath : SharedConstants.ALRANEX_EXE_FILE_NAME;



      /// <summary>
      /// Resolves to the same folder as UserConfigDirectoryPath.
      /// </summary>
      public static readonly string LogFileBasePath = PathManager.Combine(_logger, ApplicationData, "MelteBex", "AlraNex");

      /// <summary>
      /// Static initializers run top to bottom, so each path may build only on fields declared
      /// above it. If UserConfigDirectoryPath moved below UserConfigFilePath, the latter would see
      /// null and reduce to just "Configuration.xml".
      /// </summary>
      public static readonly string UserConfigDirectoryPath = PathManager.Combine(_logger, ApplicationData, "MelteBex", "AlraNex");
      public static readonly string UserConfigFilePath = PathManager.Combine(_logger, UserConfigDirectoryPath, "Configuration.xml");

      public static readonly string WebView2UserDataFolder = PathManager.Combine(_logger, ApplicationData, "MelteBex", "AlraNex", "WebView2 Sessions");

      /// <summary>
      /// Base folder for the four filter paths below.
      /// </summary>
      public static readonly string FiltersDirectoryPath = PathManager.Combine(_logger, ApplicationData, "MelteBex", "AlraNex", "Filters");
      public static readonly string PrivateFiltersFilePath = PathManager.Combine(_logger, FiltersDirectoryPath, "PrivateFilters.json");
      public static readonly string PublicFiltersDemoFilePath = PathManager.Combine(_logger, FiltersDirectoryPath, "PublicFiltersDemo.csv");
      public static readonly string CreateFilterPropertiesFilePath = PathManager.Combine(_logger, FiltersDirectoryPath, "CreateFilterProperties.csv");
      public static readonly string FilterParserFolder = PathManager.Combine(_logger, FiltersDirectoryPath, "Generated");

      public static readonly string TortoiseGitTempFilesPath = PathManager.Combine(_logger, LocalApplicationData, "Temp", "TortoiseGit");

      /// <summary>
      /// Probes candidates in list order and returns the first existing file, so a hit in
      /// development output wins over an installed copy; returns an empty string when none exists.
      /// The lazy sequence is enumerated twice, once for the debug message and once for the probe.
      /// </summary>
      public static string GetInstalledAlraNexExe()
      {
         var listOfLTExePaths = GetLTPathsWithFile(SharedConstants.ALRANEX_EXE_FILE_NAME);
         _logger?.LogDebug("Searching for installed " + SharedConstants.ALRANEX_EXE_FILE_NAME + " under the following locations. " + string.Join(", ", listOfLTExePaths));

         foreach (string item in listOfLTExePaths)
         {
            if (item != null && File.Exists(item))
            {
               _logger?.LogDebug($"Found installed {SharedConstants.ALRANEX_EXE_FILE_NAME} under {item}.");
               return item;
            }
         }

         _logger?.LogWarning("Could not find installed " + SharedConstants.ALRANEX_EXE_FILE_NAME + ", giving up.");
         return string.Empty;
      }


      [Obfuscation(Exclude = true, ApplyToMembers = false)]
      public static void AddCombinedPath(IList<string> paths, params string[] pathParts)
      {
         // A null part, such as an unset environment variable, skips the whole candidate.
         // Otherwise Combine would drop it silently and add a different, shorter folder.
         // Duplicates are compared as exact strings.
         if (pathParts == null || pathParts.Any(item => item == null))
         {
            return;
         }

         try
         {
            var temporaryPath = PathManager.Combine(_logger, pathParts);
            if (!paths.Contains(temporaryPath))
            {
               paths.Add(temporaryPath);
            }
         }
         catch (Exception e)
         {
            _logger?.LogError(e, $"Error combining paths.");
         }
      }


      [Obfuscation(Exclude = true, ApplyToMembers = false)]
      public static IEnumerable<string> GetLTPathsWithFile(string fileName)
      {
         // The list is built only while it is empty, so if no candidate was added, it is built
         // again on the next call.
         if (_possibleLTPaths.Count == 0)
         {
            var applicationBasePath = AppContext.BaseDirectory;

            // When this environment variable is non-empty, every folder under the base directory
            // that holds the file becomes a candidate, ahead of the install folders.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("VisualStudioEdition")))
            {
               string[] listOfExecutableFiles = Directory.GetFiles(applicationBasePath,
                                                                   fileName,
                                                                   SearchOption.AllDirectories);

               foreach (string item in listOfExecutableFiles)
               {
                  AddCombinedPath(_possibleLTPaths, Path.GetDirectoryName(item));
               }
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
               // ProgramW6432 is tried first, then the Program Files special folder; when both
               // name the same folder, the duplicate check keeps only one.
               AddCombinedPath(_possibleLTPaths, Environment.GetEnvironmentVariable("ProgramW6432"), "MelteBex", "AlraNex");
               AddCombinedPath(_possibleLTPaths, PathManager.GetSpecialPath(Environment.SpecialFolder.ProgramFiles), "MelteBex", "AlraNex");
            }
            else
            {
               AddCombinedPath(_possibleLTPaths, "/usr", "bin", "alranex.app");
            }

            // Path.Combine does not normalize "..", so these stay as base/.. and base/../..,
            // covering the parent and grandparent of the base directory.
            AddCombinedPath(_possibleLTPaths, applicationBasePath, "..");
            AddCombinedPath(_possibleLTPaths, applicationBasePath, "..", "..");
         }

         // Appends the file name to each candidate lazily: the folder list is cached, but the full
         // paths are not.
         return _possibleLTPaths.Select(item => PathManager.Combine(_logger, item, fileName));
      }
   }
}
