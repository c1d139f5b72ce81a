/*
 * Reads Windows settings from the current user's special folders and from registry values in the
 * current user's hive, trying a 64-bit key path before a 32-bit one. Each getter queries afresh on
 * every access, and any lookup that throws or finds nothing logs a warning and returns the base
 * value, which comes from the shared JSON-file store. Boolean options are registry values compared
 * with the text "1".
 */
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Principal;
using System.Runtime.CompilerServices;

namespace MelteBex.Components.ConfigurationStore
{   
    internal class ConfigurationStoreWin : ConfigurationStoreBase
    {
        /// <summary>
        /// The first pair of paths holds the install path and the second pair the option values; in
        /// each pair the 64-bit path is tried first, so it wins when both exist.
        /// </summary>
        private const string regPath64 = "HKEY_CURRENT_USER\\Software\\Sparx Systems\\EA64\\EA";
        private const string regPath32 = "HKEY_CURRENT_USER\\Software\\Sparx Systems\\EA400\\EA";
        private const string regPath64Options = "HKEY_CURRENT_USER\\Software\\Sparx Systems\\EA64\\EA\\OPTIONS";
        private const string regPath32Options = "HKEY_CURRENT_USER\\Software\\Sparx Systems\\EA400\\EA\\OPTIONS";

        private const string installPathKey = "Install Path";
        private const string mdgTechnologiesKey = "MDGTechnologies";
        private const string highlightAbstractOpKey = "HIGHLIGHT_ABSTRACT_OP";
        private const string saveImageFrameKey = "SAVE_IMAGE_FRAME";

        public ConfigurationStoreWin(ILogger? logger = null) : base(logger) { }

        /// <summary>
        /// Falls back to the JSON-file value when the special folder cannot be resolved.
        /// </summary>
        public override string LLApplicationData => GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData) ?? base.LLApplicationData;

        public override string LLApplicationDataLocal => GetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData) ?? base.LLApplicationDataLocal;

        public override string LLApplicationDataCommon => GetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData) ?? base.LLApplicationDataCommon;
        public override string MdgTechnologiesPath
        {
            get
            {
                // Registry.GetValue returns null when the key is missing and the supplied default,
                // here null, when the value name is missing, so both cases move on to the 32-bit
                // path and then to the default.
                string? path = null;
                try
                {
                    path = Registry.GetValue(regPath64, installPathKey, null) as string;
                    if (string.IsNullOrEmpty(path))
                    {
                        path = Registry.GetValue(regPath32, installPathKey, null) as string;
                    }
                }
                catch (Exception ex)
                {
                    logger.LogWarning("Error getting MdgTechnologiesPath: " + ex.Message);
                }

                if (string.IsNullOrEmpty(path))
                {
                    logger.LogWarning($"MdgTechnologies path not found, returning default value");
                }
                else
                {
                    // For example, an install path of C:\Apps\Tool yields
                    // C:\Apps\Tool\MDGTechnologies.
                    return Path.Combine(path, "MDGTechnologies");
                }

                return base.MdgTechnologiesPath;
            }
        }

        public override bool HighlightAbstractElements
        {
            get
            {
                string? value = null;
                try
                {
                    // ToString handles both string and DWORD values: a DWORD of 1 becomes "1".
                    value = Registry.GetValue(regPath64Options, highlightAbstractOpKey, null)?.ToString();
                    // An empty string counts as missing, just like an absent value.
                    if (string.IsNullOrEmpty(value))
                    {
                        value = Registry.GetValue(regPath32Options, highlightAbstractOpKey, null)?.ToString();
                    }
                }
                catch (Exception ex)
                {
                    logger.LogWarning("Error getting HighlightAbstractElements: " + ex.Message);
                }

                if (string.IsNullOrEmpty(value))
                {
                    logger.LogWarning($"HighlightAbstractElements value not found, returning default value");
                }
                else
                {

                    // Only the exact text "1" means true; "0", "true" or any other non-empty value
                    // gives false without falling back to the default.
                    return "1" == value;
                }

                return base.HighlightAbstractElements;
            }

        }

        public override bool SaveDiagramFrames
        {
            get
            {
                string? value = null;
                try
                {
                    // Same 64-then-32 lookup and "1" rule as HighlightAbstractElements, so a
                    // stored 2 yields false.
                    value = Registry.GetValue(regPath64Options, saveImageFrameKey, null)?.ToString();
                    if (string.IsNullOrEmpty(value))
                    {
                        value = Registry.GetValue(regPath32Options, saveImageFrameKey, null)?.ToString();
                    }
                }
                catch (Exception ex)
                {
                    logger.LogWarning("Error getting SaveDiagramFrames: " + ex.Message);
                }

                if (string.IsNullOrEmpty(value))
                {
                    logger.LogWarning($"SaveDiagramFrames value not found, returning default value");
                }
                else
                {

                    return "1" == value;
                }

                // Reached only when both registry paths are missing or empty, or when the lookup
                // threw.
                return base.SaveDiagramFrames;
            }

        }
    }
}
