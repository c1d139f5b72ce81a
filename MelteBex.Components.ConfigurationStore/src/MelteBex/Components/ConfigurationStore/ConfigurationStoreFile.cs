/*
 * Loads settings once, at construction, from a JSON file beside the assembly and serves them
 * through the store interface. Defaults built into the settings object stay in effect when the
 * file cannot be read or parsed, and the failure is kept in Error instead of being thrown. Path
 * settings hold environment-variable placeholders that are expanded on every read, so the stored
 * text itself stays unexpanded.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace MelteBex.Components.ConfigurationStore
{
    internal class ConfigurationStoreFile : IConfigurationStore
    {
        public const string FileName = "ConfigurationStore.json";
        private readonly ILogger _logger;

        public Exception Error { get; private set; }
        public string ImplementingClassName => nameof(ConfigurationStoreFile);
        /// <summary>
        /// ExpandEnvironmentVariables replaces each %NAME% with that variable's value and leaves
        /// any name that is not set unchanged.
        /// </summary>
        public string LLApplicationData => Environment.ExpandEnvironmentVariables(_data.LLApplicationData);
        public string LLApplicationDataLocal => Environment.ExpandEnvironmentVariables(_data.LLApplicationDataLocal);
        public string LLApplicationDataCommon => Environment.ExpandEnvironmentVariables(_data.LLApplicationDataCommon);
        public string MdgTechnologiesPath => Environment.ExpandEnvironmentVariables(_data.MdgTechnologiesPath); 
        public bool HighlightAbstractElements => _data.HighlightAbstractElements;
        public bool SaveDiagramFrames => _data.SaveDiagramFrames;

        /// <summary>
        /// Starts with defaults so that a failed read still leaves usable values; a successful read
        /// replaces the whole object.
        /// </summary>
        private readonly StoredSettings _data = new StoredSettings();

        public ConfigurationStoreFile(ILogger? logger = null)
        {
            _logger = logger ?? NullLogger<ConfigurationStoreFile>.Instance;
            string fileName = "";
            try
            {
                // The file is looked up next to the loaded assembly, not in the working directory.
                string? assemblyDir = Path.GetDirectoryName(this.GetType().Assembly.Location);
                fileName = Path.Combine(assemblyDir!, FileName);
                _logger.LogInformation("Configuration store json read: " + fileName);
                string json = File.ReadAllText(fileName);
                _data = JsonSerializer.Deserialize<StoredSettings>(json)!;
            }
            catch (Exception ex)
            {
                // Error stays null after a successful read, so callers can test it to learn
                // whether the file was used.
                Error = ex;
                _logger.LogError(ex, "Could not read configuration store json: " + fileName);
            }
        }

        private class StoredSettings : IConfigurationStore
        {
            /// <summary>
            /// JsonIgnore keeps these two members out of the file in both directions; only the
            /// remaining properties map to JSON keys.
            /// </summary>
            [JsonIgnore]
            public Exception Error { get; set; }
            [JsonIgnore]
            public string ImplementingClassName { get; set; }
            /// <summary>
            /// These defaults apply to any key absent from the file, because the serializer sets
            /// only the properties it finds.
            /// </summary>
            public string LLApplicationData { get; set; } = "%appdata%\\Sparx Systems\\EA\\MelteBex";
            public string LLApplicationDataLocal { get; set; } = "%localappdata%\\Sparx Systems\\EA\\MelteBex";
            public string LLApplicationDataCommon { get; set; } = "%programdata%\\Sparx Systems\\EA\\MelteBex";
            public string MdgTechnologiesPath { get; set; } = "%userprofile%\\Documents\\Enterprise Architect\\MDGTechnologies";
            public bool HighlightAbstractElements { get; set; } = true;
            public bool SaveDiagramFrames { get; set; } = true;
        }

    }
  
}
