/*
 * Resolves the three application-data folders from the operating system's special folders with an
 * application subfolder appended, and falls back to the JSON-file values when a folder is
 * unavailable; all other settings come from the file.
 */
using System;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.ConfigurationStore
{    
    internal class ConfigurationStoreLinux : ConfigurationStoreBase
    {
        public ConfigurationStoreLinux(ILogger? logger = null) : base(logger) { }

        /// <summary>
        /// Evaluated on every read, so each access repeats the lookup and may create the folder.
        /// </summary>
        public override string LLApplicationData => GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData) ?? base.LLApplicationData;

        public override string LLApplicationDataLocal => GetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData) ?? base.LLApplicationDataLocal;

        public override string LLApplicationDataCommon => GetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData) ?? base.LLApplicationDataCommon;
    }
}
