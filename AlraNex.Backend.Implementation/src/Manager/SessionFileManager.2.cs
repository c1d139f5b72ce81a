using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AlraNex.Backend.DataContracts;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Models.Database;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.DataContracts.Interfaces;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro.Raw;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.UmlTypes;
#endif
using Microsoft.Extensions.Logging;
using Microsoft.IO;
#if OTHER_VERSION // AlraNex.DiffAndMerge.DataContracts.Model.Constants exists nowhere
using Constants = AlraNex.DiffAndMerge.DataContracts.Model.Constants;
#endif

namespace AlraNex.Backend.Implementation.Manager
{
    /// <summary>
    /// Service to save and load session files.
    /// </summary>
    public class SessionFileManager : ISessionService
    {
        #region Fields and properties

        private readonly ILogger _createLogger;
        private readonly Context _context;
        private readonly SessionHelper _sessionHelper;

        #endregion

        public SessionFileManager(Context context)
        {
            _context = context;
            _sessionHelper = context.SessionHelper;
            _createLogger = context.CreateLogger<SessionFileManager>();
        }

        /// <summary>
        /// License options replace only the additional read and write sources; the baseline sources
        /// stay as they are. An invalid license resets both additional sets to Unknown.
        /// </summary>
        public static void OnNewLicense(LicenseResponse licenseResponse)
        {
            if (licenseResponse.IsLicenseValid)
            {
                string options = licenseResponse.Options;

                // Without options, the same configured set from the app config is granted for both
                // reading and writing.
                if (String.IsNullOrWhiteSpace(options))
                {
                    // Default use when no license server options are there.
                    var modelSources = AppConfigHelper.ReadAllowedModelSources(); 
                    SetAdditionalAllowedModelSourcesRead(modelSources);
                    SetAdditionalAllowedModelSourcesWrite(modelSources);
                }
                else
                {
                    // Use values from license options
                    var modelSourcesRead = LicenseOptionsParser.Parse(options).GetAsEnum<ModelSources>("MSR");

                    // MSR sets the additional read sources and MSW the additional write sources;
                    // each is parsed separately from the same options string.
                    var modelSourcesWrite = LicenseOptionsParser.Parse(options).GetAsEnum<ModelSources>("MSW");
                    SetAdditionalAllowedModelSourcesRead(modelSourcesRead);
                    SetAdditionalAllowedModelSourcesWrite(modelSourcesWrite);
                }
            }
            else
            {
                SetAdditionalAllowedModelSourcesRead(ModelSources.None);
                SetAdditionalAllowedModelSourcesWrite(ModelSources.None);
            }
        }

        #region Public methods

        /// <summary>
        /// Returns a session object for the current user session.
        /// </summary>
        /// <returns></returns>
        public IAlraNexSession GetActiveSessionContext()
        {
            return _sessionHelper.GetSessionObject<IAlraNexSession>("ActiveSessionContext");
        }

        public void SetActiveSessionContext(IAlraNexSession sessionContext)
        {
            _createLogger.LogDebug("Setting active session context for session");
            foreach (var configurationItem in sessionContext.ConfigurationList)
            {
                if (configurationItem.Details == null)
                {
                    _createLogger.LogDebug("Setting model details for configuration {0}.", configurationItem.DiffAndMergeVersion);

                    TortoiseArgs tortoiseArgs = null;

                    // Base and any other version get no tortoise arguments, so their details are
                    // updated with a null path and revision.
                    switch (configurationItem.DiffAndMergeVersion)
                    {
                        case DiffAndMergeVersion.BranchA:
                            tortoiseArgs = sessionContext.TortoiseArgsOriginalFile;
                            break;
                        case DiffAndMergeVersion.BranchB:
                            tortoiseArgs = sessionContext.TortoiseArgsOtherFile;
                            break;
                    }
                
                    ModelDetailsHelper.UpdateModelDetails(configurationItem, _context.LoggerFactory, tortoiseArgs?.FilePath, tortoiseArgs?.FileRevision);
                }
                else
                {
                    _createLogger.LogDebug("Not setting model details for configuration {0} as they've been set already.",
                        configurationItem.DiffAndMergeVersion);
                }
            }
            _sessionHelper.PutSessionObject("ActiveSessionContext", sessionContext);
        }

