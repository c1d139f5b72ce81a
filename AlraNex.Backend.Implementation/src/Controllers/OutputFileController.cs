/*
 * Works out output file names for the merged model. GetOutputFilePath returns a name only when
 * model data exists and the select-output-model handler sets OverrideSaveDialog; otherwise it
 * returns an empty string. GetSuggestedOutputFileName takes the configured output name, gives it
 * an extension based on the new model's file, and places it in that model's directory when that
 * directory exists.
 */
using System;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Configuration.Desktop;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers;

public class OutputFileController
{
    private readonly ILogger _logger;
    private readonly Context _context;
    private readonly SessionFileManager _sessionFileManager;

    public OutputFileController(Context context, ILoggerFactory loggerFactory)
    {
        this._context = context;
        this._sessionFileManager = context.SessionFileManager;
        _logger = loggerFactory.CreateLogger<OutputFileController>();
    }

    /// <summary>
    /// Get the path to the Merged Model.
    /// </summary>
    public string GetOutputFilePath()
    {
        var filename = "";
        if (this._context.GetModelData() != null)
        {
            var selectOutputModelArgs = new SelectOutputModelArgs();
            // The handler fills the args object in place; when no handler is registered nothing
            // fills it.
            this._context.GetOnSelectOutputModel()?.Invoke(selectOutputModelArgs);
            if (selectOutputModelArgs.OverrideSaveDialog)
            {
                filename = selectOutputModelArgs.Filename;
            }
        }

        return filename;
    }

    public string GetSuggestedOutputFileName()
    {
        string filename = GetOutputFilename(DesktopConfiguration.DesktopFileNames.OutputFile);
        try
        {
            // The "New" configuration decides both the extension and the folder of the suggestion.
            var largeModelConfig =
                this._sessionFileManager.GetActiveSessionContext()?.ConfigurationList.FirstOrDefault(item =>
                    item.DiffAndMergeVersion == DiffAndMergeVersion.New);
            if (largeModelConfig != null && !string.IsNullOrWhiteSpace(largeModelConfig.ConnectionString))
            {
                var directoryName = System.IO.Path.GetDirectoryName(largeModelConfig.ConnectionString);
                // Only an existing directory is used; otherwise the bare file name is returned.
                if (System.IO.Directory.Exists(directoryName))
                {
                    filename = System.IO.Path.Combine(directoryName, filename);
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, ex.Message);
        }

        return filename;
    }

    private string GetOutputFilename(string outputFileName)
    {
        var config = this._sessionFileManager.GetActiveSessionContext()?.ConfigurationList.FirstOrDefault(item =>
            item.DiffAndMergeVersion == DiffAndMergeVersion.New);
        if (config == null)
        {
            return outputFileName;
        }

        var connectionString = config.ConnectionString;
        if (MelteBex.WeltaTro.Adapter.ReadEaDB.EaDbConnectionProvider.ResolveConnectionString(connectionString, true)
            .IsShortcut)
        {
            connectionString =
                MelteBex.WeltaTro.Adapter.ReadEaDB.EaDbConnectionProvider.ResolveEaShortcut(connectionString);
        }

        // Models that are not files keep the configured output name unchanged.
        if (config.ModelDetails.IsFile == false)
        {
            return outputFileName;
        }

        //Get file extension
        var originalFileExtension = System.IO.Path.GetExtension(config.ModelDetails.FilePath);
        if (originalFileExtension == null)
        {
            return outputFileName;
        }

        // SysML v2 models keep the extension of their own file.
        if (config.ModelSchema == "sysml2://")
        {
            return System.IO.Path.GetFileNameWithoutExtension(DesktopConfiguration.DesktopFileNames.OutputFile) +
                   originalFileExtension; // just use this extension for database
        }

        // The check is case-insensitive: a model at x.qea or x.QEAX keeps its extension, while any
        // other extension, such as .eapx, is replaced with .qeax.
        if (!originalFileExtension.ToLower().StartsWith(
                ".qea")) // avoid wrongly saving the merged file as .qonly although the model being opened is a .qea
        {
            originalFileExtension = ".qeax";
        }

        return System.IO.Path.GetFileNameWithoutExtension(DesktopConfiguration.DesktopFileNames.OutputFile) +
               originalFileExtension;
    }
}
