/*
 * Picks the configuration store for the current operating system and gives it a typed logger when
 * a logger factory is supplied.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace MelteBex.Components.ConfigurationStore
{
    public static class ConfigurationStoreFactory
    {
        /// <summary>
        /// Windows is checked before Linux, and any other platform gets the JSON-file store alone.
        /// With a null factory each store receives null and falls back to a no-op logger.
        /// </summary>
        public static IConfigurationStore Create(ILoggerFactory? loggerFactory = null)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return new ConfigurationStoreWin(loggerFactory?.CreateLogger<ConfigurationStoreWin>());
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return new ConfigurationStoreLinux(loggerFactory?.CreateLogger<ConfigurationStoreLinux>());
            }
            else
            {
                return new ConfigurationStoreFile(loggerFactory?.CreateLogger<ConfigurationStoreFile>());
            }
        }
    }
}
