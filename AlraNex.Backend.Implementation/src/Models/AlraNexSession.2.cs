using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.Helper;
#endif
using AlraNex.Backend.Implementation.Models.Database;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.Implementation.Configuration;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.GitIntegration.Helper;
#endif

namespace AlraNex.Backend.Implementation.Models
{
    [DataContract]
    public class AlraNexSession : IAlraNexSession
    {
        private static readonly XmlSerializer UIConfigurationSerializer = new XmlSerializer(typeof(ClientSessionUIConfiguration), new XmlRootAttribute { ElementName = "UIConfiguration" });

        /// <summary>
        /// Review comments are kept in memory only. Neither GetXml nor FromXml reads or writes
        /// them.
        /// </summary>
        private readonly Dictionary<string, List<ReviewComment>> reviewComments = new();

        private DateTime dateTimeStartedLoading;

        private DateTime dateTimeFinishedLoading;

        private bool userDidHaveChanges;

        public AlraNexSession()
        {
            this.AllowNewSession = true;
            this.AllowSessionSave = true;
            this.AllowSwitchBetweenDiffAndMergeMode = true;
            // A new session is version "3". FromXml overwrites this with the stored value.
            this.Version = "3";
        }

        [DataMember(Name = "IsSingleFileSession")]
        public bool IsSingleFileSession { get; set; } = false;

        [DataMember(Name = "SingleFileSessionWeltaTroVersion")]
        public Version SingleFileSessionWeltaTroVersion { get; set; } = new Version();

        [DataMember(Name = "Version")] 
        public string Version { get; set; }

        [DataMember(Name = "ConfigurationList")]
        public List<IConfigurationItem> ConfigurationList { get; set; } = new();

        [DataMember(Name = "Filter")]
        public List<Identifier> Filter { get; set; }

        [DataMember(Name = "MergeDecisionOverrides")]
        public List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides { get; set; }

        [DataMember(Name = "OutputFileProvidedByUser")]
        public bool OutputFileProvidedByUser { get; set; } = false;

        [DataMember(Name = "UIConfiguration")] 
        public ClientSessionUIConfiguration UIConfiguration { get; set; } = new();
        
        [DataMember(Name = "ReviewedElements")]
        public HashSet<string> ReviewedElements { get; set; } = new();
        
        /// <summary>
        /// Base, Theirs, Mine and Merged are looked up in ConfigurationList on each read. If a
        /// version has no item, the result is null.
        /// </summary>
        [DataMember(Name = "Base")]
        public IConfigurationItem Base => this.GetConfigItem(DiffAndMergeVersion.Base);

        [DataMember(Name = "Theirs")]
        public IConfigurationItem Theirs => this.GetConfigItem(DiffAndMergeVersion.BranchA);

        [DataMember(Name = "Mine")]
        public IConfigurationItem Mine => this.GetConfigItem(DiffAndMergeVersion.BranchB);

        [DataMember(Name = "Merged")]
        public IConfigurationItem Merged => this.GetConfigItem(DiffAndMergeVersion.Output);

        [DataMember(Name = "Mode")]
        public StartupMode Mode { get; set; } = StartupMode.Unknown;

        [IgnoreDataMember]
        public bool DiffMode => Mode == StartupMode.Diff;
        
        [IgnoreDataMember]
        public bool ExternalDiffMode => Mode == StartupMode.ExpGit;

        [IgnoreDataMember]
        public bool AllowNewSession { get; set; }

        [IgnoreDataMember]
        public bool AllowSessionSave { get; set; }

        [IgnoreDataMember]
        public bool AllowSwitchBetweenDiffAndMergeMode { get; set; }

        [DataMember(Name = "OutputFixed")]
        public bool OutputFixed { get; set; } = false;

        [IgnoreDataMember]
        public bool EditConflictsMode { get; set; }

