/*
 * Works out where the merge output is written and what file name to suggest for it.
 * GetOutputFilePath lets a registered output-model selection callback supply a path.
 * GetSuggestedOutputFileName builds a name whose extension follows the Branch B model source, and
 * places it in that source's folder when the folder exists. Both methods read their state through
 * the shared Context and the active session context.
 */
using System;
using System.IO;
using System.Linq;

using AlraNex.DiffAndMerge.DataContracts;

using Microsoft.Extensions.Logging;

using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Configuration;
using AlraNex.Backend.DataContracts.Models;

using MelteBex.WeltaTro.Adapter.ReadEaDB;

namespace AlraNex.Backend.Implementation.Controllers
{
    /// <summary>
    /// Controller for the selection of a output file
    /// </summary>
    public class OutputFileController
    {
        /// <summary>
        /// All four fields are taken from the Context passed to the constructor; the session file
        /// manager supplies the active session context that both suggestion methods read.
        /// </summary>
        private readonly ILogger _logger;
        private readonly Context _context;
        private readonly SessionHelper _sessionHelper;
        private readonly SessionFileManager _sessionFileManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputFileController"/> class
        /// </summary>
        /// <param name="context"></param>
        public OutputFileController(Context context)
        {
            _context = context;
            _sessionHelper = context.SessionHelper;
            _sessionFileManager = context.SessionFileManager;
            _logger = context.CreateLogger<OutputFileController>();
        }


        /// <summary>
        /// Gets the output file path. In case model data is loaded, the output model selection may provide the path.
        /// </summary>
        /// <returns>Path of output file.</returns>
        public string GetOutputFilePath()
        {
            // An empty string, not null, is returned when no model data is loaded or when the
            // callback does not set OverrideSaveDialog.
            var guiResultPath = "";

            var modelDataCollection = _context.GetModelData();
            if (modelDataCollection != null)
            {
                var simc = new AlraNex.Backend.DataContracts.Interfaces.SelectOutputModelArgs();
                // The callback fills the args object in place; its Filename is used only when the
                // callback also sets OverrideSaveDialog.
                _context.GetOnSelectOutputModel()?.Invoke(simc);
                if (simc.OverrideSaveDialog)
                {
                    guiResultPath = simc.Filename;
                }
            }

            return guiResultPath;
        }


        /// <summary>
        /// Suggests a file name for the output file to be saved.
        /// </summary>
        /// <returns></returns>
        public string GetSuggestedOutputFileName()
        {
            // This call sits before the try block, so exceptions raised while resolving the
            // adapter name are not turned into warnings here; the handler below covers only the
            // folder step.
            string suggestedFileName = GetSuggestedByAdapter(AlraNexConfiguration.FileNames.OutputFile);
            try
            {
                var sessionContext = _sessionFileManager.GetActiveSessionContext();
                var dbConfig = sessionContext?.ConfigurationList
                    .FirstOrDefault(i => i.DiffAndMergeVersion == DiffAndMergeVersion.BranchB);
                if (dbConfig != null
                    && !string.IsNullOrWhiteSpace(dbConfig.ConnectionStringWithoutSchema))
                {
                    // The connection string is treated as a file path: for a Branch B file at
                    // C:\models\a.qea the folder is C:\models, and the suggested name is placed in
                    // that folder.
                    var folder = Path.GetDirectoryName(dbConfig.ConnectionStringWithoutSchema);
                    if (Directory.Exists(folder))
                    {
                        suggestedFileName = Path.Combine(folder, suggestedFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the name from the adapter step is returned without a folder.
                _logger.LogWarning(ex, ex.Message);
            }

            return suggestedFileName;
        }


        private string GetSuggestedByAdapter(string fileName)
        {
            var sessionContext = _sessionFileManager.GetActiveSessionContext();
            var dbConfig = sessionContext?.ConfigurationList
                .FirstOrDefault(i => i.DiffAndMergeVersion == DiffAndMergeVersion.BranchB);
            // Only the Branch B configuration decides the extension; without it the caller's name
            // is returned unchanged.
            if (dbConfig == null)
            {
                return fileName;
            }

            //if we get here: first configuration entry is the right one
            string connectionString = dbConfig.ConnectionStringWithoutSchema;
            // Shortcut entries are expanded first so that the model type and file path below come
            // from the real connection string.
            var info = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);
            if (info.IsShortcut)
            {
                connectionString = EaDbConnectionProvider.ResolveEaShortcut(connectionString);
            }

            var modelTypeConfig = ModelSourceConfig.GetModelTypeConfiguration(connectionString);

            ConnectionDetails connectionDetails = modelTypeConfig.GetConnectionDetails(connectionString);

            if (!connectionDetails.IsFile)
            {
                return fileName;
            }

            // if we arrive here: connection is a file, use ist extension

            string dbFileExtension = Path.GetExtension(connectionDetails.FilePath);
            // Path.GetExtension gives null only for a null path; a path without an extension
            // yields an empty string, which falls through to the .eapx default below.
            if (dbFileExtension == null)
            {
                return fileName;
            }

            // JSON, MMS and mdkmodel sources all map to .mdkmodel, so a source m.json with the
            // output name result.eapx gives result.mdkmodel. The fileName argument is not used on
            // this return or the later one.
            if (dbFileExtension.Equals(".json", StringComparison.InvariantCultureIgnoreCase) ||
                dbFileExtension.Equals(".mms", StringComparison.InvariantCultureIgnoreCase) ||
                dbFileExtension.Equals(".mdkmodel", StringComparison.InvariantCultureIgnoreCase))
            {
                return Path.GetFileNameWithoutExtension(AlraNexConfiguration.FileNames.OutputFile) + ".mdkmodel";
            }

            // The lower-cased prefix test keeps .qea, .qeax, .eap and .eapx as they are; anything
            // else, such as .sqlite, becomes .eapx.
            if (!dbFileExtension.ToLower().StartsWith(".qea") && !dbFileExtension.ToLower().StartsWith(".eap"))
            {
                dbFileExtension = ".eapx"; //we don't support any other .qea or .eap file, so we use the default: .eapx
            }

            return Path.GetFileNameWithoutExtension(AlraNexConfiguration.FileNames.OutputFile) + dbFileExtension;
        }

    }
}
