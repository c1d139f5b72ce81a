using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Utils;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.DataContracts.Utils.Converter;
#endif
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Models.Database;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using StringExtensions = AlraNex.Backend.DataContracts.Utils.StringExtensions;
using FileUtils = AlraNex.Backend.DataContracts.Utils.FileUtils;
namespace AlraNex.Backend.Implementation.Controllers
{
    [DataContract]
    public class SessionStartInfo
    {
        /// <summary>
        /// The capacity of three covers one entry per side of a three-way comparison. The list
        /// still grows if more are sent.
        /// </summary>
        private List<ModelConfiguration> _models = new List<ModelConfiguration>(3);
        private HashSet<string> _reviewed = new HashSet<string>();
        private bool _isThreeWay;
        /// <summary>
        /// Defaults to true, so callers must opt out of the outdated-session check explicitly.
        /// </summary>
        private bool _checkForOutdatedSession = true;
        [DataMember(Name = "isThreeWay")]
        public bool IsThreeWay
        {
            get => _isThreeWay;
            set => _isThreeWay = value;
        }
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "perspective")]
        public PerspectiveEnum Perspective { get; set; }
        [DataMember(Name = "impactedElementsFilter")]
        public string ImpactedElementsFilter { get; set; }
        [DataMember(Name = "impactedDiagramsFilter")]
        public string ImpactedDiagramsFilter { get; set; }
        [DataMember(Name = "models")]
        public List<ModelConfiguration> Models
        {
            get => _models;
            set => _models = value;
        }
        [DataMember(Name = "reviewed")]
        public HashSet<string> Reviewed
        {
            get => _reviewed;
            set => _reviewed = value;
        }
        [DataMember(Name = "rememberSession")]
        public bool RememberSession { get; set; }
        [DataMember(Name = "mode")]
        public StartupMode? Mode { get; set; }
        [DataMember(Name = "filter")]
        public List<Identifier> Filter { get; set; }
        /// <summary>
        /// There is no DataMember here, so under data contract serialization this token is never
        /// read from or written to the wire.
        /// </summary>
        public string AccessToken { get; set; }
        [DataMember(Name = "hasViolations")]
        public bool HasViolations { get; set; }
        public List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides { get; set; }
        public AlraNexSession PendingSessionToStart { get; set; }
        public bool CheckForOutdatedSession
        {
            get => _checkForOutdatedSession;
            set => _checkForOutdatedSession = value;
        }
    }
    [DataContract]
    public class ModelConfiguration
    {
        [DataMember(Name = "id")]
        public Branch Branch { get; set; }
        [DataMember(Name = "connectionString")]
        public string ConnectionString { get; set; }
        [DataMember(Name = "alias")]
        public string Alias { get; set; }
        [DataMember(Name = "title")]
        public string Title { get; set; }
        [DataMember(Name = "additionalInfo")]
        public string AdditionalInfo { get; set; }
    }
    public class ActiveSessionsController
    {
        private readonly Context _context;
        private readonly SessionHelper _sessionHelper;
        private readonly SessionFileManager _sessionFileManager;
        private readonly UserSessionManager _userSessionManager;
        private ILogger _logger;
        public ActiveSessionsController(Context context)
        {
            _context = context;
            _sessionHelper = context.SessionHelper;
            _sessionFileManager = context.SessionFileManager;
            _userSessionManager = context.UserSessionService;
            _logger = context.CreateLogger<ActiveSessionsController>();
        }
        /// <summary>
        ///     Takes the pending session or creates a new one, applies the given models as its configuration
        ///     and activates it via the file manager.
        /// </summary>
        /// <returns>AlraNex session</returns>
        public AlraNexSession OpenNewSession(SessionStartInfo sessionStartInfo)
        {
            _context.Reset();
            // A pending session keeps its existing configuration items, and they are updated in
            // place below. Otherwise the loop fills an empty session.
            var session = sessionStartInfo.PendingSessionToStart ?? new AlraNexSession();
            foreach (ModelConfiguration modelConfig in sessionStartInfo.Models)
            {
                string connectionString = modelConfig.ConnectionString;
                ModelTypeConfiguration modelTypeConfig = ModelSourceConfig.GetModelTypeConfiguration(connectionString);
                ModelSources allowedModelSources = SessionFileManager.GetAllAllowedModelSources(modelConfig.Branch);
                var displayedConnectionString = modelTypeConfig.RemoveSchemaPrefix(modelConfig.ConnectionString).SanitizeConnectionStringIgnoreCase();
                // The check depends on both the model type and the branch's allowed sources under
                // the current edition. A disallowed model is still added, but marked Forbidden
                // rather than skipped.
                bool allowed = ModelSourceConfig.IsAllowedModelType(modelTypeConfig, allowedModelSources, UserSessionManager.CurrentEdition);

                // The token is appended only for model types that name an access token parameter,
                // and only when it decrypts to a non-null value. The appended value is the token
                // as sent, not the decrypted one.
                if (!string.IsNullOrEmpty(modelTypeConfig.AccessTokenName))
                {
                    if (CredentialObfuscation.Decrypt(sessionStartInfo.AccessToken, _logger) != null)
                    {
                        connectionString = $"{connectionString}?{modelTypeConfig.AccessTokenName}={sessionStartInfo.AccessToken}";
                    }                   
                }

                // Items are matched by their DiffAndMergeVersion, so each branch has at most one
                // item. A second model with the same branch overwrites the first one's values.
                IConfigurationItem configurationItem = session.ConfigurationList.Where(x => x.DiffAndMergeVersion == DiffAndMergeVersionHelper.ToDiffAndMergeVersion(modelConfig.Branch))
                                                              .FirstOrDefault();
                if (configurationItem == null)
                {
                    configurationItem = new ConfigurationItem();
                    session.ConfigurationList.Add(configurationItem);
                }
                configurationItem.Alias = modelConfig.Alias;
                configurationItem.DiffAndMergeVersion = DiffAndMergeVersionHelper.ToDiffAndMergeVersion(modelConfig.Branch);
                configurationItem.ProviderName = modelTypeConfig.ProviderName;
                configurationItem.ConnectionString = connectionString;
                // The original and displayed strings come from the submitted string, so they never
                // contain the appended access token.
                configurationItem.OriginalConnectionString = modelTypeConfig.RemoveSchemaPrefix(modelConfig.ConnectionString);
                configurationItem.DisplayedConnectionString = displayedConnectionString;
                configurationItem.Forbidden = !allowed;
                // The client title is applied only to this model type. All other types keep
                // whatever title the item already had.
                if (modelTypeConfig.Id == "rawumm://")
                {
                    configurationItem.Title = modelConfig.Title;
                }
            }

            // A session without a merge result gets an empty "Merged" target. An existing merge
            // target counts as fixed output only when it has a non-blank connection string.
            if (session.Merged == null)
            {
                session.ConfigurationList.Add(new ConfigurationItem()
                {
                    Alias = "Merged",
                    ConnectionString = "",
                    OriginalConnectionString = "",
                    DiffAndMergeVersion = DiffAndMergeVersion.Output
                });
            }
            else
            {
                session.OutputFixed = !string.IsNullOrWhiteSpace(session.Merged.ConnectionStringWithoutSchema);
            }

            // Blank filters leave the session's current filters untouched instead of clearing
            // them.
            if (!string.IsNullOrWhiteSpace(sessionStartInfo.ImpactedElementsFilter))
            {
                session.UIConfiguration.ImpactedElementsFilter = sessionStartInfo.ImpactedElementsFilter;
            }
            if (!string.IsNullOrWhiteSpace(sessionStartInfo.ImpactedDiagramsFilter))
            {
                session.UIConfiguration.ImpactedDiagramsFilter = sessionStartInfo.ImpactedDiagramsFilter;
            }
            // An empty or null reviewed set keeps the previously reviewed elements. A non-empty
            // set replaces them by reference rather than merging.
            if (sessionStartInfo.Reviewed != null && sessionStartInfo.Reviewed.Any())
            {
                session.ReviewedElements = sessionStartInfo.Reviewed;
            }
            session.UIConfiguration.Perspective = sessionStartInfo.Perspective;
            session.UIConfiguration.NewSessionDialogThreeWayComparison = sessionStartInfo.IsThreeWay;
            // This is assigned unconditionally, so a null from the client clears any overrides the
            // pending session had.
            session.MergeDecisionOverrides = sessionStartInfo.MergeDecisionOverrides;

            if (sessionStartInfo.Mode.HasValue)
            {
                if (sessionStartInfo.Mode.HasValue)
                {
                    session.Mode = sessionStartInfo.Mode.Value;
                }
            }

            // This runs only for two-way comparisons that have no Mine (BranchB) item yet. It adds a
            // Mine item copied from the Base item's connection and provider values, so the two-way
            // compare runs as a three-way one whose B side equals the base. Alias is not copied.
            if (!sessionStartInfo.IsThreeWay)
            {
                // delete emptyModels
                if (session.ConfigurationList.All(c => c.DiffAndMergeVersion != DiffAndMergeVersion.BranchB))
                {
                    var oldConfig = session.ConfigurationList.Find(c => c.DiffAndMergeVersion == DiffAndMergeVersion.Base);
                    if (oldConfig != null)
                    {
                        // delete EmptyModel but copy configValues
                        session.ConfigurationList.RemoveAll(c => c.DiffAndMergeVersion == DiffAndMergeVersion.BranchB);
                        session.ConfigurationList.Add(new ConfigurationItem()
                        {
                            Title = oldConfig.Title,
                            DiffAndMergeVersion = DiffAndMergeVersion.BranchB,
                            ProviderName = oldConfig.ProviderName,
                            ConnectionString = oldConfig.ConnectionString,
                            OriginalConnectionString = oldConfig.OriginalConnectionString,
                            DisplayedConnectionString = oldConfig.DisplayedConnectionString,
                            Forbidden = oldConfig.Forbidden
                        });
                    }
                }
            }
            // In the Enterprise edition, file-based models show a path with the upload location
            // hidden. This runs over every item, including the Merged item with its empty
            // connection string.
            if (UserSessionManager.CurrentEdition == Edition.Enterprise)
            {
                session.ConfigurationList.ForEach(config =>
                {
                    var modelTypeConfig = ModelSourceConfig.GetModelTypeConfiguration(config.ConnectionString);
                    var connectionDetails = modelTypeConfig.GetConnectionDetails(config.ConnectionStringWithoutSchema);
                    if (connectionDetails.IsFile)
                    {
                        config.DisplayedConnectionString = FileUtils.HideUploadPath(connectionDetails.FilePath);
                    }
                });
            }

            // The session is activated before AdditionalInfo is copied onto item details. Those
            // details are therefore set on the objects the active context already holds.
            _sessionFileManager.SetActiveSessionContext(session);
            foreach (var configurationItem in session.ConfigurationList)
            {
                // Items whose version maps to no submitted branch, such as Merged or EmptyModel,
                // find no model here and keep their details.
                ModelConfiguration modelConfiguration = sessionStartInfo.Models.Where(m => m.Branch == DiffAndMergeVersionHelper.ToBranch(configurationItem.DiffAndMergeVersion)).FirstOrDefault();
                if (modelConfiguration != null && !string.IsNullOrWhiteSpace(modelConfiguration.AdditionalInfo))
                {
                    configurationItem.Details.AdditionalInformation = modelConfiguration.AdditionalInfo;
                }
            }
            // The timestamp uses local time with invariant formatting, so its text does not depend
            // on the server's culture.
            _sessionHelper.PutSessionObject<string>("StartedAt", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            // The client identity is always recorded as the loopback address, whatever the
            // caller's real origin.
            _sessionHelper.PutSessionObject<string>("ClientIdentity", System.Net.IPAddress.Loopback.ToString());
            return session;
        }
    }
}
