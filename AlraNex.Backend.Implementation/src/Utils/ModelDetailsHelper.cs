/*
 * Fills a configuration item's ModelDetails from its connection string. It resolves the connection
 * details, picks an existing file, then adds git commit info, file date and size, and a title; for
 * rawumm items it also reads the date and size of an entry inside a zip archive. Every step writes
 * into one new ModelDetails object, which is assigned to the item only at the end. Any exception
 * that escapes a step is logged and leaves the item's previous details in place. The commit,
 * package-title and archive steps catch and log their own failures, so the later steps still run.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.GitIntegration;
using AlraNex.Packager.PackageFormats;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.IO;
using System.IO.Compression;

namespace AlraNex.Backend.Implementation.Utils;

public static class ModelDetailsHelper
{
  /// <summary>
  /// Non-file models, such as databases, are never reported empty. A file counts as empty only when
  /// its recorded size is exactly zero bytes.
  /// </summary>
  public static bool IsModelFileEmpty(ModelDetails modelDetails)
  {
    if (!modelDetails.IsFile)
      return false;
    return modelDetails.FileSizeBytes == 0;
  }

  public static void UpdateModelDetails(this IConfigurationItem configurationItem,
    IServiceProvider serviceProvider,
    string? originalFilePathInRepo = null,
    string? revision = null)
  {
    var loggerFactory = serviceProvider.GetService<ILoggerFactory>();
    try
    {
      var modelDetails = new ModelDetails(
        ModelFileHelper.GetConnectionDetails(configurationItem, serviceProvider),
        configurationItem.ProviderName,
        UserSessionService.IsAlraNexWeb());
      // The caller's repository path wins when both paths exist. If neither exists, null is passed
      // on, and UpdateFileInfo leaves the date and sizes unchanged.
      var filepath = GetFirstExistingFilePath(originalFilePathInRepo, modelDetails.FilePath);
      UpdateCommitInfo(loggerFactory, filepath, revision, modelDetails);
      UpdateFileInfo(filepath, modelDetails);
      SetTitle(loggerFactory, configurationItem, modelDetails);
      // For rawumm models FilePath points inside an archive, written as "archive!entry". When that
      // entry is found, its date and size overwrite the values UpdateFileInfo set.
      if (configurationItem.ModelSchema == "rawumm://")
      {
        try
        {
          // Splits at the last '!': "C:\m.zip!pkg/model.xml" gives the archive "C:\m.zip".
          // Removing that prefix and the one-character separator leaves the entry "pkg/model.xml".
          // Without a '!', LastIndexOf returns -1 and Substring throws, which the inner catch logs
          // as a warning.
          var filepathInternal = modelDetails.FilePath.Substring(0, modelDetails.FilePath.LastIndexOf('!'));
          var modelPathInternal = modelDetails.FilePath.Replace(filepathInternal, "").Substring('!'.ToString().Length);
          using var archive = ZipFile.Open(filepathInternal, ZipArchiveMode.Read);
          // Entry names are compared exactly, so a difference in case or slash direction finds
          // nothing and the earlier file values stay.
          var entry = archive.Entries.Where(de => de.FullName == modelPathInternal).FirstOrDefault();
          if (entry != null)
          {
            modelDetails.DateModified = entry.LastWriteTime.ToString("dd.MM.yyyy HH:mm");
            modelDetails.FileSizeBytes = entry.Length;
            modelDetails.FileSize = FileUtils.BytesToHumanReadable(entry.Length);
          }
        }
        catch (Exception ex)
        {
          loggerFactory.CreateLogger(nameof(ModelDetailsHelper)).LogWarning(ex, ex.Message);
        }
      }
      configurationItem.ModelDetails = modelDetails;
    }
    catch (Exception ex)
    {
      loggerFactory.CreateLogger(nameof(ModelDetailsHelper)).LogError(ex, "Error updating model details");
    }
  }

  /// <summary>
  /// For files, a title is set only when none exists: first the file name, then a package name if
  /// there is one. Database models always get "Database", which replaces any existing title.
  /// </summary>
  private static void SetTitle(ILoggerFactory loggerFactory,
    IConfigurationItem configurationItem,
    ModelDetails modelDetails)
  {
    if (modelDetails.IsFile)
    {
      if (string.IsNullOrEmpty(configurationItem.Title))
      {
        configurationItem.Title = modelDetails.FileName;
        SetTitleFromPackageIfPresent(loggerFactory, configurationItem, modelDetails);
      }
    }
    else if (modelDetails.IsDatabase)
    {
      configurationItem.Title = "Database";
    }
  }

  private static void SetTitleFromPackageIfPresent(ILoggerFactory loggerFactory,
    IConfigurationItem configurationItem,
    ModelDetails modelDetails)
  {
    // ConnectionString is treated as a local file path here. If MpmsPackageFormatStrategy
    // recognises the file as a package and its metadata has a non-blank Name, that name replaces
    // the file name set just before.
    if (!string.IsNullOrWhiteSpace(modelDetails.ConnectionString))
    {
      try
      {
        var fileInfo = new FileInfo(modelDetails.ConnectionString);
        var mpmsFormatDetector = new MpmsPackageFormatStrategy(loggerFactory, true, false);
        if (mpmsFormatDetector.IsPackage(fileInfo))
        {
          var packageMetadata = mpmsFormatDetector.ReadMetadata(fileInfo);
          if (!string.IsNullOrWhiteSpace(packageMetadata.Name))
          {
            configurationItem.Title = packageMetadata.Name;
          }
        }
      }
      catch (Exception ex)
      {
        loggerFactory.CreateLogger(nameof(ModelDetailsHelper)).LogWarning(ex, ex.Message);
      }
    }
  }

  /// <summary>
  /// File.Exists returns false for null or missing paths, so in that case the date and sizes are
  /// left untouched.
  /// </summary>
  private static void UpdateFileInfo(string? fileName, ModelDetails modelDetails)
  {
    if (File.Exists(fileName))
    {
      modelDetails.DateModified = FileUtils.GetLastWriteTime(fileName);
      modelDetails.FileSizeBytes = new FileInfo(fileName).Length;
      modelDetails.FileSize = FileUtils.BytesToHumanReadable(modelDetails.FileSizeBytes);
    }
  }

  private static string? GetFirstExistingFilePath(string? originalFilePathInRepo, string? filePath)
  {
    if (File.Exists(originalFilePathInRepo))
      return originalFilePathInRepo;
    if (File.Exists(filePath))
      return filePath;
    return null;
  }

  private static void UpdateCommitInfo(ILoggerFactory loggerFactory, string? filePath, string? revision,
    ModelDetails modelDetails)
  {
    try
    {
      var integration = new GitIntegration.GitIntegration(loggerFactory);
      if (integration.IsValidGitRepository(filePath))
      {
        var revisions = integration.GetRevisionLog(filePath, true);
        // An empty revision, or one that VersionControlSystemUtil reports as a working-copy id,
        // takes the first entry of the log. Any other value must equal an entry's Sha exactly; if
        // none matches, the commit fields are not set.
        var targetRevision = string.IsNullOrEmpty(revision)
                             || VersionControlSystemUtil.IsGitWorkingCopySha1(revision)
          ? revisions.FirstOrDefault()
          : revisions.FirstOrDefault(s => s.Sha == revision);
        if (targetRevision != null)
        {
          modelDetails.CommitAuthor = new Identity(targetRevision.Committer.Name, targetRevision.Committer.Email).ToString();
          modelDetails.CommitRevision = targetRevision.Sha;
        }
      }
    }
    catch (Exception ex)
    {
      // Failures here are logged only at debug level and leave CommitAuthor and CommitRevision
      // unset.
      loggerFactory.CreateLogger(nameof(ModelDetailsHelper))
        .LogDebug(ex, "Error while retrieving commit info from VCS.");
    }
  }
}