        /// <summary>
        /// Returns all model sources that are configured or allowed to be read and written.
        /// </summary>
        /// <param name="branch">The branch to check if reading or writing is allowed.</param>
        /// <returns>All valid model sources that can be read or written.</returns>
        public static ModelSources GetAllAllowedModelSources(Branch branch = Branch.Base)
        {
            // Only the Output branch is checked against the write sources; every other branch,
            // including the default Base, uses the read sources.
            if (branch == Branch.Output)
            {
                // The allowed set is the union of the baseline and the license-dependent flags.
                return _modelSourcesWrite | _additionalModelSourcesWrite;
            }
            else
            {
                return _modelSourcesRead | _additionalModelSourcesRead;
            }
        }

        public static ModelSources GetAllowedModelSourcesForRead()
        {
            return GetAllAllowedModelSources(Branch.Base);
        }

        public static ModelSources GetAllowedModelSourcesForWrite()
        {
            return GetAllAllowedModelSources(Branch.Output);
        }

        public static void SetBaselineAllowedModelSourcesRead(ModelSources allowedModelSources)
        {
            _modelSourcesRead = allowedModelSources;
        }

        public static void SetBaselineAllowedModelSourcesWrite(ModelSources allowedModelSources)
        {
            _modelSourcesWrite = allowedModelSources;
        }

        public static void SetAdditionalAllowedModelSourcesRead(ModelSources allowedModelSources)
        {
            _additionalModelSourcesRead = allowedModelSources;
        }

        public static void SetAdditionalAllowedModelSourcesWrite(ModelSources allowedModelSources)
        {
            _additionalModelSourcesWrite = allowedModelSources;
        }

        #endregion

        #region Properties

        public string ActiveSessionFileName { get; set; }
        public string ExportChangeReportFileName { get; set; }

        #endregion


        #region Static model source access properties

        /// <summary>The default model sources that are allowed for reading.</summary> 
        private static ModelSources _modelSourcesRead;
        /// <summary>The default model sources that are allowed for writing.</summary>
        private static ModelSources _modelSourcesWrite;
        /// <summary>License dependent model sources that are allowed for reading. These are added to the default read model sources at runtime.</summary>
        private static ModelSources _additionalModelSourcesRead;
        /// <summary>License dependent model sources that are allowed for writing. These are added to the default read model sources at runtime.</summary>
        private static ModelSources _additionalModelSourcesWrite;

        #endregion

        #region Session file management