        /// <summary>
        /// This needs all three sources. Base equal to Theirs counts as two-way, which is what
        /// UpdateFromArguments produces when only two sources are given.
        /// </summary>
        [IgnoreDataMember]
        public bool IsThreeWaySession => this.Base != null && this.Mine != null && this.Theirs != null && !this.Base.Equals(this.Theirs);
        
        [IgnoreDataMember]
        public bool ShowSessionDialog => Mode == StartupMode.Unknown;

        [IgnoreDataMember]
        public TortoiseArgs TortoiseArgsOriginalFile { get; set; }

        [IgnoreDataMember]
        public TortoiseArgs TortoiseArgsOtherFile { get; set; }

        /// <summary>
        /// This takes the first Theirs item, or "A" when there is none. An empty alias is returned
        /// as it is.
        /// </summary>
        public string AliasA => this.ConfigurationList.Where(a => a.DiffAndMergeVersion == DiffAndMergeVersion.BranchA).FirstOrDefault()?.Alias ?? "A";

        /// <summary>
        /// This takes the first Mine item, or "B" when there is none.
        /// </summary>
        public string AliasB => this.ConfigurationList.Where(a => a.DiffAndMergeVersion == DiffAndMergeVersion.BranchB).FirstOrDefault()?.Alias ?? "B";

        public IAlraNexSession UpdateFromArguments(string @base, string mine, string theirs, string output = "", string mineAlias = "", string theirsAlias = "")
        {
            var baseString = @base;
            var theirsString = theirs;
            // if only two are provided, base or theirs is empty.
            if (string.IsNullOrEmpty(baseString))
            {
                // With only two sources, base and theirs end up holding the same string.
                // IsThreeWaySession then turns false because Base equals Theirs.
                baseString = theirsString;
            }

            if (string.IsNullOrEmpty(theirsString))
            {
                theirsString = baseString;
            }

            // Everything is rebuilt here, so calling this again replaces the old sources rather
            // than adding to them. The four versions get one item each, in a fixed order.
            this.ConfigurationList.Clear();
            this.AddConfigItem(DiffAndMergeVersion.Base, baseString);
            this.AddConfigItem(DiffAndMergeVersion.BranchB, mine, mineAlias);
            this.AddConfigItem(DiffAndMergeVersion.BranchA, theirsString, theirsAlias);
            this.AddConfigItem(DiffAndMergeVersion.Output, output);

            return this;
        }

        public IConfigurationItem AddConfigItem(DiffAndMergeVersion version, string connectionString, string alias = null)
        {
            ConfigurationItem configItem = new ConfigurationItem();
            // The item is added to the list before it is filled in. If a provider call below
            // throws, a half-filled item stays in the list.
            this.ConfigurationList.Add(configItem);
            configItem.DiffAndMergeVersion = version;

            var config = ModelSourceConfig.GetModelTypeConfiguration(connectionString);

            // A failure to resolve a file path is swallowed, and the original string is used
            // instead. A null AbsolutePath still replaces the string with null.
            try
            {
                if (config is { IsFile: true })
                {
                    connectionString = config.GetFileInfo(connectionString)?.AbsolutePath;
                }
            }
            catch
            {
            }

            // A null config means no provider matched, so the string is stored unchanged in all
            // three fields with an empty provider name.
            if (config != null)
            {
                configItem.ProviderName = config.Id;
                configItem.ConnectionString = config.GetConnectionStringWithSchema(connectionString);
                configItem.DisplayedConnectionString = config.RemoveSchemaPrefix(connectionString);
                configItem.OriginalConnectionString = config.RemoveSchemaPrefix(connectionString);
            }
            else
            {
                // This might be the case for an unknown connection string. For example for a unc share.
                configItem.ProviderName = "";
                configItem.ConnectionString = connectionString;
                configItem.OriginalConnectionString = connectionString;
                configItem.DisplayedConnectionString = connectionString;
            }

            // A null alias is stored as empty. Because of this, AliasA and AliasB only fall back
            // to "A" or "B" when no matching item exists, not when the alias is blank.
            configItem.Alias = alias ?? string.Empty;

            return configItem;
        }

