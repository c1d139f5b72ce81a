using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Settings;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers;

/// <summary>
/// Controller to handle all logger-related requests.
/// </summary>
public class LogsController
{
    private readonly ILogger _logger;
    private readonly IServiceProvider _serviceProvider;

    public LogsController(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _logger = serviceProvider.GetRequiredService<ILogger<LogsController>>();
    }

    private const String ArchiveNamePrefix = "AlraNexLogs_";

    /// <summary>
    /// <para>Exports all logging related files to  a temporary location.</para>
    /// </summary>
    /// <param name="outputPath">Optional path to copy the archive to.</param>
    /// <returns>Returns information about the logger directory.</returns>
    public LogsResponse ExportLogsArchive(string outputPath = "")
    {
        LogsResponse logsResponse = new LogsResponse();
        try
        {
            // Success stays false only when CreateArchive throws; the exception is logged here and
            // the response is still returned.
            logsResponse.OutputPath = CreateArchive(outputPath);
            logsResponse.Success = true;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex , "Exception while exportings logs archive file.");
        }
        return logsResponse;
    }

    private string CreateArchive(String outputPath = "")
    {
        // Staging folder for the copied files, named with a random suffix so parallel exports do
        // not collide.
        var tempPath = CreateTempDirWithPrefix(ArchiveNamePrefix);

        CopyLogsTemporary(tempPath);

        if (Directory.Exists(tempPath))
        {
            try
            {
                if (String.IsNullOrEmpty(outputPath))
                {
                    // With no output path given, the archive file itself gets a second random name
                    // in the temp folder.
                    outputPath = CreateTempDirWithPrefix(ArchiveNamePrefix);
                }
                // ZipFile.CreateFromDirectory throws if the target file exists, so any existing
                // file is removed first; File.Delete does nothing when the file is missing.
                File.Delete(outputPath);
                ZipFile.CreateFromDirectory(tempPath, outputPath);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Exception while creating zip archive file.");
                throw;
            }
            finally
            {
                // The staging folder is removed recursively whether or not zipping succeeded.
                Directory.Delete(tempPath, true);
            }
        }
        // Reached only when zipping did not throw; a zipping failure is logged and rethrown above.
        return outputPath;
    }

    /// <summary>
    /// Copy all logging-related files to a sub-folder inside a temporary folder.
    /// </summary>
    /// <param name="tempPath">The path were the files should reside.</param>
    /// <exception cref="IOException">An I/O error occurred.</exception>
    private void CopyLogsTemporary(string tempPath)
    {
        Directory.CreateDirectory(tempPath);

        // Collect all Logger- and Configuration-files and copy them
        foreach (var entry in GetEntries())
        {
            try
            {
                // Empty keys and paths that are not existing files are skipped; File.Exists is
                // false for directories.
                if (!String.IsNullOrEmpty(entry.Key) && File.Exists(entry.Key))
                {
                    var targetDir = String.IsNullOrEmpty(entry.Value)
                        ? tempPath
                        : Path.Combine(tempPath, entry.Value);
                    Directory.CreateDirectory(targetDir);
                    // File.Copy does not overwrite, so two entries with the same file name in the
                    // same target folder make the second copy throw.
                    File.Copy(entry.Key, Path.Combine(targetDir, Path.GetFileName(entry.Key)));
                }
            }
            catch (Exception exception)
            {
                // A failing entry is logged and the loop goes on with the rest.
                _logger.LogError(exception, "Exception while dumping {entry.Key} for export.", entry.Key);
            }
        }
    }

    /// <summary>
    /// <para>Generates a dictonary consiting of all filepaths to the configurations and log files.
    /// They are the keys to the returned dictionary. The values in the dictionary are the paths relative to the root directory.</para>
    /// </summary>
    /// <returns>Returns a dictonay with path values as keys. The values in the dictionary are the paths relative to the root directory.</returns>
    private Dictionary<string, string> GetEntries()
    {
        // Keys are absolute source paths, and values are folders inside the archive, where ""
        // means the archive root.
        Dictionary<string, string> entries = new Dictionary<string, string>();
        if (UserSessionService.IsAlraNexDesktop())
        {
            AddFilesFromDirectory(Path.GetDirectoryName(Configuration.Desktop.DesktopConfiguration.DesktopPaths.LogFilePathDesktop)!, "*.log", entries);
            AddFilesFromDirectory(Configuration.Desktop.DesktopConfiguration.DesktopPaths.LicenseDirectoryPathDesktop, "*.lic", entries);
        }
        else if (UserSessionService.IsAlraNexWeb())
        {
            AddFilesFromDirectory(Configuration.Web.WebConfiguration.Paths.LogDirectoryPathWeb, "*.log",
                entries);
            AddFilesFromDirectory(Configuration.Web.WebConfiguration.Paths.LicenseDirectoryPathWeb,
                "*.lic", entries);
        }

        var settings = _serviceProvider.GetRequiredService<ISettingsPaths>();
        var appSettingsPath = settings.AppSettingsFile;
        var userConfigurationPath = settings.UserConfigurationFile;
        var userAppSettingsPath = settings.UserAppSettingsFile;

        // Dictionary.Add throws on a null or duplicate key, which aborts the whole export, for
        // example if two settings paths are equal.
        entries.Add(appSettingsPath, "");
        entries.Add(userConfigurationPath, "");
        entries.Add(userAppSettingsPath, "");
        entries.Add(Configuration.Shared.SharedConfiguration.Paths.UserConfigFilePath, "");
        entries.Add(Configuration.Shared.SharedConfiguration.Paths.PrivateFiltersFilePath, "");
        entries.Add(Configuration.Shared.SharedConfiguration.Paths.PublicFiltersDemoFilePath, "");
        entries.Add(Configuration.Shared.SharedConfiguration.Paths.CreateFilterPropertiesFilePath, "");
        // When the app is neither desktop nor web this key is "", which CopyLogsTemporary skips.
        entries.Add(GetLogsBaseDirectory(), "");
        return entries;
    }

    /// <summary>
    /// <para>Include all files in the specified directory and all sub-directories and add all pairs of absolute path and file name into the ref dictonary.</para>
    /// </summary>
    /// <param name="path">The base directory.</param>
    /// <param name="searchPattern">The search pattern for <see cref="Directory.GetFiles(string, string, SearchOption)"/></param>
    /// <param name="archiveEntryLookup">The list to add the files to.</param>
    private static void AddFilesFromDirectory(string path, string searchPattern,
        Dictionary<string, string> archiveEntryLookup)
    {
        if (Directory.Exists(path))
        {
            string directorySeparator = Path.DirectorySeparatorChar.ToString();
            // Files are placed under a folder named after the last segment of the given path.
            string rootFolder = new DirectoryInfo(path).Name;
            var filepaths = Directory.GetFiles(path, searchPattern, SearchOption.AllDirectories);

            foreach (var filepath in filepaths)
            {
                // Example: path "C:\Logs" and file "C:\Logs\old\a.log" give "\old", which becomes
                // "Logs\old" below; a file directly in "C:\Logs" ends up in "Logs".
                var path2 = Path.GetDirectoryName(filepath)!.Replace(path, string.Empty);
                // The leading separator must go, because Path.Combine drops rootFolder when its
                // second argument is rooted.
                if (path2.StartsWith(directorySeparator))
                {
                    path2 = path2.Substring(directorySeparator.Length);
                }

                path2 = Path.Combine(rootFolder, path2);

                archiveEntryLookup.Add(filepath, path2);
            }
        }
    }

    /// <summary>
    /// <para>Gets the path to the AlraNex logs based on the current OS environment and the place from where the call was issued.</para>
    /// </summary>
    /// <returns>The path to the AlraNex logs directory.</returns>
    /// <exception cref="ArgumentException">Non-existing user data base directory.</exception>
    private static string GetLogsBaseDirectory()
    {
        if (UserSessionService.IsAlraNexDesktop())
        {
            return Path.GetDirectoryName(Configuration.Desktop.DesktopConfiguration.DesktopPaths.LogFilePathDesktop)!;
        }

        if (UserSessionService.IsAlraNexWeb())
        {
            return Configuration.Web.WebConfiguration.Paths.LogDirectoryPathWeb;
        }

        return string.Empty;
    }

    /// <summary>
    /// Creates a unique webTempFileBasePath.
    /// </summary>
    /// <param name="prefix">Text that is concatenated with the random file name.</param>
    /// <returns>Unique webTempFileBasePath inside of the user's temporary files directory are structured as the concatenation of the webTempFileBasePath, the prefix and the random file name.</returns>
    private static string CreateTempDirWithPrefix(string prefix)
    {
        // Only a name is built here; nothing is created on disk.
        return Path.Combine(Path.GetTempPath(), prefix + Path.GetRandomFileName());
    }
}
