/*
 * Resolves a configuration item's connection details and file path through the model type
 * configuration matched by its connection string, with the raw connection string as fallback.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Configuration;

namespace AlraNex.Backend.Implementation.Utils;

public static class ModelFileHelper
{
    /// <summary>
    /// When no model type matches, or its delegate returns null, details are built straight from
    /// the connection string and provider name.
    /// </summary>
    public static ConnectionDetails? GetConnectionDetails(this IConfigurationItem configItem)
        => ModelSourceConfig.GetModelTypeConfiguration(configItem.ConnectionString)?.GetConnectionDetails.Invoke(configItem.ConnectionString)
        ?? new ConnectionDetails(configItem.ConnectionString, configItem.ProviderName, true, false, true, null);

    public static string? GetPath(this IConfigurationItem configItem)
    {
        string path;

        var modelTypeConfiguration = ModelSourceConfig.GetModelTypeConfiguration(configItem.ConnectionString);
        if (modelTypeConfiguration != null)
        {
            var fileInfo = modelTypeConfiguration.GetFileInfo.Invoke(configItem.ConnectionString);
            path = fileInfo?.Path;
        }
        else
        {
            path = configItem.ConnectionString;
        }

        return path;
    }
}