        private IConfigurationItem GetConfigItem(DiffAndMergeVersion version)
        {
            // This returns the first match, so duplicate versions in the list are ignored. It
            // returns null when the version is missing.
            return this.ConfigurationList.FirstOrDefault(a => a.DiffAndMergeVersion == version);
        }

        public string GetXml()
        {
            using (var sw = new StringWriter())
            using (XmlWriter xw = new XmlTextWriter(sw))
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("AlraNexSession");
                {
                    xw.WriteElementString("Version", this.Version);

                    xw.WriteStartElement("ConfigurationList");
                    {
                        foreach (IConfigurationItem cfgItem in this.ConfigurationList)
                        {
                            xw.WriteStartElement("ConfigurationItem");
                            {
                                xw.WriteElementString("Title", cfgItem.Title);
                                xw.WriteElementString("DiffAndMergeVersion", cfgItem.DiffAndMergeVersion.ToString());
                                xw.WriteElementString("ProviderName", cfgItem.ProviderName);
                                xw.WriteElementString("ConnectionString", cfgItem.ConnectionString);
                                xw.WriteElementString("DisplayedConnectionString", cfgItem.DisplayedConnectionString);
                                xw.WriteElementString("OriginalConnectionString", cfgItem.OriginalConnectionString);
                                xw.WriteElementString("Alias", cfgItem.Alias);
                            }
                            xw.WriteEndElement();
                        }
                    }
                    xw.WriteEndElement();

                    xw.WriteStartElement("MergeDecisionOverrides");
                    {
                        if (this.MergeDecisionOverrides != null)
                        {
                            foreach (KeyValuePair<Identifier, Branch> kvp in this.MergeDecisionOverrides)
                            {
                                xw.WriteStartElement("MergeDecisionOverride");

                                // Each override is written as attributes, not child elements.
                                // FromXml reads back the same "Guid" and "Branch" names.
                                xw.WriteAttributeString("Guid", kvp.Key.ToInvariantString());
                                xw.WriteAttributeString("Branch", kvp.Value.ToInvariantString());

                                xw.WriteEndElement();
                            }
                        }
                    }
                    xw.WriteEndElement();

                    xw.WriteElementString("OutputFileProvidedByUser", this.OutputFileProvidedByUser.ToString().ToLowerInvariant());

                    // The serializer is given an empty namespace list so the element carries no
                    // xmlns attributes. The root is named UIConfiguration, and FromXml renames it
                    // back to the type name before deserializing.
                    UIConfigurationSerializer.Serialize(xw, this.UIConfiguration, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                    
                    xw.WriteStartElement("ReviewedElements");
                    {
                        if (this.ReviewedElements != null)
                        {
                            foreach (var elem in this.ReviewedElements)
                            {
                                xw.WriteElementString("string", elem);
                            }
                        }
                    }
                    xw.WriteEndElement();
                    
                    // Filter is written only when it is non-empty. FromXml treats a missing
                    // element as an empty list.
                    if (this.Filter != null && this.Filter.Count > 0)
                    {
                        xw.WriteStartElement("Filter");
                        foreach (var fi in this.Filter)
                        {
                            xw.WriteElementString("string", fi.Id);
                        }
                        xw.WriteEndElement();
                    }

                    xw.WriteElementString("Mode", this.Mode.ToInvariantString());
                    
                    xw.WriteElementString("OutputFixed", this.OutputFixed.ToInvariantString().ToLower());
                }
                xw.WriteEndElement();
                xw.WriteEndDocument();
                // The writer is flushed before the buffer is read, so nothing written is lost from
                // the returned string.
                xw.Flush();
                return sw.ToString();
            }
        }

