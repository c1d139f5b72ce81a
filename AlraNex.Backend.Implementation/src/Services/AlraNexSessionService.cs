/*
 * Converts diff-and-merge sessions to and from an XML document, and builds and validates them.
 * ToXml writes a fixed element order under an AlraNexSession root. FromXml finds the same elements
 * by name, so their order in the input does not matter, and missing elements fall back to
 * defaults. FromXml also passes each configuration item's connection string through the
 * legacy-schema and path-separator conversions before storing it. CreateAlraNexSession builds the
 * configuration items from connection strings using the injected resolver and logger factory, and
 * ValidateAlraNexSession checks each item against the same resolver and collects distinct error
 * messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Models.Database;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Services
{
    public class AlraNexSessionService
    {
        /// <summary>
        /// Passed to every factory and validation service this class creates, so building and
        /// validating a session use the same resolver.
        /// </summary>
        private readonly IAllowedModelSourceResolver _allowedModelSourceResolver;
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Each serializer is built once and shared. Each maps its type to the root element name
        /// the XML uses, so written elements carry the names FromXml searches for. The namespace
        /// lists passed with them hold only the empty name, which keeps the default xsi and xsd
        /// declarations out of the output.
        /// </summary>
        private static readonly XmlSerializer ConfigurationItemSerializer = new(typeof(ConfigurationItem), new XmlRootAttribute { ElementName = "ConfigurationItem" });
        private static readonly XmlSerializer UIConfigurationSerializer = new(typeof(ClientSessionUIConfiguration), new XmlRootAttribute { ElementName = "UIConfiguration" });
        private static readonly XmlSerializer CustomMergeValuesListSerializer = new(typeof(List<CustomMergeValuesElements>), new XmlRootAttribute { ElementName = "CustomMergeValuesList" });
        private static readonly XmlSerializer ReviewCommentsListSerializer = new(typeof(List<ReviewComments>), new XmlRootAttribute { ElementName = "ReviewCommentsList" });

        /// <summary>
        /// Both services must be registered, because GetRequiredService throws otherwise, so a
        /// missing registration fails at construction rather than at first use.
        /// </summary>
        public AlraNexSessionService(IServiceProvider serviceProvider)
        {
            _allowedModelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
            _loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        }

        /// <summary>
        /// Writes the whole session as one XML string through a single writer. Version, StartupMode
        /// and the two flags are always written. MergeDecisionOverrides and ReviewedElements are
        /// always written as containers, even when empty, while Filter is left out entirely when it
        /// is null or empty.
        /// </summary>
        public string ToXml(IAlraNexSession alraNexSession, bool prettyPrint = true)
        {
            using(StringWriter stringWriter = new())
            {
                using(XmlTextWriter writer = new(stringWriter))
                {
                    if(prettyPrint)
                    {
                        // Indentation only changes whitespace, and FromXml reads by element name,
                        // so both forms load back the same way.
                        writer.Formatting = System.Xml.Formatting.Indented;
                    }
                    writer.WriteStartDocument();
                    writer.WriteStartElement("AlraNexSession");

                    writer.WriteElementString("Version", alraNexSession.Version);

                    writer.WriteStartElement("ConfigurationList");
                    foreach(IConfigurationItem item in alraNexSession.ConfigurationList)
                    {
                        XmlSerializer serializer = ConfigurationItemSerializer;
                        // Each item becomes a ConfigurationItem element inside ConfigurationList,
                        // which is the element name FromXml collects.
                        serializer.Serialize(writer, item, new XmlSerializerNamespaces(new[] { System.Xml.XmlQualifiedName.Empty }));
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("MergeDecisionOverrides");
                    if(alraNexSession.MergeDecisionOverrides != null)
                    {
                        foreach(KeyValuePair<Identifier, Branch> mergeDecisionOverride in alraNexSession.MergeDecisionOverrides)
                        {
                            writer.WriteStartElement("MergeDecisionOverride");
                            // Each override becomes an empty element with Guid and Branch
                            // attributes. FromXml drops any element that lacks either attribute.
                            writer.WriteAttributeString("Guid", mergeDecisionOverride.Key.ToInvariantString());
                            writer.WriteAttributeString("Branch", mergeDecisionOverride.Value.ToInvariantString());
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();

                    // Lower-cased so the text is "true" or "false". bool.Parse in FromXml reads it
                    // back.
                    writer.WriteElementString("OutputFileProvidedByUser", alraNexSession.OutputFileProvidedByUser.ToString().ToLowerInvariant());

                    {
                        XmlSerializer serializer = UIConfigurationSerializer;
                        serializer.Serialize(writer, alraNexSession.UIConfiguration, new XmlSerializerNamespaces(new[] { System.Xml.XmlQualifiedName.Empty }));
                    }

                    {
                        XmlSerializer serializer = CustomMergeValuesListSerializer;
                        serializer.Serialize(writer, alraNexSession.CustomMergeValuesList, new XmlSerializerNamespaces(new[] { System.Xml.XmlQualifiedName.Empty }));
                    }

                    {
                        XmlSerializer serializer = ReviewCommentsListSerializer;
                        serializer.Serialize(writer, alraNexSession.ReviewCommentsList, new XmlSerializerNamespaces(new[] { System.Xml.XmlQualifiedName.Empty }));
                    }

                    // The ids are written as string elements, which FromXml gathers from any depth
                    // under ReviewedElements.
                    writer.WriteStartElement("ReviewedElements");
                    if(alraNexSession.ReviewedElements != null)
                    {
                        foreach(string id in alraNexSession.ReviewedElements)
                        {
                            writer.WriteElementString("string", id);
                        }
                    }
                    writer.WriteEndElement();

                    // Unlike ReviewedElements, an empty filter writes no element at all. FromXml
                    // produces an empty filter in both cases.
                    if((alraNexSession.Filter != null) && (alraNexSession.Filter.Count > 0))
                    {
                        writer.WriteStartElement("Filter");
                        foreach(Identifier identifier in alraNexSession.Filter)
                        {
                            writer.WriteElementString("string", identifier.Id);
                        }
                        writer.WriteEndElement();
                    }

                    writer.WriteElementString("StartupMode", alraNexSession.StartupMode.ToInvariantString());
                    // Lower-cased for the same reason as OutputFileProvidedByUser, so bool.Parse
                    // can read it back.
                    writer.WriteElementString("OutputFixed", alraNexSession.OutputFixed.ToInvariantString().ToLower());

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    // Flush pushes any buffered output into the StringWriter before its text is
                    // taken.
                    writer.Flush();
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Deserializes an Xml representation of the session to a dotnet L++ representation.
        /// </summary>
        public IAlraNexSession FromXml(string xmlContent)
        {
            // Created before parsing, so a document without a root still returns a default
            // session.
            AlraNexSession alraNexSession = new();
            using(StringReader reader = new(xmlContent))
            {
                XDocument document = System.Xml.Linq.XDocument.Load(reader);

                if(document.Root == null)
                {
                    return alraNexSession;
                }

                // Only the first Version child of the root is used. A missing one is recorded as
                // "0".
                string? version = document.Root.Elements()
                    .Where(e => e.Name == "Version")
                    .Select(e => e.Value)
                    .FirstOrDefault();

                alraNexSession.Version = version ?? "0";

                XElement? outputFileByUserNode = document.Root.Elements().FirstOrDefault(e => e.Name == "OutputFileProvidedByUser");
                if(outputFileByUserNode != null)
                {
                    // bool.Parse throws on any text other than true or false, so a malformed flag
                    // aborts the whole load.
                    alraNexSession.OutputFileProvidedByUser = bool.Parse(outputFileByUserNode.Value);
                }
                XElement? outputFixedNode = document.Root.Elements().FirstOrDefault(e => e.Name == "OutputFixed");
                if(outputFixedNode != null)
                {
                    alraNexSession.OutputFixed = bool.Parse(outputFixedNode.Value);
                }
                // Both element names are accepted, and the first one in document order wins. A
                // value that cannot be parsed leaves the session's default mode in place, unlike
                // the boolean flags, which throw.
                XElement? startupModeNode = document.Root.Elements().FirstOrDefault(e => e.Name == "StartupMode" || e.Name == "Mode");
                if(startupModeNode != null)
                {
                    if(Enum.TryParse(startupModeNode.Value, true, out StartupMode startupMode))
                    {
                        alraNexSession.StartupMode = startupMode;
                    }
                }

                // Descendants are searched, not only direct children, so ConfigurationItem
                // elements at any depth under every ConfigurationList are collected. Self-closing
                // items are skipped.
                IEnumerable<XElement> configurationListNode = document.Root.Elements().Where(e => e.Name == "ConfigurationList").SelectMany(e => e.Descendants().Where(e => e.Name == "ConfigurationItem"));
                foreach(XElement configurationNode in configurationListNode)
                {
                    if(configurationNode.IsEmpty == false)
                    {
                        // The element name ConfigurationItem matches the default root this
                        // serializer expects. A null result is skipped.
                        ConfigurationItem? configurationItem = new XmlSerializer(typeof(ConfigurationItem)).Deserialize(configurationNode.CreateReader()) as ConfigurationItem;
                        if(configurationItem == null)
                        {
                            continue;
                        }
                        // The legacy split runs first, so the separator conversion sees only the
                        // path. In the other order, "://" would become ":\\" on Windows, and the
                        // prefix split would then find nothing.
                        ConvertLegacyModelSchemaDefinition(configurationItem);
                        ConvertToAlternateDirectorySeparatorChar(configurationItem);
                        alraNexSession.ConfigurationList.Add(configurationItem);
                    }
                }

                // Replaced with a new collection, so the overrides come only from this document.
                alraNexSession.MergeDecisionOverrides = [];
                IEnumerable<XElement> mergeDecisionOverridesNode = document.Root.Elements().Where(e => e.Name == "MergeDecisionOverrides").SelectMany(e => e.Descendants().Where(e => e.Name == "MergeDecisionOverride"));
                foreach(XElement mergeDecisionOverride in mergeDecisionOverridesNode)
                {
                    if(mergeDecisionOverride.HasAttributes)
                    {
                        XAttribute? guid = mergeDecisionOverride.Attribute("Guid");
                        XAttribute? branch = mergeDecisionOverride.Attribute("Branch");
                        if(guid != null && branch != null)
                        {
                            // Branch names match case-insensitively, and Enum.TryParse also
                            // accepts numeric text. An unrecognised branch drops that override
                            // without an error.
                            if(Enum.TryParse(branch.Value, true, out Branch branchValue))
                            {
                                // The Guid attribute text is converted implicitly to an Identifier
                                // key.
                                alraNexSession.MergeDecisionOverrides.Add(new KeyValuePair<Identifier, Branch>(guid.Value, branchValue));
                            }
                        }
                    }
                }

                XElement? uiConfigurationNode = document.Root.Elements().FirstOrDefault(e => e.Name == "UIConfiguration");
                if(uiConfigurationNode != null && uiConfigurationNode.IsEmpty == false)
                {
                    // Renamed because a serializer created from the type alone expects the type
                    // name as its root, while the file uses UIConfiguration. The rename changes
                    // only the document held in memory.
                    uiConfigurationNode.Name = "ClientSessionUIConfiguration";
                    alraNexSession.UIConfiguration = new XmlSerializer(typeof(ClientSessionUIConfiguration)).Deserialize(uiConfigurationNode.CreateReader()) as ClientSessionUIConfiguration;
                }
                else
                {
                    // A missing or self-closing element yields a default configuration rather than
                    // leaving the property unset.
                    alraNexSession.UIConfiguration = new ClientSessionUIConfiguration();
                }

                XElement? customMergeValuesNode = document.Root.Elements().FirstOrDefault(e => e.Name == "CustomMergeValuesList");
                if(customMergeValuesNode != null && customMergeValuesNode.IsEmpty == false)
                {
                    // The element found above only decides whether to read. Entries are then
                    // gathered from every CustomMergeValuesList child. Each
                    // CustomMergeValuesElements element becomes one entry, and a null result is
                    // replaced by an empty instance, so the count matches the elements read.
                    IEnumerable<XElement> customValuesNode = document.Root.Elements().Where(e => e.Name == "CustomMergeValuesList").SelectMany(e => e.Descendants().Where(e => e.Name == "CustomMergeValuesElements"));
                    foreach(XElement customValueNode in customValuesNode)
                    {
                        if(customValueNode.IsEmpty == false)
                        {
                            alraNexSession.CustomMergeValuesList.Add(new XmlSerializer(typeof(CustomMergeValuesElements)).Deserialize(customValueNode.CreateReader()) as CustomMergeValuesElements ?? new());
                        }
                    }
                }

                XElement? reviewCommentsNode = document.Root.Elements().FirstOrDefault(e => e.Name == "ReviewCommentsList");
                if(reviewCommentsNode != null && reviewCommentsNode.IsEmpty == false)
                {
                    // Follows the same pattern as the custom merge values: every ReviewComments
                    // element under any ReviewCommentsList becomes one entry, and a null result
                    // becomes an empty instance.
                    IEnumerable<XElement> reviewComments = document.Root.Elements().Where(e => e.Name == "ReviewCommentsList").SelectMany(e => e.Descendants().Where(e => e.Name == "ReviewComments"));
                    foreach(XElement comment in reviewComments)
                    {
                        if(comment.IsEmpty == false)
                        {
                            alraNexSession.ReviewCommentsList.Add(new XmlSerializer(typeof(ReviewComments)).Deserialize(comment.CreateReader()) as ReviewComments ?? new());
                        }
                    }
                }

                // Rebuilt from string elements at any depth. Duplicates and document order are
                // kept, and each text is converted to an Identifier.
                alraNexSession.Filter = [];
                IEnumerable<XElement> filterNode = document.Root.Elements().Where(e => e.Name == "Filter").SelectMany(e => e.Descendants().Where(e => e.Name == "string"));
                foreach(XElement filter in filterNode)
                {
                    alraNexSession.Filter.Add(filter.Value);
                }

                alraNexSession.ReviewedElements = [];
                IEnumerable<XElement> reviewedElements = document.Root.Elements().Where(e => e.Name == "ReviewedElements").SelectMany(e => e.Descendants().Where(e => e.Name == "string"));
                foreach(XElement reviewedElement in reviewedElements)
                {
                    // Duplicates are dropped while the first-seen order is kept, so the values
                    // "a", "b", "a" load as "a", "b".
                    if(alraNexSession.ReviewedElements.Contains(reviewedElement.Value) == false)
                    {
                        alraNexSession.ReviewedElements.Add(reviewedElement.Value);
                    }
                }
            }

            return alraNexSession;
        }

        private static void ConvertLegacyModelSchemaDefinition(ConfigurationItem configurationItem)
        {
            string possibleConnectionString = configurationItem.ConnectionString;
            int pos = possibleConnectionString.IndexOf("://", StringComparison.Ordinal);
            if(pos >= 0)
            {
                string prefix = possibleConnectionString[..(pos + 3)];
                // The match is exact and case-sensitive, so only this literal prefix is rewritten.
                if(prefix == "eap+file://")
                {
                    // Legacy conversion from eap+file:// to qea+file://
                    prefix = "qea+file://";
                }
                configurationItem.ModelSchema = prefix;
                configurationItem.ConnectionString = possibleConnectionString[(pos + 3)..];
            }
        }

        private static void ConvertToAlternateDirectorySeparatorChar(ConfigurationItem configurationItem)
        {
            // Cloud sources keep their connection string as written. For other sources,
            // backslashes first become '/', and then every '/' becomes the platform separator. For
            // example, "a\b/c" becomes "a\b\c" on Windows and "a/b/c" on Linux.
            if(configurationItem.ModelSourceFlag != ModelSources.AlraNexCloud)
            {
                // Replace all possible path separators with the platform specific os file path separator
                configurationItem.ConnectionString = configurationItem.ConnectionString.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
            }
        }

        /// <summary>
        /// Builds a session with four items in the order BASE, MINE, THEIRS, OUTPUT. Base and
        /// theirs stand in for each other when one is null or empty, so ("", m, t) uses t for both;
        /// when both are empty, both stay empty. Mine and output are used as given, and aliases
        /// apply only to mine and theirs.
        /// </summary>
        public IAlraNexSession CreateAlraNexSession(string @base, string mine, string theirs, string output = "", string mineAlias = "", string theirsAlias = "")
        {
            AlraNexSession alraNexSession = new();
            string? initBase = @base;
            string? initTheirs = theirs;
            if(string.IsNullOrEmpty(initBase))
            {
                initBase = initTheirs;
            }
            if(string.IsNullOrEmpty(initTheirs))
            {
                initTheirs = initBase;
            }
            // Cleared so that any items a new session starts with do not sit ahead of the four
            // added here.
            alraNexSession.ConfigurationList.Clear();
            alraNexSession.ConfigurationList.Add(CreateConfigurationItem(DiffAndMergeVersion.BASE, initBase));
            alraNexSession.ConfigurationList.Add(CreateConfigurationItem(DiffAndMergeVersion.MINE, mine, mineAlias));
            alraNexSession.ConfigurationList.Add(CreateConfigurationItem(DiffAndMergeVersion.THEIRS, initTheirs, theirsAlias));
            alraNexSession.ConfigurationList.Add(CreateConfigurationItem(DiffAndMergeVersion.OUTPUT, output));
            return alraNexSession;
        }

        private ConfigurationItem CreateConfigurationItem(DiffAndMergeVersion version, string connectionString, string? alias = null)
        {
            ConfigurationItem configItem = new();
            // A new factory is created for each item from the injected resolver and logger
            // factory. It turns the connection string into the model source info that Init uses
            // together with the version and alias.
            ModelSourceFactory factory = new(_allowedModelSourceResolver, _loggerFactory);
            ModelSourceInfo modelSourceInfo = factory.GetModelSourceInfo(connectionString);
            configItem.Init(modelSourceInfo, version, alias);
            return configItem;
        }

        /// <summary>
        /// Maps a <see cref="ModelSourceValidationResult"/> to a displayable error message.
        /// </summary>
        public static string ResolveErrorMessage(ModelSourceValidationResult modelSourceValidationResult, string displayableConnectionString)
        {
            // Any result without a mapping, including Ok, yields an empty string.
            return modelSourceValidationResult switch
            {
                ModelSourceValidationResult.LegacyModelSourceTypeNotSupported => "EAP(X) models are no longer supported. Please use the QEAX format!",
                ModelSourceValidationResult.NotAllowed                        => "Trying to access '" + displayableConnectionString + "' which is not allowed.",
                ModelSourceValidationResult.InvalidConnectionString           => "Invalid ConnectionString provided: '" + displayableConnectionString,
                ModelSourceValidationResult.NotFound                          => "File does not exist: '" + displayableConnectionString,
                ModelSourceValidationResult.NotSupported                      => "Cloud connections are currently not supported for Model: '" + displayableConnectionString + "'",
                ModelSourceValidationResult.ModelSourceTypeNotRecognized      => "Cannot open model since the model source type is not recognized: '" + displayableConnectionString + "'",
                _                                                             => string.Empty
            };
        }

        public SessionValidationResult ValidateAlraNexSession(IAlraNexSession alraNexSession)
        {
            SessionValidationResult sessionValidationResult = new();
            // A missing session, or a missing base, theirs or mine, ends validation with a single
            // message. The output item is not required for this check.
            if( alraNexSession == null
             || alraNexSession.Base == null
             || alraNexSession.Theirs == null
             || alraNexSession.Mine == null)
            {
                SetInvalidResultWithErrorMessage("No active session context", sessionValidationResult);
                return sessionValidationResult;
            }

            foreach(IConfigurationItem configurationItem in alraNexSession.ConfigurationList)
            {
                // Every item is checked even after a failure, so the result gathers all distinct
                // problems. Success is only ever set to false here, never back to true.
                ConfigurationItemService service = new(_allowedModelSourceResolver);
                ModelSourceValidationResult modelSourceValidationResult = service.IsConfigurationItemValid(configurationItem);
                if(modelSourceValidationResult != ModelSourceValidationResult.Ok)
                {
                    SetInvalidResultWithErrorMessage(ResolveErrorMessage(modelSourceValidationResult, configurationItem.DisplayedConnectionString), sessionValidationResult);
                }
            }

            return sessionValidationResult;
        }

        /// <summary>
        /// Marks the result as failed and adds the message only if it is not already present, so
        /// two items with the same bad path report it once.
        /// </summary>
        private static void SetInvalidResultWithErrorMessage(string errorMessage, SessionValidationResult sessionValidationResult)
        {
            sessionValidationResult.Success = false;
            if(sessionValidationResult.ErrorMessages.Contains(errorMessage) == false)
            {
                sessionValidationResult.ErrorMessages.Add(errorMessage);
            }
        }
    }
}
