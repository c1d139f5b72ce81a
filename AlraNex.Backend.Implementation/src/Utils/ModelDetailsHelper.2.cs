/*
 * Builds a ModelDetails record for a configuration item and stores it in the item's Details.
 * UpdateModelDetails takes the item's path and connection details, picks the file to inspect,
 * fills in Git commit data and file size and time, sets a title when needed, and for raw unified
 * model entries reads size and time from the zip archive. Most steps catch and log their own
 * exceptions, and because of the outer catch Details is only replaced when the whole sequence
 * completes.
 */
using System.IO.Compression;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.GitIntegration;
using Microsoft.Extensions.Logging;
using AlraNex.Packager.PackageFormats;

namespace AlraNex.Backend.Implementation.Utils;

public static class ModelDetailsHelper
{
    private static readonly ILogger s_modelDetailsHelperLogger = LogManager.CreateLogger();

    public static void UpdateModelDetails(this IConfigurationItem configurationItem, ILoggerFactory loggerFactory, string? originalFilePathInRepo = null, string? revision = null)
    {
        try
        {
            var filePath = configurationItem.GetPath();
            var connectionDetails = configurationItem.GetConnectionDetails();
            // The second argument marks whether the current session runs as the web edition.
            var modelDetails = new ModelDetails(connectionDetails, UserSessionManager.CurrentEdition == Edition.Web);

            // Prefers the original path in the repository when that file exists, so commit and
            // file details describe it; the result is null when neither path exists, which leaves
            // size and time unset.
            var pathForTimes = AlraNexFilePath(originalFilePathInRepo, filePath);
            DetermineCommitDetails(loggerFactory, pathForTimes, revision, modelDetails);
            DetermineFileDetails(pathForTimes, modelDetails);

            if (configurationItem.ProviderName == "oid://")
            {
                modelDetails.AdditionalInformation = $"Model with ID {configurationItem.DisplayedConnectionString}";
                configurationItem.Title = configurationItem.Alias;
            }
            else if (string.IsNullOrEmpty(configurationItem.Title))
            {
                SetTitleByModelSource(loggerFactory, configurationItem, modelDetails);
            }

            if (configurationItem.Type.Id == "rawumm://")
            {
                try
                {
                    // eg. "C:\Path\To\MyUnifiedModel.umm!Model.xmi"
                    char umm_seperator = '!';
                    // For the path above, LastIndexOf finds the final '!', the file part becomes
                    // "C:\Path\To\MyUnifiedModel.umm", removing it leaves "!Model.xmi", and
                    // skipping the separator gives entry "Model.xmi". A path without '!' makes
                    // Substring throw, which the catch below logs as a warning.
                    var umm_fileString = filePath.Substring(0, filePath.LastIndexOf(umm_seperator));
                    var umm_entryString = filePath.Replace(umm_fileString, "").Substring(umm_seperator.ToString().Length);

                    using var zip = ZipFile.Open(umm_fileString, ZipArchiveMode.Read);
                    var entry = zip.Entries.Where(e => e.FullName == umm_entryString).FirstOrDefault();
                    if (entry != null)
                    {
                        // These archive values replace any size and time set from the file system
                        // earlier.
                        modelDetails.DateModified = entry.LastWriteTime.ToString("dd.MM.yyyy HH:mm");
                        modelDetails.FileSize = FileUtils.BytesToHumanReadable(entry.Length);
                    }
                }
                catch (Exception ex)
                {
                    s_modelDetailsHelperLogger.LogWarning(exception: ex, ex.Message);
                }
            }

            configurationItem.Details = modelDetails;
        }
        catch (Exception ex)
        {
            s_modelDetailsHelperLogger.LogError(ex, "Error updating model details");
        }
    }

    private static void SetTitleByModelSource(ILoggerFactory loggerFactory, IConfigurationItem configurationItem, ModelDetails modelDetails)
    {
        if (modelDetails.IsFile)
        {
            if (string.IsNullOrEmpty(configurationItem.Title))
            {
                // The file name is set first as a fallback, and the package metadata name
                // overrides it only when it is not blank.
                configurationItem.Title = modelDetails.FileName;

                // Handle special case with packages, which have the title stored in the archive.
                ReadMetadataForPackageFiles(loggerFactory, configurationItem, modelDetails);
            }
        }
        else if (modelDetails.IsDatabase)
        {
            configurationItem.Title = "Database";
        }
    }

    private static void ReadMetadataForPackageFiles(ILoggerFactory loggerFactory, IConfigurationItem configurationItem, ModelDetails modelDetails)
    {
        if (!string.IsNullOrWhiteSpace(modelDetails.OriginalConnectionString))
        {
            try
            {
                var mpmsFileInfo = new FileInfo(modelDetails.OriginalConnectionString);
                var mpmsPackageFormatStrategy = new MpmsPackageFormatStrategy(loggerFactory, true, false);

                if (mpmsPackageFormatStrategy.IsPackage(mpmsFileInfo))
                {
                    var metadata = mpmsPackageFormatStrategy.ReadMetadata(mpmsFileInfo);
                    if (!string.IsNullOrWhiteSpace(metadata.Name))
                    {
                        configurationItem.Title = metadata.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                s_modelDetailsHelperLogger.LogWarning(exception: ex, ex.Message);
            }
        }
    }

    /// <summary>
    /// Without an existing file, size and modification time stay unset.
    /// </summary>
    private static void DetermineFileDetails(string pathForTimes, ModelDetails modelDetails)
    {
        if (File.Exists(pathForTimes))
        {
            modelDetails.DateModified = FileUtils.GetLastWriteTime(pathForTimes);
            modelDetails.FileSize = FileUtils.BytesToHumanReadable(new FileInfo(pathForTimes).Length);
        }
    }

    private static string? AlraNexFilePath(string? originalFilePathInRepo, string filePath)
    {
        if (File.Exists(originalFilePathInRepo))
        {
            return originalFilePathInRepo;
        }

        if (File.Exists(filePath))
        {
            return filePath;
        }

        return null;
    }

    private static void DetermineCommitDetails(ILoggerFactory loggerFactory, string? modelPath, string? revision, ModelDetails modelDetails)
    {
        try
        {
            var gitintegration = new AlraNex.GitIntegration.GitIntegration(loggerFactory);
            if (gitintegration.IsValidGitRepository(modelPath))
            {
                var revisionLog = gitintegration.GetRevisionLog(modelPath, true);

                // An empty revision or a working-copy marker selects the first log entry; any
                // other revision must match an entry's Sha exactly, and no match leaves the commit
                // fields unset.
                bool isWorkingCopy = string.IsNullOrEmpty(revision) || VersionControlSystemUtil.IsGitWorkingCopySha1(revision);
                var lastEntry = isWorkingCopy ? revisionLog.FirstOrDefault() : revisionLog.FirstOrDefault(a => a.Sha == revision);

                if (lastEntry != null)
                {
                    modelDetails.CommitAuthor = new Identity(lastEntry.Committer.Name, lastEntry.Committer.Email).ToString();
                    modelDetails.CommitRevision = lastEntry.Sha;
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged only at debug level and leaves the commit fields empty while
            // the other details are still filled.
            s_modelDetailsHelperLogger.LogDebug(exception: ex, "Error while retrieving commit info from VCS.");
        }
    }
}
