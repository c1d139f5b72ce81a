/*
 * Serves the user session in two ways. It lists the model source types the resolver allows, and it
 * derives the current session phase from the context's active diff, pre-merge and merge contexts
 * plus two flags read through the session helper. The constructor pulls its dependencies from the
 * service provider and creates the logger. The static CurrentEdition is shared by all instances,
 * and until it is set, IsAlraNexDesktop and IsAlraNexWeb compare against the enum's default value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Configuration.Shared;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.DependencyInjection;

namespace AlraNex.Backend.Implementation.UserSessions
{
    public class UserSessionService : IUserSessionService
    {
        private readonly ILoggerFactory iloggerFactory;
        private readonly ILogger _logger;
        private readonly Context context;
        private readonly ISessionHelper sessionHelper;
        private readonly IAllowedModelSourceResolver allowedModelSourceResolver;
        private readonly IServiceProvider serviceProvider;

        /// <summary>
        /// Static, so one value holds for the whole process rather than per session.
        /// </summary>
        public static Edition CurrentEdition { get; set; }

        public UserSessionService(
            Context context,
            IServiceProvider serviceProvider)
        {
            allowedModelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
            sessionHelper = serviceProvider.GetRequiredService<ISessionHelper>();
            iloggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            _logger = iloggerFactory.CreateLogger<UserSessionService>();
            this.serviceProvider = serviceProvider;
            this.context = context;
        }

        public static bool IsAlraNexDesktop()
        {
            return CurrentEdition == Edition.Desktop;
        }

        public static bool IsAlraNexWeb()
        {
            return CurrentEdition == Edition.Web;
        }

        public List<ModelTypeSelectionVm> GetModelTypeVms()
        {
            var result = new List<ModelTypeSelectionVm>();
            // A new factory is created on every call from the stored resolver and logger factory.
            ModelSourceFactory factory = new ModelSourceFactory(allowedModelSourceResolver, iloggerFactory);

            // fetch all allowed modelsource types
            foreach ( var modelSourceInfo in factory.GetAllowedModelSourceInfos())
            {
                var sortOrder = modelSourceInfo.ModelSchema == "dbms://" ? "1" : "0";

                result.Add(new ModelTypeSelectionVm()
                {
                    ModelSchema = modelSourceInfo.ModelSchema,
                    //SortOrder is building this way, so DBMS goes to the end of the list.
                    SortOrder = sortOrder + modelSourceInfo.TypeDescription,
                    TypeDescription = modelSourceInfo.TypeDescription,
                    VisibleInUI = modelSourceInfo.VisibleInUI
                });
            }

            return result;
        }
        public SessionState GetActiveSessionState()
        {
            _logger.LogTrace("Session");

            // The view data manager is created here only so that GetSessionState can ask whether
            // pre-merge caching is complete.
            var viewDataManager = new ViewDataManager(context, serviceProvider);

            var activeDiffContext = context.GetActiveDiffContext();
            var activePreMergeContext = context.GetActivePreMergeContext();
            var activeMergeContext = context.GetActiveMergeContext();

            // With SessionHelper, a missing key yields default(bool), so an unset flag reads as
            // false: not loading and not downloaded.
            var isModelsLoading = sessionHelper.GetSessionObject<bool>("IsModelsLoading");
            var outputFileDownloaded = sessionHelper.GetSessionObject<bool>("OutputFileDownloaded");

            var sessionState = GetSessionState(isModelsLoading, activeDiffContext, activePreMergeContext, viewDataManager, activeMergeContext, outputFileDownloaded);

            return sessionState;
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins, so the loading and downloaded
        /// flags override every context state. For example, a completed diff with a completed
        /// pre-merge, finished caching and no merge context gives PreMergeComplete.
        /// </summary>
        private SessionState GetSessionState(bool isModelsLoading, IDiffContext? activeDiffContext, IPreMergeContext? activePreMergeContext, IViewDataService viewDataService, IMergeContext? activeMergeContext, bool outputFileDownloaded)
        {
            if (isModelsLoading)
            {
                return SessionState.Loading;
            }

            // if output file is downloaded just return
            if (outputFileDownloaded)
            {
                return SessionState.OutputFileDownloaded;
            }

            if (activeDiffContext != null && !activeDiffContext.IsCompleted)
            {
                return SessionState.DiffInProgress;
            }

            // From here on the diff context exists and is completed.
            if (activeDiffContext == null)
            {
                return SessionState.Initial;
            }

            if (activePreMergeContext is { IsCompleted: false })
            {
                return SessionState.PreMergeInProgress;
            }

            // Caching is only checked once a pre-merge context exists and has completed.
            if (activePreMergeContext != null && !viewDataService.IsCachingComplete())
            {
                return SessionState.PreMergeCachingInProgress;
            }

            // can only have post-merge, once diff and premerge are completed
            if (activeDiffContext.IsCompleted && activeMergeContext == null)
            {
                // No merge started yet, which covers both a finished pre-merge and a completed
                // diff that has no pre-merge context.
                return SessionState.PreMergeComplete;
            }

            if (activeMergeContext is { IsCompleted: false })
            {
                return SessionState.MergeInProgress;
            }

            if (activeMergeContext is { IsCompleted: true })
            {
                return SessionState.MergeComplete;
            }

            _logger.LogWarning($"Could not determine active session state, returning initial");
            return SessionState.Initial;
        }
    }
}
