/*
 * Edits the active session's set of reviewed element GUIDs and writes the session to disk. Post
 * sends each client command to MarkReviewed, MarkUnreviewed or an inline toggle. Each of these
 * flags the session as changed by the user, and all of them do nothing when no session is active.
 * Save parses the session XML. For zip saves it copies the Theirs and Mine model files, and
 * sometimes Base, into a folder beside the session file, and ExportModelFile rewrites their
 * connection strings to relative paths. Save then clears the Merged item's location fields, stamps
 * the assembly version and hands the result to the session file manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Services;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.ModelSourceConnector.Contract;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class SessionFileController
    {
        /// <summary>
        /// Source of the active session context that every review operation reads and mutates.
        /// </summary>
        private readonly SessionFileManager _sessionFileManager;
        /// <summary>
        /// Passed to the session service and to the connection-detail lookup during Save.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        public SessionFileController(Context context, IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            _sessionFileManager = context.SessionFileManager;
        }

        public void Post(ClientPostCommand command)
        {
            var sessionContext = _sessionFileManager.GetActiveSessionContext();
            if (sessionContext == null)
            {
                return;
            }

            // MarkReviewed and MarkUnreviewed add to and remove from this set without a null
            // check, so the set is created here before they run.
            if (sessionContext.ReviewedElements == null)
            {
                sessionContext.ReviewedElements = new HashSet<string>();
            }
            
            switch (command.Command)
            {
                case ClientPostCommand.CommandType.MarkReviewed:
                    // Null or empty GUIDs are skipped inside MarkReviewed, and duplicates have no
                    // effect because the set keeps each GUID once.
                    foreach (var guid in command.Elements)
                    {
                        MarkReviewed(guid);
                    }
                    break;
                case ClientPostCommand.CommandType.MarkUnreviewed:
                    foreach (var guid in command.Elements)
                    {
                        MarkUnreviewed(guid);
                    }
                    break;
                case ClientPostCommand.CommandType.ClearReviewed:
                    // Works as a toggle over the listed GUIDs. If any of them is not yet reviewed,
                    // the missing ones are added. Only when every one is already reviewed are they
                    // all removed. Example: with reviewed {a}, sending {a,b} adds b and gives
                    // {a,b}; sending {a,b} again removes both.
                    var oldReviewedSet = command.Elements;

                    if (oldReviewedSet != null)
                    {
                        bool hasChanges = false;
                        foreach (var element in oldReviewedSet)
                        {
                            if (!sessionContext.ReviewedElements.Contains(element))
                            {
                                sessionContext.ReviewedElements.Add(element);
                                hasChanges = true;
                            }
                        }

                        if (!hasChanges)
                        {
                            var toRemove = sessionContext.ReviewedElements.Where(a => oldReviewedSet.Contains(a))
                                .ToList();
                            foreach (var guid in toRemove)
                            {
                                // ReSharper disable once PossibleNullReferenceException
                                sessionContext.ReviewedElements.Remove(guid);
                            }
                        }

                        // The change flag is set only when a list was supplied; a null list leaves
                        // the session untouched.
                        sessionContext.HasUserChanges = true;
                    }

                    break;
                default:
                    throw new Exception("Unknown command " + command.Command);
            }
        }

        /// <summary>
        /// Adds one GUID to the active session's reviewed set; the user-change flag is set even if
        /// the GUID was already present.
        /// </summary>
        public void MarkReviewed(string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                return;
            }

            var sessionContext = _sessionFileManager.GetActiveSessionContext();
            if (sessionContext == null)
            {
                return;
            }

            if (!sessionContext.ReviewedElements.Contains(guid))
            {
                sessionContext.ReviewedElements.Add(guid);
            }
            
            sessionContext.HasUserChanges = true;
        }

        /// <summary>
        /// Removing a GUID that is not in the set leaves the set unchanged but still flags the
        /// session as changed.
        /// </summary>
        public void MarkUnreviewed(string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                return;
            }

            var sessionContext = _sessionFileManager.GetActiveSessionContext();
            if (sessionContext == null)
            {
                return;
            }
            sessionContext.ReviewedElements.Remove(guid);
            
            sessionContext.HasUserChanges = true;
        }

        /// <summary>
        /// Returns true once the session manager has written the file; every failure surfaces as an
        /// exception rather than as false.
        /// </summary>
        public async Task<bool> Save(SaveSessionCommand command)
        {
            try
            {
                string path = command.FilePath;
                FileInfo sessionFileInfo = new FileInfo(path);
                var alraNexSessionService = new AlraNexSessionService(_serviceProvider);

                // The parsed session object's configuration items are modified below before it is
                // saved.
                var portableSessionXml = alraNexSessionService.FromXml(command.SessionXml);
                // Only zip saves gather model files; for other save types the items keep their
                // connection strings as sent.
                if (command.SessionSaveType == SessionSaveType.Zip)
                {
                    var filename = Path.GetFileNameWithoutExtension(sessionFileInfo.FullName);
                    if(sessionFileInfo.DirectoryName != null)
                    {
                        // The folder is named after the session file without its extension and
                        // sits next to it; for example, dir/review.ext gives dir/review.
                        var folderpath = Path.Combine(sessionFileInfo.DirectoryName, filename);

                        // create folder for session and referenced files
                        if(!Directory.Exists(folderpath))
                        {
                            Directory.CreateDirectory(folderpath);
                            // Checked again so that a failed creation stops the save before any
                            // file is copied.
                            if (!Directory.Exists(folderpath))
                            {
                                throw new ApplicationException("Could not create directory to copy files into: " + folderpath);
                            }
                        }

                        var itemsToMove = new[]
                        {
                            portableSessionXml.Theirs,
                            portableSessionXml.Mine,
                        };

                        // Any item that is not an existing file makes ExportModelFile return
                        // false, which aborts the whole save.
                        foreach (IConfigurationItem item in itemsToMove)
                        {
                            bool success = ExportModelFile(item, folderpath, filename);
                            if (!success)
                            {
                                throw new ApplicationException("Could not make file portable: " + item.DisplayedConnectionString);
                            }
                        }

                        var itemToDelete = portableSessionXml.Base;
                        // With three-way comparison the Base model is exported too. Otherwise Base
                        // takes Theirs' connection strings, which by this point are the relative
                        // paths set during export.
                        if ((portableSessionXml.UIConfiguration.NewSessionDialogThreeWayComparison))
                        {
                            bool success = ExportModelFile(itemToDelete, folderpath, filename);
                            if (!success)
                            {
                                throw new ApplicationException("Could not make file portable for branch: " + DiffAndMergeVersion.Base);
                            }
                        }
                        else
                        {
                            itemToDelete.ConnectionString = portableSessionXml.Theirs.ConnectionString;
                            itemToDelete.OriginalConnectionString = portableSessionXml.Theirs.OriginalConnectionString;
                        }
                    }
                }
                
                // The merged item is saved with empty alias, connection strings, provider and
                // title.
                var merged = portableSessionXml.Merged;
                merged.Alias = "";
                merged.ConnectionString = "";
                merged.DisplayedConnectionString = "";
                merged.OriginalConnectionString = "";
                merged.ProviderName = "";
                merged.Title = "";

                // Stamps the running assembly's version into the session before writing.
                portableSessionXml.Version = AlraNexVersion.GetAssemblyVersion().ToString();
                try
                {
                    _sessionFileManager.SaveSession(portableSessionXml, command.SessionSaveType, path);
                    return true;
                }
                catch (Exception e)
                {
                    // Wraps any save failure with the target path so the message names the file.
                    throw new ApplicationException("Could not save the session file to '" + path + "'", e);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Makes a model file exportable in the sense of adjusting the connection string.
        /// It copies the model file into the export direction if it is not an archive.
        /// If it is an archive the file in the archive is extracted into the export folder.
        /// </summary>
        /// <param name="configItem">the configuration item</param>
        /// <param name="folderpath">the export directory</param>
        /// <param name="filename">name of the file inside archive without any extensions</param>
        /// <returns>true if it could be done successfully, false if not</returns>
        private bool ExportModelFile(IConfigurationItem configItem, string folderpath, string filename)
        {
            // Only an existing file-based source can be exported; anything else returns false
            // without touching the item.
            var connectionDetails = ModelFileHelper.GetConnectionDetails(configItem, _serviceProvider);
            if (connectionDetails.IsFile && connectionDetails.FileExists)
            {
                // Suffix added to the exported name. For a readable version V, model.xml becomes
                // model_V.xml, while model_V.xml keeps its name, so repeated exports do not stack
                // suffixes.
                var versionString = "_" + configItem.DiffAndMergeVersion.ToReadableVersion();

                string fileNameWithoutExtension;
                string extension;
                
                // For an archive, the name and extension come from the entry inside it, not from
                // the archive file.
                if (connectionDetails.IsArchive)
                {
                    fileNameWithoutExtension = Path.GetFileNameWithoutExtension(connectionDetails.ArchiveEntry);
                    extension = Path.GetExtension(connectionDetails.ArchiveEntry);
                }
                else
                {
                    fileNameWithoutExtension = Path.GetFileNameWithoutExtension(connectionDetails.FilePath);
                    extension = Path.GetExtension(connectionDetails.FilePath);
                }

                var newFilename = fileNameWithoutExtension
                    + (fileNameWithoutExtension.EndsWith(versionString) ? "" : versionString)
                    + extension;
                var newFilePath = Path.Combine(folderpath, newFilename);

                // Archive entries are extracted, overwriting any earlier export. Plain files are
                // copied unless source and target resolve to the same full path, compared ignoring
                // case, as with a file already exported into this folder.
                if (connectionDetails.IsArchive)
                {
                    using (ZipArchive archive = ZipFile.OpenRead(connectionDetails.FilePath))
                    {
                        var entry = archive.GetEntry(connectionDetails.ArchiveEntry);
                        // An entry missing from the archive extracts nothing, and the File.Exists
                        // check at the end then decides the result.
                        if (entry != null)
                        {
                            entry.ExtractToFile(newFilePath, true);
                        }
                    }
                }
                else if (!Path.GetFullPath(newFilePath)
                             .Equals(
                                 Path.GetFullPath(connectionDetails.FilePath),
                                 StringComparison.OrdinalIgnoreCase)
                        ) // File exists at target? Not done via string directly because of variations in notation
                {
                    // No archive; just copy the damn file
                    File.Copy(connectionDetails.FilePath, newFilePath, true);
                }

                
                // The stored path is relative to the session file's directory, ./<session
                // name>/<new file name>, matching the folder created in Save; the displayed
                // connection string gets just the file name.
                string relativeModelPath = Path.Combine(".", filename, newFilename);
                configItem.ConnectionString = relativeModelPath;
                configItem.OriginalConnectionString = relativeModelPath;
                configItem.DisplayedConnectionString = newFilename;
                
                // Success means the target file exists, which also covers the skipped copy when
                // source and target are the same file.
                return File.Exists(newFilePath);
            }

            return false;
        }
    }
}
