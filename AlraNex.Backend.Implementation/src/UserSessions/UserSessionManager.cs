using System;
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Configuration;
using System.IO;
using Microsoft.Extensions.Logging;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.DataContracts.Models.Context;
#endif
using Newtonsoft.Json;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.DataContracts.Interfaces;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.Implementation.Contexts;
#endif

namespace AlraNex.Backend.Implementation.UserSessions
{
	public class UserSessionManager : IUserSessionService
	{
		private readonly ILogger _logger;

		public static Edition CurrentEdition { get; set; }
		public static bool HideUpdateInfo { get; set; }

		private readonly Manager.Context _context;
		private readonly SessionHelper _sessionHelper;
		private readonly SessionFileManager _sessionFileManager;

		/// <summary>
		/// SessionHelper and SessionFileManager are taken from the context once, so a later change
		/// in the context is not seen here.
		/// </summary>
		public UserSessionManager(Manager.Context context)
		{
			_context = context;
			_sessionHelper = context.SessionHelper;
			_sessionFileManager = context.SessionFileManager;
			_logger = context.CreateLogger<UserSessionManager>();
		}

		public DiffMergeUiConfiguration GetOrCreateConfig(IAlraNexSession activeSession)
		{
			DiffMergeUiConfiguration config = null;
			bool makeMemberOfSession = false;
			try
			{
				// The configuration is cached as a JSON string under "json_config"; a string that
				// fails to deserialize is logged and treated as missing.
				if (_sessionHelper.TryGetString("json_config", out string serializedValue))
				{
					config = JsonConvert.DeserializeObject<DiffMergeUiConfiguration>(serializedValue);
					_logger.LogDebug("Deserialized Configuration");
				}
				else
				{
					_logger.LogDebug("Configuration is not in session yet");
				}
			}
			catch (Exception e)
			{
				_logger.LogDebug(e, "Exception ignored while deserializing configuration: {0}");
			}

			if (config == null)
			{
				config = new DiffMergeUiConfiguration();
				makeMemberOfSession = true;
				_logger.LogDebug("Created new Configuration");
			}

			// The session-dependent flags are copied onto the configuration on every call,
			// including one read from the cache, so they always match the active session.
			config.DiffMode = activeSession.DiffMode;
			config.ExternalDiffMode = activeSession.ExternalDiffMode;
			config.AllowNewSession = activeSession.AllowNewSession;
			config.AllowSessionSave = activeSession.AllowSessionSave;
			config.AllowSwitchBetweenDiffAndMergeMode = activeSession.AllowSwitchBetweenDiffAndMergeMode;
			config.HideUpdateInfo = HideUpdateInfo;
			config.IsThreeWaySession = activeSession.IsThreeWaySession;
			_logger.LogDebug("Set Diff Mode in Configuration");

			config.OutputFixed = activeSession.OutputFixed;
			_logger.LogDebug("Set Output Fixed in Configuration");

			config.EditConflictsMode= activeSession.EditConflictsMode;
			_logger.LogDebug("Set Output Fixed in Configuration");

			config.EnableMenuButtonChangeReport = AlraNexConfigurationSection.Instance.UIBehavior.EnableMenuButtonChangeReport;
			config.CurrentEdition = CurrentEdition.ToString();
			_logger.LogDebug("Writing config to session");

			// Only a newly created configuration is written back; the flags copied onto a cached
			// one are not saved.
			if (makeMemberOfSession)
			{
				PutConfiguration(config);
			}
			return config;
		}

		public List<ModelTypeVm> GetModelTypeVms()
		{
			List<ModelTypeVm> modelTypeVms = new List<ModelTypeVm>();
			ModelSources modelSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);
		    ModelSources writingModelSources = SessionFileManager.GetAllowedModelSourcesForWrite();

			foreach (ModelTypeConfiguration modelTypeConfiguration in ModelSourceConfig.GetAllowedModelTypeConfigurations(modelSources, CurrentEdition))
			{
				// Sort key is the prefix plus the title, so file types ("0") sort before non-file
				// types ("1"), for example "0Model" before "1Database".
				string sortOrderPrefix = modelTypeConfiguration.IsFile ? "0" : "1";
				modelTypeVms.Add(new ModelTypeVm()
				{
					Id = modelTypeConfiguration.Id,
					SortOrder = sortOrderPrefix + modelTypeConfiguration.Title,
					ProviderName = modelTypeConfiguration.ProviderName,
					Title = modelTypeConfiguration.Title,
					VisibleInUI = modelTypeConfiguration.VisibleInUI,
					IsReadAllowed = true,
					IsWriteAllowed = writingModelSources.HasFlag(modelTypeConfiguration.ModelSourceFlag)
				});
			}

			return modelTypeVms;
		}

		public void PutConfiguration(DiffMergeUiConfiguration configuration)
		{
			if (configuration != null)
			{
				var serializedConfig = JsonConvert.SerializeObject(configuration, Formatting.Indented);
				_sessionHelper.PutSessionObject("json_config", serializedConfig);
				_logger.LogDebug("Serialized Configuration");
			}
			else
			{
				_logger.LogWarning("Configuration is null");
			}
		}

