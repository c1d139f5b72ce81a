/*
 * Loads, saves and tracks sessions for the diff-and-merge backend. A session file is either a zip
 * archive that holds a .ltses XML entry plus .rawumm model exports, or a plain XML file.
 * LoadSessionFromFile tries the archive form first, falls back to reading the file as text, and
 * then rewrites connection strings so they resolve relative to the loaded file.
 * SaveSingleFileSession goes the other way: it exports each branch's model into an archive and
 * points the configuration items at those entries before it serializes the session XML. The active
 * session is kept in the session helper under the "ActiveSessionContext" key, which
 * SetActiveSessionContext writes and GetActiveSessionContext reads.
 */
using System.IO.Compression;
using System.Text.RegularExpressions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Models.Database;
using AlraNex.Backend.Implementation.Services;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Raw;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.IO;

namespace AlraNex.Backend.Implementation.Manager
{
    public class SessionFileManager : ISessionService
    {
        private readonly ILogger _logger;
        private readonly IAllowedModelSourceResolver _allowedModelSourceResolver;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IServiceProvider _serviceProvider;

        public SessionFileManager(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            _allowedModelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
            _loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            _logger = _loggerFactory.CreateLogger<SessionFileManager>();
        }

        /// <summary>
        /// Reads back the object that SetActiveSessionContext stored under the same key, resolving
        /// the session helper on each call.
        /// </summary>
        public IAlraNexSession GetActiveSessionContext()
        {
            var sessionHelper = _serviceProvider.GetRequiredService<DataContracts.Interfaces.ISessionHelper>();
            return sessionHelper.GetSessionObject<IAlraNexSession>("ActiveSessionContext");
        }

        public void SetActiveSessionContext(IAlraNexSession sessionContext)
        {
            _logger.LogDebug("Setting active session context for session");

            // Model details are filled in only for configurations that have none yet, so calling
            // this again leaves existing details unchanged.
            foreach (var configuration in sessionContext.ConfigurationList)
            {
                if (configuration.ModelDetails.IsEmpty())
                {
                    _logger.LogDebug("Setting model details for configuration {0}.", configuration.DiffAndMergeVersion);
                    GitArguments gitArgs = null;
                    // Only Base and Theirs have matching git arguments. Every other version keeps
                    // gitArgs null, so UpdateModelDetails receives a null path and a null
                    // revision.
                    switch (configuration.DiffAndMergeVersion)
                    {
                        case DiffAndMergeVersion.Base:
                            gitArgs = sessionContext.GitArgsOriginalFile;
                            break;
                        case DiffAndMergeVersion.Theirs:
                            gitArgs = sessionContext.GitArgsOtherFile;
                            break;
                    }

                    ModelDetailsHelper.UpdateModelDetails(configuration, _serviceProvider, gitArgs?.FilePath, gitArgs?.FileRevision);
                }
                else
                {
                    _logger.LogDebug("Not setting model details for configuration {0} as they've been set already.", configuration.DiffAndMergeVersion);
                }

            }

            // The context is stored only after its configurations are updated, so anything reading
            // the key sees the filled-in model details.
            var sessionHelper = _serviceProvider.GetRequiredService<DataContracts.Interfaces.ISessionHelper>();
            sessionHelper.PutSessionObject("ActiveSessionContext", sessionContext);
        }

