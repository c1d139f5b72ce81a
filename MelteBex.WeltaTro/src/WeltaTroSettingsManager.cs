/*
 * Looks up string settings first in the host application's appSettings, then in a "<assembly
 * name>.plugin.config" file under AppContext.BaseDirectory. The one-argument GetSetting does this
 * two-step search. The default-value overload and IsEnabled build on it, one substituting a
 * fallback and the other mapping the string to a bool. GetCustomSection searches the same two
 * places for a whole section and turns the plugin file's raw section XML into key/value pairs
 * through xmlStrToNameValueCollection. Lookup failures are logged at debug level and swallowed
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro
{
    /// <summary>
    /// Plugin settings related funtions
    /// </summary>
    public class WeltaTroSettingsManager
    {
        /// <summary>
        /// One static logger is shared by every call, and no other state is kept between lookups.
        /// </summary>
        private static readonly ILogger LOGGER = MelteBex.WeltaTro.Contracts.LogManager.CreateLogger<WeltaTroSettingsManager>();

        /// <summary>
        /// Gets setting from configuration file.
        /// </summary>
        /// <param name="key">key string to identify the setting</param>
        /// <param name="defaultValue">default value if setting is not present in config</param>
        /// <returns>setting value</returns>
        public static string GetSetting(string key, string defaultValue)
        {
            string result = GetSetting(key);

            // Null means the key is absent from both files or the lookup failed. An empty string
            // is returned as it is and does not trigger the default.
            if (result == null)
            {
                LOGGER.LogInformation("Using default value '{defValue}' for setting '{key}'.", defaultValue, key);
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Gets setting from configuration file.
        /// </summary>
        /// <param name="key">key string to identify the setting</param>
        /// <returns>setting value, null if not present</returns>
        public static string GetSetting(string key)
        {
            string result = null;
            try
            {
                var settings = ConfigurationManager.AppSettings;
                string value = settings[key];
                // Host appSettings take precedence: the plugin file is opened only when the key is
                // missing here, so a key present in both resolves to the host value.
                if (value != null)
                {
                    result = value;
                    LOGGER.LogInformation("Using setting '{key}' from default configuration: '{value}'", key, result);
                }
                else
                {
                    try
                    {
                        string assemblyName = typeof(WeltaTroSettingsManager).Assembly.GetName().Name;
                        // The plugin file is opened again on each call and nothing is cached, so
                        // edits to the file are seen by the next lookup.
                        var conf = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppContext.BaseDirectory, assemblyName + ".plugin.config") }, ConfigurationUserLevel.None);
                        var pluginSection = conf.AppSettings;
                        var pluginElement = pluginSection.Settings[key];
                        if (pluginElement != null)
                        {
                            result = pluginElement.Value;
                            LOGGER.LogInformation("Using setting '{key}' from plugin configuration: '{value}'", key, result);
                        }
                    }
                    catch (Exception e)
                    {
                        // This inner catch stops a plugin-file failure from reaching the outer
                        // handler; result stays null, so callers fall back to their defaults.
                        LOGGER.LogDebug(e, "Search in plugin configuration file failed.");
                    }
                }
            }
            catch (Exception e)
            {
                LOGGER.LogDebug(e, "Search for '{key}' in appSettings failed.", key);
                // Forcing null here keeps the contract that any failure looks like a missing key.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Gets setting from configuration file.
        /// </summary>
        /// <param name="key">key string to identify the setting</param>
        /// <param name="defaultValue">default value if setting is not present in config</param>
        /// <returns>setting value</returns>
        public static bool IsEnabled(string key, bool defaultValue)
        {
            var value = GetSetting(key);

            if (value == null)
            {
                return defaultValue;
            }

            // Any value other than "false", in any letter case, counts as enabled. "False" gives
            // false, while "no", "0" or "" give true.
            return value.ToLowerInvariant() != "false";
        }

        /// <summary>
        /// Gets a custom section from configuration file.
        /// </summary>
        /// <param name="section">section string to read a section</param>
        /// <returns>section entries, null if not present</returns>
        public static Dictionary<string, string> GetCustomSection(string section)
        {
            NameValueCollection xmlData = null;
            // The dictionary is created before the search, so an exception after this point
            // returns it empty or partly filled rather than null. Null is returned only when
            // neither source has the section.
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                // The "as" cast yields null both when the section is absent and when its handler
                // does not produce a NameValueCollection, and either case falls through to the
                // plugin file.
                xmlData = ConfigurationManager.GetSection(section) as NameValueCollection;

                if (xmlData != null)
                {
                    LOGGER.LogInformation("Using section for configuration: '{key}'", section);
                }
                else
                {
                    string assemblyName = typeof(WeltaTroSettingsManager).Assembly.GetName().Name;
                    var conf = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppContext.BaseDirectory, assemblyName + ".plugin.config") }, ConfigurationUserLevel.None);
                    ConfigurationSection pluginSection = conf.GetSection(section);

                    if (pluginSection != null)
                    {
                        LOGGER.LogInformation("Using section for configuration: '{key}'", section);
                        // The section's raw XML is parsed by hand instead of through the section
                        // handler; malformed XML makes LoadXml throw, which the catch below turns
                        // into an empty result.
                        xmlData = xmlStrToNameValueCollection(pluginSection.SectionInformation.GetRawXml());
                    }
                }

                if (xmlData == null)
                {
                    LOGGER.LogDebug("Search for '{key}' in appSettings or plugin configuration file failed.", section);
                    return null;
                }

                var keys = xmlData.AllKeys;
                foreach (var singleKey in keys)
                {
                    // Null or empty keys are skipped. A key repeated in the plugin XML arrives
                    // once, because NameValueCollection.Add joins repeated values, so reading it
                    // gives "a,b".
                    if (!string.IsNullOrEmpty(singleKey))
                    {
                        if (!result.ContainsKey(singleKey))
                        {
                            result.Add(singleKey, xmlData[singleKey]);
                        }
                    }
                }

                LOGGER.LogInformation("Config contains {count} items", result.Count);
            }
            catch (Exception e)
            {
                LOGGER.LogDebug(e, "Search for '{key}' in appSettings or plugin configuration file failed.", section);
            }

            return result;
        }

        /// <summary>
        /// Transforms a configuration xml section string into key-value pairs.
        /// </summary>
        /// <param name="configXmlString">Config section string</param>
        /// <returns>Key-Value-Pair collection</returns>
        private static NameValueCollection xmlStrToNameValueCollection(string configXmlString)
        {
            var config = new NameValueCollection();
            var doc = new XmlDocument();
            doc.LoadXml(configXmlString);
            // Only direct children of the section's root element are scanned; elements nested
            // deeper are ignored.
            var nodeList = doc.ChildNodes[0];
            foreach (XmlNode node in nodeList)
            {
                if (node.NodeType != XmlNodeType.Comment)
                {
                    // Only nodes with exactly two attributes are kept, taking the first as key and
                    // the second as value by position. <add key="a" value="b"/> gives a→b, <add
                    // value="b" key="a"/> gives b→a, and nodes with one or three attributes, or
                    // text nodes with no attributes, are dropped.
                    if (node.Attributes != null && node.Attributes.Count == 2)
                    {
                        config.Add(node.Attributes[0].Value, node.Attributes[1].Value);
                    }
                }
            }

            return config;
        }
    }
}