		public T GetUserSessionObject<T>(string key)
		{
			return _sessionHelper.GetSessionObject<T>(key);
		}

		public SessionState GetActiveSessionState(Dictionary<string, object> cachedObjects)
		{
			ViewDataManager viewDataManager = new ViewDataManager(_context);
			cachedObjects.TryGetValue("ActiveDiffContext", out object activeDiffContext);
			cachedObjects.TryGetValue("ActivePreMergeContext", out object activePreMergeContext);
			cachedObjects.TryGetValue("ValidatedMergeContext", out object validatedContext);
			cachedObjects.TryGetValue("ActiveMergeContext", out object activeMergeContext);
			cachedObjects.TryGetValue("IsModelsLoading", out object isModelLoading);
			cachedObjects.TryGetValue("OutputFileDownloaded", out object isDownloadComplete);

			// A missing or null flag counts as false; a non-bool value under those keys throws on
			// the cast.
			return GetActiveSessionState( isModelLoading != null && (bool)isModelLoading, activeDiffContext as IDiffContext,
				activePreMergeContext as IPreMergeContext, viewDataManager, validatedContext as IPreMergeContext,
				activeMergeContext as IMergeContext, isDownloadComplete != null && (bool)isDownloadComplete);
		}

		public SessionState GetActiveSessionState()
		{
			_logger.LogTrace("Session");
			ViewDataManager viewDataManager = new ViewDataManager(_context);
			IDiffContext activeDiffContext=_context.GetActiveDiffContext();
			IPreMergeContext activePreMergeContext=_context.GetActivePreMergeContext();
			IPreMergeContext validatedContext = _context.GetValidatedMergeContext();
			IMergeContext activeMergeContext = _context.GetActiveMergeContext();

			bool isModelLoading = _sessionHelper.GetSessionObject<bool>("IsModelsLoading");
			bool isDownloadComplete = _sessionHelper.GetSessionObject<bool>("OutputFileDownloaded");
			return GetActiveSessionState(isModelLoading, activeDiffContext, activePreMergeContext, viewDataManager, validatedContext, activeMergeContext, isDownloadComplete);
		}

		/// <summary>
		/// The checks run in priority order: loading, then download complete, then each algorithm
		/// phase, so the first match wins even when later contexts also exist.
		/// </summary>
		private SessionState GetActiveSessionState(bool isModelLoading, IDiffContext activeDiffContext, IPreMergeContext activePreMergeContext, IViewDataService viewDataManager, IPreMergeContext validatedContext, IMergeContext activeMergeContext, bool isDownloadComplete)
		{
			if (isModelLoading)
			{
				return SessionState.ModelLoading;
			}

			if (isDownloadComplete)
			{
				return SessionState.SessionComplete;
			}

			if (activeDiffContext != null && !activeDiffContext.IsCompleted)
			{
				return SessionState.WaitingForDiffAlgorithm;
			}

			// Any state past Initial needs a diff context; the checks below dereference
			// activeDiffContext and depend on this return.
			if (activeDiffContext == null)
			{
				return SessionState.Initial;
			}

			if (activePreMergeContext != null && !activePreMergeContext.IsCompleted)
			{
				return SessionState.WaitingForPreMergeAlgorithm;
			}

			if (activePreMergeContext != null && !viewDataManager.IsCachingComplete())
			{
				return SessionState.WaitingForConflictsToCompute;
			}

			if (validatedContext != null && !validatedContext.IsCompleted) 
			{
				return SessionState.ValidatingConflicts;
			}

			// With a completed diff and no merge context this is always ConflictsResolution, even
			// when there is no pre-merge context.
			if ((activeDiffContext.IsCompleted || (validatedContext != null && validatedContext.IsCompleted)) && activeMergeContext == null)
			{
				return SessionState.ConflictsResolution;
			}

			if (activeMergeContext != null && !activeMergeContext.IsCompleted)
			{
				return SessionState.WaitingForMergeAlgorithm;
			}

			if (activeMergeContext != null && activeMergeContext.IsCompleted)
			{
				return SessionState.OutputFileReady;
			}

			_logger.LogWarning("Could not determine active session state, returning initial");
			return SessionState.Initial;
		}

		public string CreateNewMergeOutputPath()
		{
			Directory.CreateDirectory(AlraNexConfiguration.Paths.MergeOutputDirectoryPathWeb);

			// Ticks make the name unique per call in practice, for example
			// MergeOutput_638400000000000000.eap; two calls within the same tick would get the
			// same path.
			string fileName = $"MergeOutput_{DateTime.Now.Ticks.ToString()}.eap";
			string path = Path.Combine(AlraNexConfiguration.Paths.MergeOutputDirectoryPathWeb, fileName);
			return path;
		}
	}
}