        public IAlraNexSession LoadSessionFromFile(string fileName, bool stripOutputConfiguration = false)
        {
            IAlraNexSession newSessionContext = null;

            var sessionFileContent = string.Empty;

            var isNativeSingleFile = false;

            var isSingleFileSessionWithWeltaTroVersionNumber = false;

            Version weltaTroVersionFromSingleFileSession = null;

            // When the file is missing, the error is logged and the empty content still goes to
            // FromXml below.
            if (File.Exists(fileName))
            {
                try
                {
                    // Any exception from opening or reading the archive, including on a non-zip
                    // file, lands in the catch, which treats the file as plain session XML.
                    using (var zip = ZipFile.OpenRead(fileName))
                    {
                        // The first entry whose name ends in .ltses is used. Finding one marks the
                        // file as a native single-file session, which decides how connection
                        // strings are rewritten later.
                        var sessionFile =
                            zip.Entries.OfType<ZipArchiveEntry>().FirstOrDefault(e => e.Name.EndsWith(".ltses"));

                        if (sessionFile != null)
                        {
                            using (var textReader = new StreamReader(sessionFile.Open()))
                            {
                                sessionFileContent = textReader.ReadToEnd();
                                isNativeSingleFile = true;
                            }
                        }

                        // The version is taken from the first .rawumm entry only, whether or not a
                        // .ltses entry was found.
                        var rawUmmFile =
                            zip.Entries.OfType<ZipArchiveEntry>()
                                .FirstOrDefault(e => e.Name.EndsWith(".rawumm"));
                        if (rawUmmFile != null)
                        {
                            using (var textReader = new StreamReader(rawUmmFile.Open()))
                            {
                                var regex = new Regex("\\\"version\\\": \\\"(\\d+.\\d+.\\d+.\\d+)\\\"");

                                // The version is expected right at the beginning of the rawumm file.
                                const int MAX_LINE_LENGTH = 40;
                                // Despite its name, MAX_LINE_LENGTH limits the number of lines
                                // read here to 40. The loop stops at the first line that yields a
                                // version.
                                for (var i = 0; !textReader.EndOfStream && i < MAX_LINE_LENGTH; i++)
                                {
                                    var version = FindVersionString(regex, textReader.ReadLine());
                                    if (version != null)
                                    {
                                        weltaTroVersionFromSingleFileSession = version;
                                        break;
                                    }
                                }

                                // Slower fallback when there's something odd with the rawumm file.
                                // Shouldn't happen in the normal case as the version is expected to be at the start.
                                if (weltaTroVersionFromSingleFileSession == null)
                                {
                                    // The fallback scans only the part of the stream the loop has
                                    // not consumed yet, read as one string.
                                    weltaTroVersionFromSingleFileSession = FindVersionString(regex, textReader.ReadToEnd());
                                }

                                // The flag is true only when a .rawumm entry gave a parsable
                                // version. An archive with a .ltses entry but no readable version
                                // therefore loads with IsSingleFileSession false.
                                isSingleFileSessionWithWeltaTroVersionNumber = weltaTroVersionFromSingleFileSession != null;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.LogDebug(e, "File provided was no SFS file '{0}'", fileName);
                    // The whole file is read as text. Exceptions from this read are not caught
                    // here and reach the caller.
                    sessionFileContent = File.ReadAllText(fileName);
                }
            }
            else
            {
                _logger.LogError("Session File not found: " + fileName);
            }

            if (weltaTroVersionFromSingleFileSession == null)
            {
                // Defaults to version 0.0, so SingleFileSessionWeltaTroVersion is never set to
                // null.
                weltaTroVersionFromSingleFileSession = new Version();
            }

            try
            {
                newSessionContext = new AlraNexSessionService(_serviceProvider).FromXml(sessionFileContent);
                newSessionContext.IsSingleFileSession = isSingleFileSessionWithWeltaTroVersionNumber;
                newSessionContext.SingleFileSessionWeltaTroVersion = weltaTroVersionFromSingleFileSession;

                // In native archives the ".\" prefixes point at entries inside the archive. For
                // other files, relative file paths are resolved against the session file's
                // directory.
                if (isNativeSingleFile)
                {
                    UpdateCustomConnectionStrings(newSessionContext.ConfigurationList, fileName);
                }
                else
                {
                    ConvertRelativePathsToAbsolutePaths(newSessionContext, fileName);
                }

                if (stripOutputConfiguration) { StripOutputConfiguration(newSessionContext); }
            }
            catch (Exception e)
            {
                _logger.LogDebug(e, "Exception when loading session from file '{0}'", fileName);
                // The exception is logged at debug level and rethrown unchanged, so the caller
                // still receives it.
                throw;
            }

            return newSessionContext;
        }

        private Version FindVersionString(Regex regex, string currentLine)
        {
            if (!string.IsNullOrEmpty(currentLine))
            {
                var regexMatch = regex.Match(currentLine);
                // The last group is the capture group. On a line that does not match, its value is
                // empty and null is returned. Braces are removed before parsing.
                var versionString = regexMatch.Groups.Values.LastOrDefault().ToString().Replace("{", "").Replace("}", "");
                if (!string.IsNullOrEmpty(versionString) && System.Version.TryParse(versionString, out var version))
                {
                    return version;
                }
            }
            return null;
        }

        /// <summary>
        /// Updates <see cref="IConfigurationItem.ConnectionString"/> to be fully qualified.
        /// </summary>
        private void UpdateCustomConnectionStrings(List<IConfigurationItem> configurationList, string fileName)
        {
            // Only the platform separator form is replaced. For example, with a backslash
            // separator, ".\Base.rawumm" in "C:\s\a.sfs" becomes "C:\s\a.sfs!Base.rawumm". This
            // matches the ".\" prefix that SaveSingleFileSession writes.
            string relativePathString = $".{Path.DirectorySeparatorChar}";
            string fullPathString = fileName + "!";
            foreach (var configuration in configurationList)
            {
                configuration.ConnectionString = configuration.ConnectionString.Replace(relativePathString, fullPathString);
            }
        }

        private void StripOutputConfiguration(IAlraNexSession newSessionContext)
        {
            _logger.LogDebug("Stripping output configuration from session...");
            // Every existing Output item is removed and exactly one blank Output item is added, so
            // the session ends with a single empty output target.
            newSessionContext.ConfigurationList.RemoveAll(c => c.DiffAndMergeVersion == DiffAndMergeVersion.Output);
            newSessionContext.ConfigurationList.Add(
                new ConfigurationItem()
                {
                    Alias = "Output",
                    ConnectionString = "",
                    DiffAndMergeVersion = DiffAndMergeVersion.Output,
                    OriginalConnectionString = "",
                    ProviderName = "",
                    Title = "Output"
                }
            );
            newSessionContext.OutputFixed = false;
        }

        /// <summary>
        /// Turns any relative path into an absolute path.
        /// </summary>
        public void ConvertRelativePathsToAbsolutePaths(IAlraNexSession session, string fileName)
        {
            // DirectoryName is null for a root path, in which case nothing is converted.
            var path = new FileInfo(fileName).DirectoryName;
            if (path != null)
            {
                RelativePathToAbsolutePathHelper(path, session.Base);
                RelativePathToAbsolutePathHelper(path, session.Theirs);
                RelativePathToAbsolutePathHelper(path, session.Mine);
            }
        }

        /// <summary>
        /// Updates <see cref="IConfigurationItem.ConnectionString"/> to be fully qualified.
        /// </summary>
        private void RelativePathToAbsolutePathHelper(string path, IConfigurationItem config)
        {
            if (config != null)
            {
                // The connection string is parsed by the model source factory. Only file sources
                // with a non-rooted path are rewritten. For example, directory "C:\s" and path
                // "models\a.x" become "C:\s\models\a.x".
                var info = new ModelSourceFactory(_allowedModelSourceResolver, _loggerFactory).GetModelSourceInfo(config.ConnectionString);
                var currentPath = info.ConnectionDetails.FilePath;
                if (!Path.IsPathRooted(currentPath) && info.ConnectionDetails.IsFile)
                {
                    // The whole connection string is replaced by the absolute file path alone.
                    config.ConnectionString = Path.GetFullPath(Path.Combine(path, currentPath));
                }
            }
        }

        public void SaveSession(IAlraNexSession sessionToSave, SessionSaveType saveType, string filePath)
        {
            // The single-file path reports failure as false, and this turns it into an exception.
            // The plain form lets write exceptions propagate directly.
            if (saveType == SessionSaveType.SingleFile)
            {
                if (!SaveSingleFileSession(sessionToSave, filePath))
                {
                    throw new ApplicationException("Could not save the single file session to '" + filePath + "'");
                }
            }
            else
            {
                File.WriteAllText(filePath, new AlraNexSessionService(_serviceProvider).ToXml(sessionToSave, true));
            }
        }

        public bool SaveSingleFileSession(IAlraNexSession sessionToSave, string filePath)
        {
            try
            {
                // This throw happens inside the try, so a null session is logged and reported as
                // false rather than thrown.
                if (sessionToSave == null)
                {
                    throw new ApplicationException("No active session context");
                }

                _logger.LogDebug("Saving single file session");

                // The entry takes the target's base name. For example, "C:\x\foo.sfs" gives
                // "foo.ltses", which the loader later finds by its .ltses suffix.
                var fileName = Path.GetFileNameWithoutExtension(filePath) + ".ltses";

                var sessionHelper = _serviceProvider.GetRequiredService<DataContracts.Interfaces.ISessionHelper>();
                // The model data collection under "BaseFactory" must hold entries for the Base,
                // Theirs and Output branches, because each one is indexed below.
                var modelDataCollection = sessionHelper.GetSessionObject<AlraNex.DiffAndMerge.DataContracts.ModelDataCollection>("BaseFactory");

                // write all files to a memory stream
                using var stream = new RecyclableMemoryStream(new RecyclableMemoryStreamManager());
                // leaveOpen is true so the memory stream survives disposal of the archive. The
                // archive must be disposed first so its contents are complete before they are
                // copied out.
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    // Mine is paired with Branch.Output, so its model comes from the Output branch
                    // while its entry name comes from the item's own DiffAndMergeVersion.
                    var list = new[]
                    {
                        new Tuple<Branch, IConfigurationItem>(Branch.Base, sessionToSave.Base),
                        new Tuple<Branch, IConfigurationItem>(Branch.Theirs,sessionToSave.Theirs),
                        new Tuple<Branch, IConfigurationItem>(Branch.Output,sessionToSave.Mine)
                    };

                    foreach (var configurationItem in list)
                    {
                        var rootId = modelDataCollection[configurationItem.Item1].RootId;
                        var modelData = modelDataCollection[configurationItem.Item1].GetNewView();
                        var writer = new ReadRawWriter(null);

                        // The name comes from the item's version, for example "Base.rawumm",
                        // matching the ".rawumm" suffix the loader searches for.
                        var fileNameUmm = $"{configurationItem.Item2.DiffAndMergeVersion}.rawumm";

                        var stream1 = archive.CreateEntry(fileNameUmm).Open();
                        using (var textWriter = new StreamWriter(stream1))
                        {
                            writer.Export(modelData.Repository, rootId, textWriter);
                        }

                        // The items are changed in place and keep these values even if a later
                        // step fails. The session XML written after this loop therefore points at
                        // the archive entries.
                        configurationItem.Item2.ModelSchema = "rawumm://";
                        configurationItem.Item2.ModelSourceFlag = ModelSources.SingleFileSession;
                        configurationItem.Item2.ProviderName = "rawumm";
                        configurationItem.Item2.ConnectionString = ".\\" + fileNameUmm;
                        configurationItem.Item2.DisplayedConnectionString = configurationItem.Item2.DiffAndMergeVersion.ToString();
                        configurationItem.Item2.OriginalConnectionString = ".\\" + fileNameUmm;
                    }

                    // The session XML is written last so it captures the repointed configuration
                    // items.
                    var stream2 = archive.CreateEntry(fileName).Open();
                    using (var textWriter = new StreamWriter(stream2))
                    {
                        textWriter.Write(new AlraNexSessionService(_serviceProvider).ToXml(sessionToSave, true));
                    }
                }

                // copy archive content to target file
                using (var fs = new FileStream(filePath, FileMode.Create))
                {
                    // The stream is rewound and its content written to the target file, which is
                    // created or truncated.
                    stream.Position = 0;
                    stream.WriteTo(fs);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every failure is logged and turned into false. SaveSession converts that into an
                // ApplicationException.
                _logger.LogCritical(ex, "Exception while saving single file session.");
            }

            return false;
        }
    }
}
