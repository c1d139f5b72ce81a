using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.Implementation.Utils;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class SessionFileController
    {
        private readonly ILogger _log;
        private readonly SessionFileManager _sessionFileManager;

        public SessionFileController( Context context )
        {
            _sessionFileManager = context.SessionFileManager;
            _log                = context.CreateLogger<ChangeReportController>();
        }

        public void Post( ClientPostCommand command )
        {
            // Like MarkReviewed and MarkUnreviewed, Post ignores a missing session;
            // ReviewedElements is created here before any branch touches it.
            var session = _sessionFileManager.GetActiveSessionContext();
            if ( session == null )
                return;
            if ( session.ReviewedElements == null )
                session.ReviewedElements = new HashSet<string>();

            switch( command.Command )
            {
                // Each id goes through MarkReviewed or MarkUnreviewed, which fetch the active
                // session again and flag user changes once per id; null or empty ids are skipped
                // there.
                case ClientPostCommand.CommandType.MarkAsReviewed:
                case ClientPostCommand.CommandType.MarkAsUnreviewed:
                    foreach( var id in command.Elements )
                    {
                        if( command.Command == ClientPostCommand.CommandType.MarkAsReviewed )
                            MarkReviewed( id );
                        else if( command.Command == ClientPostCommand.CommandType.MarkAsUnreviewed )
                            MarkUnreviewed( id );
                    }

                    break;
                // The toggle works on the whole selection. With reviewed set {a} and elements [a,
                // b], b is new, so it is added and nothing is removed, giving {a, b}. Sending [a,
                // b] again adds nothing, so both are removed, giving {}. A mixed selection is
                // therefore first marked fully reviewed.
                case ClientPostCommand.CommandType.ToggleReviewed:
                {
                    var hasNewElements = false;

                    if( command.Elements != null )
                    {
                        foreach( var el in command.Elements )
                        {
                            if( !session.ReviewedElements.Contains( el ) )
                            {
                                session.ReviewedElements.Add( el );
                                hasNewElements = true;
                            }
                        }
                    }

                    if( !hasNewElements && command.Elements != null )
                    {
                        // The matches are copied to a list first because removing from the HashSet
                        // while enumerating it would throw.
                        var elementsToStopReviewing = session.ReviewedElements.Where( el => command.Elements.Contains( el ) ).ToList();
                        foreach( var el in elementsToStopReviewing )
                        {
                            session.ReviewedElements.Remove( el );
                        }
                    }

                    // Changes are flagged even when Elements is null and the set was left
                    // untouched.
                    session.SetHasUserChanges();
                    break;
                }
                default:
                    // Any command type other than the three above ends in an exception.
                    throw new Exception( "Unknown command " + command.Command );
            }
        }

        public void MarkReviewed( string guid )
        {
            if( string.IsNullOrEmpty( guid ) )
                return;

            var session = _sessionFileManager.GetActiveSessionContext();
            if( session == null )
                return;
            // An id that is already reviewed is not added again, but the session is still flagged
            // as changed.
            if( !session.ReviewedElements.Contains( guid ) )
                session.ReviewedElements.Add( guid );

            session.SetHasUserChanges();
        }

        public void MarkUnreviewed( string guid )
        {
            if( string.IsNullOrEmpty( guid ) )
                return;

            var session = _sessionFileManager.GetActiveSessionContext();
            if( session == null )
                return;

            // Removing an id that is not in the set does nothing, yet the session is still flagged
            // as changed.
            session.ReviewedElements.Remove( guid );
            session.SetHasUserChanges();
        }

        public void Save( SaveSessionCommand command )
        {
            var filePath = command.FilePath;
            var fileInfo = new FileInfo( filePath );
            // The session to save is rebuilt from the XML sent with the command, so edits made
            // below do not alter the active session.
            var session = AlraNexSession.FromXml( command.SessionXml );

            if( command.SessionSaveType == SessionSaveType.CompleteExport )
            {
                // The export folder takes the session file's name without extension in the same
                // directory. For example, C:\s\review.xml exports into C:\s\review, and the copied
                // paths later use "review" as their relative folder.
                var justFileName = Path.GetFileNameWithoutExtension( fileInfo.FullName );
                if( fileInfo.DirectoryName != null )
                {
                    var newPath = Path.Combine( fileInfo.DirectoryName, justFileName );
                    if( !Directory.Exists( newPath ) )
                    {
                        Directory.CreateDirectory( newPath );
                        // The existence check is repeated so that a directory that still is not
                        // there stops the export with a clear message.
                        if( !Directory.Exists( newPath ) )
                            throw new ApplicationException( "Could not create directory to copy eap files into: " + newPath );
                    }

                    // Theirs and Mine must both be copied; the first one that cannot be made
                    // portable aborts the save before anything is written.
                    foreach( var c in new[]
                             {
                                 session.Theirs, session.Mine
                             } )
                    {
                        if( !PortSessionFiles( c, newPath, justFileName ) )
                            throw new ApplicationException( "Could not make eap file portable: " + c.DisplayedConnectionString );
                    }

                    var @base = session.Base;
                    // BASE is copied only for a three-way comparison; otherwise it reuses the
                    // connection strings Theirs has just been given, so it points at the copied
                    // file.
                    if( session.UIConfiguration.NewSessionDialogThreeWayComparison )
                    {
                        if( !PortSessionFiles( @base, newPath, justFileName ) )
                            throw new ApplicationException( "Could not make eap file portable for branch: " + DiffAndMergeVersion.Base );
                    }
                    else
                    {
                        // BASE model is auto-resolved from one of the others when doing a two-way comparison.
                        @base.ConnectionString         = session.Theirs.ConnectionString;
                        @base.OriginalConnectionString = session.Theirs.OriginalConnectionString;
                    }
                }
            }

            // Make sure to never save the connection details for the merged model to the session file.
            var merged = session.Merged;
            merged.Alias                  = "";
            merged.ConnectionString       = "";
            merged.DisplayedConnectionString = "";
            merged.OriginalConnectionString  = "";
            merged.ProviderName           = "";
            merged.Title                  = "";

            // The three prefix checks run after any export, so each item's prefix is rechecked
            // against its connection string as rewritten there.
            ReCreateLegacySchemaIfNeeded( session.Base );
            ReCreateLegacySchemaIfNeeded( session.Theirs );
            ReCreateLegacySchemaIfNeeded( session.Mine );

            // new version on save!
            session.Version = AlraNexVersion.Short.ToString();

            try
            {
                // Any failure from the manager is rethrown with the target path, and the original
                // exception is kept as the inner exception.
                _sessionFileManager.SaveSession( session, command.SessionSaveType, filePath );
            }
            catch( Exception ex )
            {
                throw new ApplicationException( "Could not save the session file to '" + filePath + "'", ex );
            }
        }

        private void ReCreateLegacySchemaIfNeeded( IConfigurationItem configurationItem )
        {
            if( configurationItem?.Type?.Id != "ea+file://" )
                return;      // ignore everything else

            // clean up: some older session might still have "wrong" eap+file://... or qea+file://...
            if( ModelSourceConfig.IsQea( configurationItem.ConnectionStringWithoutSchema ) )
            {
                // QEA prefix
                configurationItem.ConnectionString = "qea+file://" + configurationItem.ConnectionStringWithoutSchema;
                configurationItem.ProviderName     = "qea";
                _log.LogInformation( $"Converted model schema prefix for { configurationItem.Title } from { "ea+file://" } to { "qea+file://" }" );
            }
            else if( ModelSourceConfig.IsEap( configurationItem.ConnectionStringWithoutSchema ) )
            {
                // EAP prefix
                configurationItem.ConnectionString = "eap+file://" + configurationItem.ConnectionStringWithoutSchema;
                configurationItem.ProviderName     = "eap";
                _log.LogInformation( $"Converted model schema prefix for { configurationItem.Title } from { "ea+file://" } to { "eap+file://" }" );
            }
        }

        /// <summary>
        /// Copies one model file into the export folder and repoints the item at the copy. It
        /// returns false when the item is not a file or the file does not exist, and otherwise
        /// returns whether the copy is present afterwards.
        /// </summary>
        private bool PortSessionFiles( IConfigurationItem configurationItem, string newFilePath, string folderName )
        {
            var connectionDetails = ModelFileHelper.GetConnectionDetails( configurationItem );
            if( connectionDetails.IsFile && connectionDetails.FileExists )
            {
                // The branch suffix is not doubled: for a readable version V, model.eap becomes
                // model_V.eap and model_V.eap stays model_V.eap.
                var branchSuffix     = "_" + configurationItem.DiffAndMergeVersion.ToReadableVersion();
                var filenameRoot     = Path.GetFileNameWithoutExtension( connectionDetails.FilePath );
                var filenameExt      = Path.GetExtension( connectionDetails.FilePath );
                // For a model inside a zip archive, the copy is named after the archive entry, not
                // the archive file.
                if( connectionDetails.IsArchive )
                {
                    filenameRoot = Path.GetFileNameWithoutExtension( connectionDetails.ArchiveEntry );
                    filenameExt  = Path.GetExtension( connectionDetails.ArchiveEntry );
                }

                var copiedFileName  = filenameRoot + ( filenameRoot.EndsWith( branchSuffix ) ? "" : branchSuffix ) + filenameExt;
                var copiedFilesPath = Path.Combine( newFilePath, copiedFileName );

                if( connectionDetails.IsArchive )
                {
                    using( var zip = ZipFile.OpenRead( connectionDetails.FilePath ) )
                    {
                        // A missing entry is skipped silently, so the result then depends only on
                        // whether a file already exists at the target.
                        var entry = zip.GetEntry( connectionDetails.ArchiveEntry );
                        entry?.ExtractToFile( copiedFilesPath, true );
                    }
                }
                else
                {
                    // Paths are compared case-insensitively after normalisation, so exporting a
                    // file that already lies in the export folder under its final name does not
                    // copy it onto itself.
                    if( !Path.GetFullPath( copiedFilesPath ).Equals( Path.GetFullPath( connectionDetails.FilePath ), StringComparison.OrdinalIgnoreCase ) )
                    {
                        // no self copy!
                        File.Copy( connectionDetails.FilePath, copiedFilesPath, true );
                    }
                }

                var schemaConfig = ModelSourceConfig.GetModelTypeConfiguration( configurationItem.ConnectionString );
                if( schemaConfig != null )
                {
                    // The new connection string is relative, for example .\review\model_V.eap. It
                    // keeps the scheme prefix when the model type is recognised and is a bare path
                    // otherwise.
                    configurationItem.ConnectionString = schemaConfig.GetConnectionStringWithSchema( Path.Combine( ".", folderName, copiedFileName ) );
                }
                else
                {
                    configurationItem.ConnectionString = Path.Combine( ".", folderName, copiedFileName );
                }

                // The original and displayed strings are reset as well, so the saved session
                // refers only to the copied file.
                configurationItem.OriginalConnectionString  = configurationItem.ConnectionString;
                configurationItem.DisplayedConnectionString = copiedFileName;

                return File.Exists( copiedFilesPath );
            }

            return false;
        }
    }
}