        public static AlraNexSession FromXml(string xmlContent)
        {
            AlraNexSession session = new AlraNexSession();

            using (StringReader reader = new StringReader(xmlContent))
            {
                XDocument doc = XDocument.Load(reader);

                // A document without a root returns a session with only constructor defaults.
                // Malformed XML makes Load throw instead.
                if (doc.Root == null)
                {
                    return session;
                }
                // A missing Version element yields "0", not the constructor's "3", so a loaded
                // session is marked as older than one created new.
                var versionValue = doc.Root.Elements().Where(x => x.Name == "Version").Select(x => x.Value).FirstOrDefault();
                session.Version = versionValue ?? "0";
                
                var tOutputFileProvidedByUser = doc.Root.Elements().FirstOrDefault(x => x.Name == "OutputFileProvidedByUser");
                if (tOutputFileProvidedByUser != null)
                {
                    // bool.Parse throws on any value other than "true" or "false", ignoring case.
                    // A corrupt flag fails the whole load.
                    session.OutputFileProvidedByUser = bool.Parse(tOutputFileProvidedByUser.Value);
                }
                
                var tOutputFixed = doc.Root.Elements().FirstOrDefault(x => x.Name == "OutputFixed");
                if (tOutputFixed != null)
                {
                    session.OutputFixed = bool.Parse(tOutputFixed.Value);
                }
                
                var tMode = doc.Root.Elements().FirstOrDefault(x => x.Name == "Mode");
                // An unknown or missing mode leaves Mode at Unknown, which makes ShowSessionDialog
                // true.
                if (tMode != null && Enum.TryParse(tMode.Value, true, out StartupMode mode))
                    session.Mode = mode;

                session.ConfigurationList = new List<IConfigurationItem>();
                var configList = doc.Root.Elements().Where(x => x.Name == "ConfigurationList")
                    .SelectMany(x => x.Descendants().Where(y => y.Name == "ConfigurationItem"));
                foreach (XElement configItem in configList)
                {
                    // Empty elements are skipped. The rest are deserialized as ConfigurationItem,
                    // so their child names must match what GetXml writes.
                    if (!configItem.IsEmpty)
                    {
                        var ser = new XmlSerializer(typeof(ConfigurationItem));
                        session.ConfigurationList.Add((IConfigurationItem)ser.Deserialize(configItem.CreateReader()));
                    }
                }

                session.MergeDecisionOverrides = new List<KeyValuePair<Identifier, Branch>>();
                
                var mergeDecisionOverridesList = doc.Root.Elements().Where(x => x.Name == "MergeDecisionOverrides")
                    .SelectMany(x => x.Descendants().Where(y => y.Name == "MergeDecisionOverride"));
                foreach (XElement mergeDecisionOverride in mergeDecisionOverridesList)
                {
                    if (mergeDecisionOverride.HasAttributes)
                    {
                        var attrGuid = mergeDecisionOverride.Attribute("Guid");
                        var attrBranch = mergeDecisionOverride.Attribute("Branch");
                        
                        // An override without both attributes, or with an unknown branch name, is
                        // dropped silently. The branch is matched ignoring case.
                        if(attrGuid != null && attrBranch != null && Enum.TryParse<Branch>(attrBranch.Value, true, out var branch))
                        {
                            session.MergeDecisionOverrides.Add(new KeyValuePair<Identifier, Branch>((Identifier)attrGuid.Value, branch));
                        }
                    }
                }
                
                XElement uiConfig = doc.Root.Elements().FirstOrDefault(x => x.Name == "UIConfiguration");
                if (uiConfig != null && !uiConfig.IsEmpty)
                {
                    // XmlSerializer expects the root to carry the type name, so the saved
                    // UIConfiguration root is renamed first. A result that is not the expected
                    // type becomes null.
                    uiConfig.Name = "ClientSessionUIConfiguration";
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ClientSessionUIConfiguration));

                    session.UIConfiguration = serializer.Deserialize(uiConfig.CreateReader()) as ClientSessionUIConfiguration;
                }
                else
                {
                    session.UIConfiguration = new ClientSessionUIConfiguration();
                }

