/*
 * Holds the shared logic behind the model sources: classifying a connection string, checking and
 * validating connections, opening a target for write-back and preparing output models.
 * Classification and checks resolve the string through EaDbConnectionProvider and read its flags,
 * and both validation methods report failure through their return value. Write-back closes the
 * current model connection, opens a new one on the target and builds ModelData with a
 * provider-specific writer. Output preparation either copies the input model file, writes an
 * embedded base model and reads it back, or re-reads a database whose connection string differs.
 */
using System;
using System.Data.Common;
using System.IO;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;

internal static class ModelSourceHelpers
{
    /// <summary>
    /// Matches .eapx or .eap case-insensitively, and only for strings that resolve as a file but
    /// not a database.
    /// </summary>
    internal static bool IsEaProjectFile(string connectionString)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);

        return connectionInfo.IsFile
            && !connectionInfo.IsDatabase
            && (connectionInfo.FilePath.EndsWith(".eapx", StringComparison.OrdinalIgnoreCase) ||
                connectionInfo.FilePath.EndsWith(".eap", StringComparison.OrdinalIgnoreCase));
    }

    internal static bool IsEaNativeFile(string connectionString)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);

        return connectionInfo.IsFile
            && !connectionInfo.IsDatabase
            && (connectionInfo.EaFileType == EaFileType.Qea ||
                connectionInfo.EaFileType == EaFileType.Qeax);
    }

    /// <summary>
    /// Exceptions are caught and returned for the caller to report: null means the file exists and
    /// the connection opened.
    /// </summary>
    internal static Exception ConnectionDetailsFactory(string connectionString, ConnectionMode configurationMode, ILogger logger)
    {
        try
        {
            logger.LogDebug("Validating model connection string");
            ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, !configurationMode.HasFlag(ConnectionMode.IncludeInternalProfiles));
            // Opening a missing file would create it.
            if (connectionInfo.IsFile && !File.Exists(connectionInfo.FilePath))
                return new FileNotFoundException("Model file does not exist.", connectionInfo.FilePath);
            using DbConnection connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
            logger.LogDebug("Model connection established successfully.");
            // Closed explicitly before returning; the using declaration still disposes it on every
            // path, including exceptions.
            connection.Close();
            return null;
        }
        catch (Exception ex)
        {
            return ex;
        }
    }

    /// <summary>
    /// Copying happens only when both sides have the same schema and the source is an existing
    /// file; that path returns ObjectId.Empty without reading any model.
    /// </summary>
    internal static ObjectId PrepareFileOutput(IModelSourceValidator modelSourceValidator, ModelSourceInfo sourceDatabase, IIntermediateRepository intermediateRepository, ILogger logger)
    {
        string targetConnection = modelSourceValidator.ModelSourceInfo.ConnectionDetails.FilePath;
        string sourceFile = sourceDatabase.ConnectionDetails.FilePath;

        // copy input file to intended target if possible
        if (sourceDatabase.ModelSchema == modelSourceValidator.ModelSourceInfo.ModelSchema
            && sourceDatabase.ConnectionDetails.IsFile
            && File.Exists(sourceFile))
        {
            logger.LogDebug("Using 'A' model as base for writing into '{0}'", modelSourceValidator.ModelSourceInfo.ConnectionDetails.SanitizedConnectionString);
            // Skips the copy when there is no target or both paths resolve to the same file, e.g.
            // 'model.qea' and './model.qea' from one directory, where the delete below would
            // remove the source.
            if (!string.IsNullOrEmpty(targetConnection)
                && Path.GetFullPath(targetConnection) != Path.GetFullPath(sourceFile))
            {
                // File.Copy is called without overwrite, so an existing target is deleted first.
                if (File.Exists(targetConnection))
                {
                    logger.LogDebug("Deleting existing model '{0}'", targetConnection);
                    File.Delete(targetConnection);
                }

                logger.LogDebug("Copying model '{0}' to '{1}'", sourceFile, targetConnection);
                File.Copy(sourceFile, targetConnection);
                logger.LogDebug("Copied model '{0}' to '{1}'", sourceFile, targetConnection);
                // Clears the read-only bit a copied file can carry over, so later writes to the
                // target can succeed.
                RemoveReadonlyFlag(targetConnection, logger);
            }

            return ObjectId.Empty;
        }

        // write resource into target file
        logger.LogDebug("Using model from resources as base for writing into '{0}'", modelSourceValidator.ModelSourceInfo.ConnectionDetails.SanitizedConnectionString);

        // Fallback when no usable input file exists: any old target is replaced by the embedded
        // base model bytes.
        if (File.Exists(targetConnection))
        {
            logger.LogDebug("Deleting existing model '{0}'", targetConnection);
            File.Delete(targetConnection);
        }

        byte[] x = AlraNex.ModelSourceConnector.Properties.Resources.EaBaseDatabase;
        File.WriteAllBytes(targetConnection, x);

        // create & return view
        ModelData modelData = modelSourceValidator.GetUmlFacadeFactory(null, ReadOptions.Default, intermediateRepository, ConnectionMode.UpdateStructure);
        // The new file is read back in UpdateStructure mode with no filter to obtain its base id;
        // a failure to close is only logged, so the id is still returned.
        try
        {
            modelData.CloseConnection();
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Could not close db connection");
        }

        return modelData.BaseId;
    }

    /// <summary>
    /// Checks run in a fixed order: cloud, then file, then database. A file passes only if
    /// FileExists was set when the details were built, leaving errorMessage empty; a database must
    /// resolve as valid and open. Anything else gets a message naming the sanitised connection
    /// string.
    /// </summary>
    internal static bool TryEstablishConnection(ConnectionDetails connectionDetails, ILogger logger, out string errorMessage)
    {
        errorMessage = string.Empty;
        if (connectionDetails.IsCloud)
        {
            errorMessage = "Connections to cloud server are not supported.";
            return false;
        }

        if (connectionDetails.IsFile)
        {
            return connectionDetails.FileExists;
        }

        if (connectionDetails.IsDatabase)
        {
            try
            {
                ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionDetails.ConnectionString, true);
                if (!connectionInfo.Result.IsValid)
                {
                    logger.LogDebug(connectionInfo.Result.Error, "Could not establish connection to '{0}'", connectionInfo.Result.ConnectionStringSanitized);
                    errorMessage = connectionInfo.Result.Error.Message;
                    return false;
                }

                using var conn = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
                // A null connection counts as failure, with no error message set.
                var canConnect = conn != null;

                conn?.Close();
                return canConnect;
            }
            catch (Exception ex)
            {
                // Any exception while resolving or opening becomes a false result carrying its
                // message.
                logger.LogDebug(ex, "Could not establish connection to '{0}'", connectionDetails.SanitizedConnectionString);
                errorMessage = ex.Message;
                return false;
            }
        }

        errorMessage = $"Could not determine exact type for connection string '{connectionDetails.SanitizedConnectionString}'.";
        return false;
    }

    private static void RemoveReadonlyFlag(string path, ILogger logger)
    {
        logger.LogDebug("Removing readonly flag from file '{0}'...", path);

        FileAttributes attributes = File.GetAttributes(path);
        if (attributes.HasFlag(FileAttributes.ReadOnly))
        {
            File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
            logger.LogDebug("Removed readonly flag from file '{0}'", path);
        }
    }

    /// <summary>
    /// The string is resolved once; its flags and provider fill the details, while FilePath and the
    /// FileExists check use the whole connection string as a path.
    /// </summary>
    internal static ConnectionDetails CreateConnectionDetails(string connectionString)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);
        return new ConnectionDetails(connectionString, connectionInfo.IsFile, connectionInfo.IsDatabase, connectionInfo.Result.IsValid)
        {
            FileExists = connectionInfo.IsFile && File.Exists(connectionString),
            FilePath = connectionString,
            IsCloud = connectionInfo.IsCloud,
            ProviderName = connectionInfo.ProviderName,
            EaFileType = connectionInfo.EaFileType,
        };
    }

    /// <summary>
    /// The incoming model's connection is closed before the target is opened, and Mode is forced to
    /// UpdateAttributes whatever mode was passed. The new connection, the writer, a fresh facade
    /// over the existing view and targetBase all go into the returned ModelData; the connection is
    /// not closed here.
    /// </summary>
    internal static ModelData UpdateDatabaseModel(ModelData modelData, ObjectId targetBase, string targetConnection, ConnectionMode mode, IAllowedModelSourceResolver allowModelSourecInternalProfiles)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(targetConnection, !mode.HasFlag(ConnectionMode.IncludeInternalProfiles));
        connectionInfo.Mode = ConnectionMode.UpdateAttributes;
        modelData.CloseConnection();
        // now make the connection to the database
        DbConnection connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
        EaDbWriterBase writer = new EaFileConnectionService(allowModelSourecInternalProfiles).GetEaDbWriter(connectionInfo.ProviderName, connection);

        // now replace the writer in the umlresources object
        IWeltaTroFacade facade = WeltaTroFacadeFactory.CreateFacade(modelData.WeltaTroFacade.ModelView, false);

        return new ModelData(new ModelDataBuilder(modelData)
            .ReadingFrom(facade)
            .UsingConnection(connection)
            .WithBaseId(targetBase)
            .WritingTo(writer));
    }

    internal static bool IsDatabaseConnection(string connectionString)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);
        // A string that resolves as both file and database does not count as a database
        // connection.
        return connectionInfo.IsDatabase && !connectionInfo.IsFile;
    }

    internal static bool IsShortcutToDatabase(string connectionString)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);
        return connectionInfo.IsShortcut && connectionInfo.IsDatabase;
    }

    /// <summary>
    /// If the given target string differs from the validator's own connection string, the validator
    /// reads its model again in UpdateStructure mode with no filter and that base id is returned;
    /// otherwise ObjectId.Empty signals that no new base was read.
    /// </summary>
    internal static ObjectId PrepareDatabaseOutput(IModelSourceValidator outputDbConnection, string targetConnection, IIntermediateRepository intermediateRepository, ILogger logger)
    {
        logger.LogInformation("Detected database output model");
        if (targetConnection != outputDbConnection.ModelSourceInfo.ConnectionDetails.ConnectionString)
        {
            logger.LogWarning($"Output model in database is not what we expected - reading output again to re-adjust base");
            ModelData outputView = outputDbConnection.GetUmlFacadeFactory(null, ReadOptions.Default, intermediateRepository, ConnectionMode.UpdateStructure);
            try
            {
                outputView.CloseConnection();
            }
            catch (Exception ex)
            {
                logger.LogDebug(ex, "Could not close db connection");
            }

            return outputView.BaseId;
        }

        return ObjectId.Empty;
    }
}
