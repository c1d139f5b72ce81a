/*
 * Builds the active comparison session from a start request. Each requested model is parsed into
 * model source info and stored in a configuration item keyed by its diff-and-merge version. A
 * default merged output is added when none is set, and UI filters, review state and startup
 * options are copied from the request. A two-way request gets a base item cloned from the local
 * item, and when running as the web variant the file paths are masked for display. The session is
 * then registered with the session file manager, extra model info is attached, and the start time
 * and client identity are stored through the session helper.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Models.Database;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Backend.DataContracts.Utils;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class ActiveSessionsController
    {
        private readonly Context context;
        private readonly ISessionHelper sessionHelper;
        private readonly SessionFileManager sessionFileManager;
        private readonly IAllowedModelSourceResolver modelSourceResolver;
        private readonly ILoggerFactory loggerFactory;

        /// <summary>
        /// GetRequiredService throws if a service is not registered, so construction fails early
        /// rather than on first use; the session file manager comes from the shared context.
        /// </summary>
        public ActiveSessionsController(Context context, IServiceProvider serviceProvider)
        {
            modelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
            sessionHelper = serviceProvider.GetRequiredService<ISessionHelper>();
            loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            this.context = context;
            sessionFileManager = context.SessionFileManager;
        }

        public IAlraNexSession OpenNewSession(SessionStartInfo sessionStartInfo)
        {
            // A pending session is reused, so items it already holds for a version are updated in
            // place rather than duplicated.
            var sessionContext = sessionStartInfo.PendingSessionToStart ?? new AlraNexSession();
            foreach (var model in sessionStartInfo.Models)
            {
                var modelSourceInfo = new ModelSourceFactory(modelSourceResolver, loggerFactory).GetModelSourceInfo(model.ConnectionString);
                // Items are matched by version, so two requested models on the same branch end up
                // in one item, and the later Init overwrites the earlier one.
                var configSession = sessionContext.ConfigurationList.FirstOrDefault(cl => cl.DiffAndMergeVersion == model.Branch.ToDiffAndMergeVersion());
                if (configSession == null)
                {
                    configSession = new ConfigurationItem();
                    sessionContext.ConfigurationList.Add(configSession);
                }
                configSession.Init(modelSourceInfo, model.Branch.ToDiffAndMergeVersion(), model.Alias);
                if (modelSourceInfo.ModelSchema == "rawumm://")
                {
                    // hide rawumm schema and use given title
                    configSession.Title = model.Title;
                }
            }

            // The default merged item has empty connection strings, meaning there is no fixed
            // output model.
            if (sessionContext.Merged == null)
            {
                // not set by user, create default
                sessionContext.ConfigurationList.Add(new ConfigurationItem
                {
                    Alias = "Merged",
                    ConnectionString = "",
                    DiffAndMergeVersion = DiffAndMergeVersion.MergeResult,
                    OriginalConnectionString = "",
                });
            }
            else
            {
                // OutputFixed is true only when a supplied merged model is not empty.
                sessionContext.OutputFixed = !sessionContext.Merged.IsEmptyModel;
            }

            // Blank filters leave any filter already held by a pending session unchanged; the same
            // holds for the diagrams filter below.
            if(!string.IsNullOrWhiteSpace(sessionStartInfo.ImpactedElementsFilter))
            {
                sessionContext.UIConfiguration.ImpactedElementsFilter = sessionStartInfo.ImpactedElementsFilter;
            }

            if(!string.IsNullOrWhiteSpace(sessionStartInfo.ImpactedDiagramsFilter))
            {
                sessionContext.UIConfiguration.ImpactedDiagramsFilter = sessionStartInfo.ImpactedDiagramsFilter;
            }

            // A null or empty review list keeps the session's existing reviewed elements.
            if (sessionStartInfo.Reviewed != null && sessionStartInfo.Reviewed.Count > 0)
            {
                sessionContext.ReviewedElements = sessionStartInfo.Reviewed;
            }

            sessionContext.UIConfiguration.Perspective = sessionStartInfo.Perspective;
            sessionContext.UIConfiguration.NewSessionDialogThreeWayComparison = sessionStartInfo.IsThreeWay;
            // Assigned without a check, so a null value in the request replaces overrides held by
            // a pending session.
            sessionContext.MergeDecisionOverrides = sessionStartInfo.MergeDecisionOverrides;
            if (sessionStartInfo.StartupMode is not null)
            {
                sessionContext.StartupMode = sessionStartInfo.StartupMode.Value;
            }

            if (!sessionStartInfo.IsThreeWay)
            {
                // No synthetic base is added when a base item already exists, or when there is no
                // local item to clone.
                if (sessionContext.ConfigurationList.All(cl => cl.DiffAndMergeVersion != DiffAndMergeVersion.Base))
                {
                    var result = sessionContext.ConfigurationList.Find(cl => cl.DiffAndMergeVersion == DiffAndMergeVersion.Local);
                    if (result is not null)
                    {
                        // since the UI always uses 3-way comparison from now on a 2-way compare
                        // must be translated to 3-way with a common base (that is equal to result)
                        sessionContext.ConfigurationList.RemoveAll(cl =>
                            cl.DiffAndMergeVersion == DiffAndMergeVersion.Base);
                        // The base mirrors the local item's source and display fields, so
                        // comparing local against base shows no changes of its own.
                        sessionContext.ConfigurationList.Add(new ConfigurationItem
                        {
                            Alias = "Base",
                            Title = result.Title,
                            ProviderName = result.ProviderName,
                            DiffAndMergeVersion = DiffAndMergeVersion.Base,
                            ConnectionString = result.ConnectionString,
                            OriginalConnectionString = result.OriginalConnectionString,
                            DisplayedConnectionString = result.DisplayedConnectionString,
                            ModelSourceFlag = result.ModelSourceFlag,
                            ModelSchema = result.ModelSchema,
                            ModelDetails = result.ModelDetails,
                            ModelTypeSelectionVm = result.ModelTypeSelectionVm,
                        });
                    }
                }
            }

            // Applied to every item, including the default merged item with its empty connection
            // string.
            if (UserSessionService.IsAlraNexWeb())
            {
                sessionContext.ConfigurationList.ForEach(UrlifyPaths);
            }

            sessionFileManager.SetActiveSessionContext(sessionContext);

            foreach (var cfg in sessionContext.ConfigurationList)
            {
                // The version is mapped back to a branch, and the first requested model on that
                // branch supplies the extra info; items with no matching model are left as they
                // are.
                var configurationItem = sessionStartInfo.Models.FirstOrDefault(a => a.Branch == cfg.DiffAndMergeVersion.ToBranch());
                if (configurationItem != null)
                {
                    if (!string.IsNullOrWhiteSpace(configurationItem.AdditionalInfo))
                    {
                        cfg.ModelDetails.AdditionalInformation = configurationItem.AdditionalInfo;
                    }
                }
            }

            // The invariant culture keeps the stored timestamp format independent of the server
            // locale; the time is local time.
            sessionHelper.PutSessionObject("StartedAt", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            sessionHelper.PutSessionObject("ClientIdentity", IPAddress.Loopback.ToString());
            return sessionContext;
        }

        /// <summary>
        /// Re-parses the connection string; only file-based sources get a masked display string,
        /// and all other items keep their current display value.
        /// </summary>
        private void UrlifyPaths(IConfigurationItem obj)
        {
            var modelSourceInfo = new ModelSourceFactory(modelSourceResolver, loggerFactory)
                .GetModelSourceInfo(obj.ConnectionString);
            var connectionDetails = modelSourceInfo.ConnectionDetails;
            if (connectionDetails.IsFile)
            {
                obj.DisplayedConnectionString = FileUtils.HideUploadPath(connectionDetails.FilePath);
            }
        }
    }
}