                session.Filter = new List<Identifier>();
                var filterIdentifierList = doc.Root.Elements().Where(x => x.Name == "Filter")
                    .SelectMany(x => x.Descendants().Where(y => y.Name == "string"));
                foreach (XElement filterIdentifier in filterIdentifierList)
                {
                    session.Filter.Add((Identifier)filterIdentifier.Value);
                }
                
                session.ReviewedElements = new HashSet<string>();
                var reviewedElementsList = doc.Root.Elements().Where(x => x.Name == "ReviewedElements")
                    .SelectMany(x => x.Descendants().Where(y => y.Name == "string"));
                foreach (XElement elem in reviewedElementsList)
                {
                    // This check keeps the first occurrence. HashSet.Add would ignore duplicates
                    // anyway.
                    if (!session.ReviewedElements.Contains(elem.Value))
                    {
                        session.ReviewedElements.Add(elem.Value);
                    }
                }
            }

            return session;
        }

        public bool HasAnyRawUmM()
        {
            // This throws if Base, Mine or Theirs is null, so it expects a session with all three
            // set.
            return this.Base.Type.Id == "rawumm://" ||
                   this.Mine.Type.Id == "rawumm://" ||
                   this.Theirs.Type.Id == "rawumm://";
        }

        public bool IsReviewed(string guid)
        {
            return this.ReviewedElements != null && this.ReviewedElements.Contains(guid);
        }

        public bool HasElementAnyReviewComments(string guid)
        {
            return this.reviewComments.ContainsKey(guid);
        }

        public IEnumerable<ReviewComment> GetReviewCommentsOfElement(string guid)
        {
            if (this.reviewComments.TryGetValue(guid, out List<ReviewComment> comments))
            {
                return comments;
            }

            // This returns null rather than an empty sequence when the element has no comments.
            return null;
        }

        public int GetNumReviewComments()
        {
            int n = 0;
            foreach (var ls in this.reviewComments.Values)
            {
                n += ls.Count;
            }

            return n;
        }
        /// <summary>
        /// An element's list stays in the dictionary after its last comment is removed.
        /// HasElementAnyReviewComments can then report true for an empty list.
        /// </summary>
        public void DeleteReviewComment(ReviewComment comment)
        {
            if (this.reviewComments.TryGetValue(comment.ElementGuid, out List<ReviewComment> comments))
            {
                comments?.Remove(comment);
            }
        }

        public void AddReviewComment(ReviewComment comment)
        {
            if (!this.reviewComments.TryGetValue(comment.ElementGuid, out List<ReviewComment> comments))
            {
                comments = new List<ReviewComment>();
                // Comments are grouped by ElementGuid, and the list for a guid is created on its
                // first comment.
                this.reviewComments.Add(comment.ElementGuid, comments);
            }

            comments.Add(comment);
        }

        public IEnumerable<ReviewComment> GetAllReviewComments()
        {
            // This returns a new list. Changing it leaves the stored comments untouched.
            List<ReviewComment> list = new List<ReviewComment>();
            foreach (var ls in this.reviewComments.Values)
            {
                list.AddRange(ls);
            }

            return list;
        }

        public DateTime DateTimeStartedLoading
        {
            get { return dateTimeStartedLoading; }
            set { dateTimeStartedLoading = value;}
        }

        public DateTime DateTimeFinishedLoading
        {
            get { return dateTimeFinishedLoading; }
            set { dateTimeFinishedLoading = value; }
        }
        
        public bool HasUserChanges()
        {
            return userDidHaveChanges;
        }
        
        public void SetHasUserChanges()
        {
            // Nothing resets this flag, so once set it stays true for the session's lifetime.
            userDidHaveChanges = true;
        }
    }
}
