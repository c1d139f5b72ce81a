/*
 * Exports diagnostics: log, license and settings files are copied into a random folder under the
 * temp directory, zipped, and the folder is deleted. FindFilesToDump maps each source file path to
 * a relative folder inside the archive, DumpLogs copies the files along that map, and
 * CreateArchive zips the result. A file that fails to copy is logged and left out. A zipping
 * failure reaches ExportLogsArchive, which logs it and returns the response with Success unset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using AlraNex.Configuration;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class LogsController
    {
        private readonly ILogger _logger;
        private const string ZipFilePrefix = "AlraNexLogs_";

        public LogsController(Context context)
        {
            _logger = context.CreateLogger<LogsController>();
        }

        /// <summary>
        /// An empty outputPath lets CreateArchive pick a random temp path, which is reported back
        /// in OutputPath.
        /// </summary>
        public LogsResponse ExportLogsArchive(string outputPath = "")
        {
            var response = new LogsResponse();

            try
            {
                response.OutputPath = CreateArchive(outputPath);
                response.Success = true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Exception while exportings logs archive file.");
            }

            return response;
        }

        private string CreateArchive(string outputPath = "")
        {
            // The result is the temp path joined with the prefix plus Path.GetRandomFileName();
            // nothing is created on disk here.
            var dumpFolderPath = SanitizePath(ZipFilePrefix);
            DumpLogs(dumpFolderPath);

            // Without the dump folder no archive is written, and outputPath is returned as given.
            if (Directory.Exists(dumpFolderPath))
            {
                try
                {
                    if (string.IsNullOrEmpty(outputPath))
                    {
                        outputPath = SanitizePath(ZipFilePrefix);
                    }
                    // ZipFile.CreateFromDirectory throws if the destination exists, so any earlier
                    // file at that path is removed first; File.Delete does nothing when no file is
                    // there.
                    File.Delete(outputPath);
                    ZipFile.CreateFromDirectory(dumpFolderPath, outputPath);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Exception while creating zip archive file.");
                    throw;
                }
                finally
                {
                    // Runs on success and failure alike and removes the copied files recursively.
                    Directory.Delete(dumpFolderPath, true);
                }
            }

            // When zipping fails the error is logged and rethrown, so ExportLogsArchive does not
            // report success.
            return outputPath;
        }

        private void DumpLogs(string dumpFolderPath)
        {
            Directory.CreateDirectory(dumpFolderPath);

            var filesToDump = FindFilesToDump();

            foreach (var fileToDump in filesToDump)
            {
                try
                {
                    // Empty keys and paths that are not existing files are skipped without a log
                    // entry.
                    if (!string.IsNullOrEmpty(fileToDump.Key) && File.Exists(fileToDump.Key))
                    {
                        // An empty value puts the file at the archive root; otherwise it goes
                        // under that relative subfolder.
                        var parentFolder = string.IsNullOrEmpty(fileToDump.Value) ?
                                            dumpFolderPath :
                                            Path.Combine(dumpFolderPath, fileToDump.Value);
                        Directory.CreateDirectory(parentFolder);
                        // File.Copy does not overwrite, so a second file with the same name in the
                        // same target folder throws and is logged by the handler below.
                        File.Copy(fileToDump.Key, Path.Combine(parentFolder, Path.GetFileName(fileToDump.Key)));
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Exception while dumping {0} for export.", fileToDump.Key);
                }
            }
        }

        /// <summary>
        /// Keys are source file paths and values are folders relative to the archive root.
        /// Dictionary.Add throws on a duplicate or null key, which ends the whole export.
        /// </summary>
        private Dictionary<string, string> FindFilesToDump()
        {
            var files = new Dictionary<string, string>();

            // Automation adds no folder contents, only the fixed entries below.
            switch (UserSessionManager.CurrentEdition)
            {
                case Edition.Desktop:
                    // On Desktop, the log folder is the directory that contains the configured log
                    // file.
                    AddFilesFromFolder(Path.GetDirectoryName(AlraNexConfiguration.Paths.LogFilePathDesktop), "*.log", files);
                    AddFilesFromFolder(AlraNexConfiguration.Paths.LicenseDirectoryPathDesktop, "*.lic", files);
                    break;

                case Edition.Web:
                    AddFilesFromFolder(AlraNexConfiguration.Paths.LogDirectoryPathWeb, "*.log", files);
                    AddFilesFromFolder(AlraNexConfiguration.Paths.LicenseDirectoryPathWeb, "*.lic", files);
                    break;

                case Edition.Automation:
                    break;
            }

            files.Add(AlraNexConfiguration.Paths.DefaultSettingsFilePath, "");
            files.Add(AlraNexConfiguration.Paths.UserConfigFilePath, "");
            files.Add(AlraNexConfiguration.Paths.PublicFiltersDemoFilePath, "");
            files.Add(AlraNexConfiguration.Paths.PrivateFiltersFilePath, "");
            files.Add(GetSourceCodeLocation(), "");

            return files;
        }

        /// <summary>
        /// Searches recursively and keeps each file's place under the folder's own name. For
        /// folderPath "C:\Logs" and file "C:\Logs\sub\a.log", the directory "C:\Logs\sub" becomes
        /// "\sub", then "sub", then "Logs\sub". A file directly in the folder maps to "Logs".
        /// </summary>
        private void AddFilesFromFolder(string folderPath, string fileSuffix, Dictionary<string, string> files)
        {
            if (Directory.Exists(folderPath))
            {
                var separator = Path.DirectorySeparatorChar.ToString();
                var folderName = new DirectoryInfo(folderPath).Name;
                var filesInFolder = Directory.GetFiles(folderPath, fileSuffix, SearchOption.AllDirectories);

                foreach (var fileInFolder in filesInFolder)
                {
                    // Replace removes every occurrence of folderPath in the string, not only the
                    // leading one.
                    var parentFolder = Path.GetDirectoryName(fileInFolder).Replace(folderPath, string.Empty);
                    if (parentFolder.StartsWith(separator))
                    {
                        parentFolder = parentFolder.Substring(separator.Length);
                    }
                    parentFolder = Path.Combine(folderName, parentFolder);
                    files.Add(fileInFolder, parentFolder);
                }
            }
        }

        private string SanitizePath(string prefix)
        {
            var rndFolderPath = Path.GetTempPath();
            return Path.Combine(rndFolderPath, prefix + Path.GetRandomFileName());
        }

        /// <summary>
        /// Returns a folder path. The Automation edition and any unlisted edition get an empty
        /// string, which DumpLogs skips.
        /// </summary>
        private string GetSourceCodeLocation()
        {
            switch (UserSessionManager.CurrentEdition)
            {
                case Edition.Desktop:
                    return Path.GetDirectoryName(AlraNexConfiguration.Paths.LogFilePathDesktop);

                case Edition.Web:
                    return AlraNexConfiguration.Paths.LogDirectoryPathWeb;

                case Edition.Automation:
                default:
                    return string.Empty;
            }
        }
    }
}