        /// <summary>
        /// Load a session from a plain session file or from a zipped single file session.
        /// </summary>
        /// <param name="fileName"></param>
        public IAlraNexSession LoadSessionFromFile(string fileName, bool stripOutputConfiguration = false)
        {
            AlraNexSession session = null;
            var xmlString = string.Empty;
            var isSingleFileSession = false;
            bool isZipped = false;
            Version weltaTroVersion = null;

            if (File.Exists(fileName))
            {
                // Any file is first tried as a zip archive; if it cannot be opened as one, the
                // catch reads it as a plain session XML file.
                try
                {
                    using (ZipArchive archive = ZipFile.OpenRead(fileName))
                    {
                        // Only the first entry ending in .ltses is used; a zip without one leaves
                        // the XML string empty.
                        var sessionFile
                            = archive.Entries.OfType<ZipArchiveEntry>().FirstOrDefault(a => a.Name.EndsWith(".ltses"));

                        if (sessionFile != null)
                        {
                            using (var reader = new StreamReader(sessionFile.Open()))
                            {
                                xmlString = reader.ReadToEnd();
                                isZipped = true;
                            }
                        }

                        var umFile = archive.Entries.OfType<ZipArchiveEntry>()
                            .FirstOrDefault(a => a.Name.EndsWith(".rawumm"));

                        if (umFile != null)
                        {
                            using (var reader = new StreamReader(umFile.Open()))
                            {
                                var umRegEx = new System.Text.RegularExpressions.Regex(
                                    @"\""version\"": \""(\d+.\d+.\d+.\d+)\""");
                                // NOTE: The "version" entry should be at (relatively) the very top of the file, so we rather look at only a few lines, instead of reading the whole file
                                int maxLinesToCheck = 40, linesChecked = 0;
                                while (!reader.EndOfStream && linesChecked++ < maxLinesToCheck)
                                {
                                    weltaTroVersion = GetVersionFromLine(umRegEx, reader.ReadLine());
                                    if (weltaTroVersion is not null)
                                    {
                                        break;
                                    }
                                }

                                if (weltaTroVersion is null)
                                {
                                    // NOTE: If we should still not have found it, then we read the whole .rawumm file now
                                    weltaTroVersion = GetVersionFromLine(umRegEx, reader.ReadToEnd());
                                }

                                // A zip is a single file session only when a .rawumm entry carries
                                // a parsable version.
                                isSingleFileSession = weltaTroVersion is not null;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _createLogger.LogDebug(e, "File provided was no SFS file '{0}'", fileName);
                    xmlString = File.ReadAllText(fileName);
                }

            }
            else
            {
                // A missing file leaves the XML string empty and is still passed to FromXml below.
                _createLogger.LogError("Session File not found: " + fileName);
            }

            if (weltaTroVersion == null)
            {
                // A default Version stands for "no single file session version" so the session
                // never gets a null value.
                weltaTroVersion = new Version();
            }
            try
            {
                session = AlraNexSession.FromXml(xmlString);
                session.IsSingleFileSession = isSingleFileSession;
                session.SingleFileSessionWeltaTroVersion = weltaTroVersion;
                // Zipped sessions keep relative entries, rewritten to point into the archive;
                // plain sessions get absolute paths next to the session file.
                if (isZipped)
                {
                    ConvertRelativePathsToRelativeToExpandedSessionPath(fileName, session);
                }
                else
                {
                    ConvertRelativePathsToAbsolutePaths(fileName, session);
                }

                // Forbidden flags are set before migration, so they are based on the connection
                // strings as loaded.
                CheckForUnsupportedModelTypes(session);

                MigrateSession(session);

                if (stripOutputConfiguration)
                {
                    StripOutputConfiguration(session);
                }

            }
            catch (Exception e)
            {
                _createLogger.LogDebug(e, "Exception when loading session from file '{0}'", fileName);
                // The exception is rethrown, so ActiveSessionFileName keeps its previous value
                // when loading fails.
                throw;
            }

            ActiveSessionFileName = fileName;
            return session;
        }

        private Version GetVersionFromLine(System.Text.RegularExpressions.Regex umRegEx, string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                var version = umRegEx.Match(input).Groups.Values.LastOrDefault()?.ToString().Replace("{", "").Replace("}", "");
                if (!string.IsNullOrEmpty(version))
                {
                    if (Version.TryParse(version, out Version semVersion))
                    {
                        return semVersion;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adjusts the paths to be absolute paths.
        /// This is required when loading older sessions that have a relative path to top.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="session"></param>
        public void ConvertRelativePathsToAbsolutePaths(string fileName, IAlraNexSession session)
        {
            string dir = new FileInfo(fileName).DirectoryName;
            if (dir is not null)
            {
                MakeAbsolute(dir, session.Base);
                MakeAbsolute(dir, session.Theirs);
                MakeAbsolute(dir, session.Mine);
            }
        }

        private void MakeAbsolute(string directory, IConfigurationItem configurationItem)
        {
            if (configurationItem is not null)
            {
                string sourcePath = ModelFileHelper.GetPath(configurationItem);
                var modelTypeConfiguration = ModelSourceConfig.GetModelTypeConfiguration(configurationItem.ConnectionString);

                bool isRooted = Path.IsPathRooted(sourcePath);

                // Only file based model types with a relative path are changed; rooted paths and
                // unknown types stay as they are.
                if (modelTypeConfiguration != null && !isRooted && modelTypeConfiguration.IsFile)
                {
                    configurationItem.ConnectionString = modelTypeConfiguration.GetConnectionStringWithSchema(
                        Path.GetFullPath(Path.Combine(directory, sourcePath)));
                }
            }
        }

        private void ConvertRelativePathsToRelativeToExpandedSessionPath(string fileName, AlraNexSession session)
        {
            // rewrites the relative entries to point into the zipped session file
            string relativePrefix = ".\\";
            string zipPrefix = fileName + "!";

            foreach (var configurationItem in session.ConfigurationList)
            {
                configurationItem.ConnectionString = configurationItem.ConnectionString.Replace(relativePrefix, zipPrefix);
            }
        }

        public void LoadDefaultSession()
        {
            var session = new AlraNexSession();
            session.ConfigurationList.Add(new ConfigurationItem() { Title = "Base", DiffAndMergeVersion = DiffAndMergeVersion.Base, ProviderName = "eap", });
            session.ConfigurationList.Add(new ConfigurationItem() { Title = "A", DiffAndMergeVersion = DiffAndMergeVersion.BranchA, ProviderName = "eap", });
            session.ConfigurationList.Add(new ConfigurationItem() { Title = "B", DiffAndMergeVersion = DiffAndMergeVersion.BranchB, ProviderName = "eap", });
            session.ConfigurationList.Add(new ConfigurationItem() { Title = "Merge Preview", DiffAndMergeVersion = DiffAndMergeVersion.Output, ProviderName = "eap", });

            SetActiveSessionContext(session);
        }

        public void SaveSession(AlraNexSession sessionToSave, SessionSaveType saveType, string filePath)
        {
            if (saveType == SessionSaveType.SingleFileSession)
            {
                // A failed single file save is only logged inside SaveSingleFileSession, so it is
                // turned into an exception here.
                if (!SaveSingleFileSession(sessionToSave, filePath))
                {
                    throw new ApplicationException($"Could not save the single file session to '{filePath}'");
                }
            }
            else
            {
                File.WriteAllText(filePath, sessionToSave.GetXml());
            }
        }

        /// <summary>
        /// Create a file containing a zipped .ltses session file and a .rawumm file per configuration.
        /// </summary>
        /// <param name="sessionToSave"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SaveSingleFileSession(AlraNexSession sessionToSave, string filePath)
        {
            try
            {
                if (null == sessionToSave)
                {
                    throw new ApplicationException("No active session context");
                }

                _createLogger.LogDebug("Saving single file session");
                var fn = Path.GetFileNameWithoutExtension(filePath);
                var dn = fn + ".ltses";
                var datacollection = _context.GetModelData();

                // The archive is built in memory first so the target file is only created after
                // every entry was written.
                using var msZip = new RecyclableMemoryStream(new RecyclableMemoryStreamManager());

                // leaveOpen is true so the memory stream survives disposing the archive, which
                // writes the zip directory needed before copying.
                using (ZipArchive archive = new ZipArchive(msZip, ZipArchiveMode.Create, true))
                {
                    foreach (var i in new[]
                        {
                            new
                            {
                                Branch = Branch.Base,
                                ConfigurationItem = sessionToSave.Base
                            },
                            new
                            {
                                Branch = Branch.Theirs,
                                ConfigurationItem = sessionToSave.Theirs
                            },
                            new
                            {
                                Branch = Branch.Mine,
                                ConfigurationItem = sessionToSave.Mine
                            }
                        })
                    {
                        // Each branch's model data is exported into an entry named after the
                        // item's version, e.g. Mine.rawumm.
                        var root = datacollection[i.Branch].RootId;
                        var data = datacollection[i.Branch].GetNewView();
                        ReadRawWriter w = new ReadRawWriter(null);

                        var zipFileName = i.ConfigurationItem.DiffAndMergeVersion.ToString() + ".rawumm";
                        var file = archive.CreateEntry(zipFileName);
                        using (StreamWriter sw = new StreamWriter(file.Open()))
                        {
                            w.Export(data.Repository, root, sw);
                        }

                        // The configuration items of the passed session are changed in place to
                        // refer to the entries in the zip, before the session XML is written.
                        i.ConfigurationItem.ProviderName = "rawumm";
                        i.ConfigurationItem.ConnectionString = "rawumm://.\\" + zipFileName;
                        i.ConfigurationItem.DisplayedConnectionString = i.ConfigurationItem.DiffAndMergeVersion.ToString();

                        i.ConfigurationItem.OriginalConnectionString = "rawumm://.\\" + zipFileName;
                    }

                    var lemonSessionFile = archive.CreateEntry(dn);
                    using (StreamWriter sw = new StreamWriter(lemonSessionFile.Open()))
                    {
                        sw.Write(sessionToSave.GetXml());
                    }
                }

                using (var fileStream = new FileStream(filePath, FileMode.Create))
                {
                    msZip.Position = 0;
                    msZip.WriteTo(fileStream);
                }

                return true;
            }
            catch (Exception x)
            {
                // Every failure, including a null session, is logged and reported as false instead
                // of thrown.
                _createLogger.LogCritical(x, "Exception while saving single file session.");
            }

            return false;
        }

        /// <summary>
        /// Remove the 'Output' entry from the list of configurations in a session and 
        /// append a new 'Output' entry.
        /// </summary>
        /// <param name="session"></param>
        private void StripOutputConfiguration(AlraNexSession session)
        {
            _createLogger.LogDebug("Stripping output configuration from session...");

            // Removes every Output entry, not just one, so the session always ends up with exactly
            // one fresh Output item.
            session.ConfigurationList.RemoveAll(a => a.DiffAndMergeVersion == DiffAndMergeVersion.Output);
            session.ConfigurationList.Add(new ConfigurationItem
            {
                Alias = DiffAndMergeVersion.Output.ToString(),
                DiffAndMergeVersion = DiffAndMergeVersion.Output,
                ConnectionString = string.Empty,
                OriginalConnectionString = string.Empty,
                ProviderName = "mqeax",
                Title = "Output"
            });

            session.OutputFixed = false; // Output was fixed on load. We always mark new sessions as not fixed to prevent users running into the not-fixed issue.
        }
        #endregion

        private void MigrateSession(AlraNexSession session)
        {
            // Only sessions without a version or with version "0" are migrated; they are then
            // marked as version "3".
            if (string.IsNullOrEmpty(session.Version) || session.Version == "0")
            {
                // support v1 or no settings;
                MakeOldVersionCompatibleWithMultiEaArchtecture(session);
                session.Version = "3"; // version bump;
            }
        }

        /// <summary>
        /// Check if the provider of a session is supported in the configured edition.
        /// </summary>
        /// <param name="session"></param>
        public void CheckForUnsupportedModelTypes(IAlraNexSession session)
        {
            // Each item is checked against the read or write sources of its branch and flagged,
            // not removed.
            session.ConfigurationList.ForEach(item =>
            {
                var modelTypeConfiguration =
                    ModelSourceConfig.GetModelTypeConfiguration(item.ConnectionString);

                // If we don't have a model type configuration, we cannot check if it's allowed or not. Thus we give a true back.
                bool allowed = ModelSourceConfig.IsAllowedModelType(modelTypeConfiguration,
                    GetAllAllowedModelSources(item.DiffAndMergeVersion.ToBranch()), 
                    UserSessionManager.CurrentEdition);

                item.Forbidden = !allowed;
            });
        }

        /// <summary>
        /// When the port preProcessor was added we switched to path based paths rather than store the paths relative to the alraNex session.
        /// This method was used to support old session files.
        /// </summary>
        /// <param name="session"></param>
        private void MakeOldVersionCompatibleWithMultiEaArchtecture(IAlraNexSession session)
        {
            MakeOldConnectionStringCompatible(session.Base);

            MakeOldConnectionStringCompatible(session.Theirs);

            MakeOldConnectionStringCompatible(session.Mine);
        }

        private void MakeOldConnectionStringCompatible(IConfigurationItem configurationItem)
        {
            if (configurationItem != null)
            {
                var modelTypeConfiguration =
                    ModelSourceConfig.GetModelTypeConfiguration(configurationItem.ConnectionString);

                // Only file based types are rewritten, from the file info path into a connection
                // string with schema.
                if (modelTypeConfiguration != null && modelTypeConfiguration.IsFile)
                {
                    configurationItem.ConnectionString =
                        modelTypeConfiguration.GetConnectionStringWithSchema(
                            modelTypeConfiguration.GetFileInfo(configurationItem.ConnectionString).Path);
                }
            }
        }
    }
}
