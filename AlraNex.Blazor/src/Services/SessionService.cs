using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Models.Dialogs.NewSession;
using AlraNex.Blazor.Models.Impacted;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Services.Util;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.DataSource.Extensions;
using Version = System.Version;

namespace AlraNex.Blazor.Services
{
    public class SessionService
    {
        public string InitialDirectory { get; set; } = "";

        public ApplyAfterDiff? ApplyAfterDiff { get; private set; }

        public Dictionary<Branch, BranchConfiguration> SessionStarter { get; } = new();
        private readonly ILogger _testLogger;
        private readonly ILogger _logger;

        private readonly DiffController _diffController;
        private readonly ActiveSessionsController _activeSessionsController;
        private CancellationTokenSource cts;
        private readonly BlazorAppContext blazorAppContext;
        private AlraNexSession? _pendingSessionToStart;

        private readonly Branch[] _branches = { Branch.Mine, Branch.Theirs, Branch.Base };
        private readonly Branch[] _allBranches = { Branch.Mine, Branch.Theirs, Branch.Base, Branch.Target };

        private readonly bool isAlraNexWeb = UserSessionManager.CurrentEdition == Edition.Web;

        private enum SessionLoadState
        {
            StartingUp,
            Reading,
            Diffing,
            Premerging,
            Caching,
            Finished
        }


        public SessionService(BlazorAppContext blazorAppContext)
        {
            this.blazorAppContext = blazorAppContext;
            _logger = blazorAppContext.CreateLogger<SessionService>();
            _testLogger = blazorAppContext.CreateTestLogger();
            _diffController = blazorAppContext.DiffController;
            _activeSessionsController = blazorAppContext.ActiveSessionsController;

            ResetSessionStarter();
        }

        public void ResetSessionStarter()
        {
            SessionStarter.Clear();
            var configListOrdered = blazorAppContext.UserSessionService.GetModelTypeVms().Where(mt => mt.VisibleInUI)
                .OrderBy(mt => mt.SortOrder).ToList();
            SessionStarter.Add(Branch.Mine, new BranchConfiguration(configListOrdered) {Alias = Branch.Mine.ToString()});
            SessionStarter.Add(Branch.Theirs, new BranchConfiguration(configListOrdered) {Alias = Branch.Theirs.ToString()});
            SessionStarter.Add(Branch.Base, new BranchConfiguration(configListOrdered) {Alias = Branch.Base.ToString()});
            SessionStarter.Add(Branch.Target,new BranchConfiguration(configListOrdered) {Alias = Branch.Target.ToString()});
            _pendingSessionToStart = null;
        }

        /// <summary>
        /// Returns the first branch that blocks a session start, or null when all are usable; in a
        /// two-way session Mine is not required, and Target is never checked.
        /// </summary>
        private Branch? GetInvalidBranch(bool isThreeWaySession)
        {
            foreach (var branch in _branches)
            {
                if (!isThreeWaySession && branch == Branch.Mine)
                    continue;

                if (!SessionStarter.ContainsKey(branch))
                    return branch;

                var modelSource = SessionStarter[branch].GetCurrentModelSource();
                if (string.IsNullOrEmpty(modelSource))
                    return branch;
            }

            // Theirs and Base must have non-blank, distinct aliases because the aliases tell the
            // two versions apart; equal aliases are reported against Theirs.
            if (string.IsNullOrWhiteSpace(SessionStarter[Branch.Theirs].Alias))
                return Branch.Theirs;
            if (string.IsNullOrWhiteSpace(SessionStarter[Branch.Base].Alias))
                return Branch.Base;
            if (!AliasesAreMutuallyExclusive())
                return Branch.Theirs;

            return null;
        }

        private bool AliasesAreMutuallyExclusive()
        {
            return SessionStarter[Branch.Theirs].Alias != SessionStarter[Branch.Base].Alias;
        }

        public async Task<bool> Start(SessionStartInfo startInfo, ProgressInfo progressInfo)
        {
            var session = blazorAppContext.SessionFileManager.GetActiveSessionContext();
            var isStartable = await IsSessionStartable(session.IsThreeWaySession);
            if (!isStartable)
                return false;

            // Only Theirs, Base and Mine are scanned for a journal file; Target is not included in
            // this check.
            var allConfigs = new[] { session.Theirs, session.Base, session.Mine };
            foreach (var configItem in allConfigs)
            {
                if (ModelSourceConfig.IsQea(configItem.ConnectionString))
                {
                    // The path is the connection string without its schema plus "-journal"; if
                    // that file exists the model is in an open transaction and loading stops
                    // before any dialog or token is created.
                    var journalFile = configItem.ConnectionStringWithoutSchema + "-journal";
                    if (File.Exists(journalFile))
                    {
                        await blazorAppContext.ToastService.ShowError(
                            $"AlraNex can't continue because a journal file exists under {journalFile}. Please close and re-open your model in Enterprise Architect and try again.",
                            "Unsupported Journal File Detected", false);

                        try
                        {
                            var branch = configItem.DiffAndMergeVersion.ToBranch();
                            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Dialogs.animateBranch",
                                branch.ToString(), "error");
                        }
                        catch (Exception ex)
                        {
                            _logger.LogWarning(ex, ex.Message);
                        }
                        return false;
                    }
                }
            }

            session.Filter = startInfo.Filter;
            // A new token per start, so an Abort from an earlier start does not cancel this one;
            // the status task reads this field and must start after it is assigned.
            cts = new CancellationTokenSource();
            StartLoadStatusTask(progressInfo);

            blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.SessionStartProgress,
                new DialogContext {IsModal = true});
            blazorAppContext.RefreshService.SessionStartedLoading();
            progressInfo.Start("Starting up...");
            progressInfo.Value = 0;
            session.DateTimeStartedLoading = DateTime.Now;
            // Cleared so the finish time is only set again once AfterSessionLoaded completes.
            session.DateTimeFinishedLoading = default(DateTime);

            try
            {
                blazorAppContext.IsStartingSession = true;
                var diffResponse = await _diffController.LoadModels(cts.Token);
                // Load errors are shown as warnings and the UI goes back to the new-session
                // dialog; the method still returns true because the start request itself was
                // accepted.
                if (diffResponse != null && diffResponse.HasError)
                {
                    foreach (var mergeInfo in diffResponse.Information)
                        await blazorAppContext.ToastService.ShowWarning(mergeInfo.Description, title: mergeInfo.Title);

                    blazorAppContext.RefreshService.ResetAll();
                    blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.NewSession);
                    return true;
                }

                progressInfo.NotifyObservers();

                // If LoadModels returned null without an error this dereference throws, which is
                // caught below and treated as a failed start.
                var violations = diffResponse
                    .ModelViolations;
                if (violations != null && violations.Any())
                {
                    startInfo.HasViolations = true;
                    try
                    {
                        await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Helper.consoleLog", "Model Violations found");
                    }
                    catch (Exception e)
                    {
                        _logger.LogWarning(e, e.Message);
                    }
                    // Fatal violations stop before diffing and leave the details dialog open;
                    // non-fatal ones only set HasViolations and continue.
                    if (ViolationsUtils.ContainsFatals(violations))
                    {
                        blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.ViolationsDetails,
                            new DialogContext { IsModal = true });
                        return true;
                    }
                }

                await ContinueWithDiff(startInfo);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, ex.Message);
                blazorAppContext.RefreshService.ResetAll();
                blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.NewSession);
                // A cancellation from Abort ends here quietly; any other failure is rethrown after
                // the UI reset so the caller sees it.
                if (!cts.IsCancellationRequested)
                    throw new ApplicationException("Could not start Session", ex);
            }
            finally
            {
                // Cleared on every path, including early returns and exceptions.
                blazorAppContext.IsStartingSession = false;
            }

            return true;
        }

        private void StartLoadStatusTask(ProgressInfo progress)
        {
            // Polls the backend on a background thread every 50 ms and moves through
            // SessionLoadState in order, one state per condition met; a state is never skipped and
            // never goes back.
            Task.Run(() =>
            {
                var progressNumber = SessionLoadState.StartingUp;
                var newLoadState = SessionLoadState.StartingUp;
                var values = Enum.GetValues(typeof(SessionLoadState));
                // Six equal steps of 100 / 6 = 16 in integer division, so the bar starts at 16 and
                // after five advances reaches 96; the Finished case then sets it to exactly 100.
                progress.Value = 100 / 6;

                StatusResponse status;
                do
                {
                    status = _diffController.LoadStatus();
                    // Only the current state's condition is checked per poll, so a later condition
                    // that is already true is noticed one poll after the earlier one is met.
                    switch (progressNumber)
                    {
                        case SessionLoadState.StartingUp:
                            // Loading counts as begun when the flag is set or the backend already
                            // reports completion, so a fast load does not leave the display stuck
                            // at StartingUp.
                            var modelsLoading = blazorAppContext.SessionHelper.GetSessionObject<bool>("IsModelsLoading");
                            if (modelsLoading)
                                newLoadState = SessionLoadState.Reading;

                            if (status.IsCompleted)
                                newLoadState = SessionLoadState.Reading;
                            break;
                        case SessionLoadState.Reading:
                            modelsLoading = blazorAppContext.SessionHelper.GetSessionObject<bool>("IsModelsLoading");
                            if (modelsLoading == false)
                                newLoadState = SessionLoadState.Diffing;
                            break;
                        case SessionLoadState.Diffing:
                            var diffContext = blazorAppContext.Context.GetActiveDiffContext();
                            if (diffContext != null)
                                newLoadState = SessionLoadState.Premerging;
                            break;
                        case SessionLoadState.Premerging:
                            var premergeContext = blazorAppContext.Context.GetActivePreMergeContext();
                            if (premergeContext != null)
                                newLoadState = SessionLoadState.Caching;
                            break;
                        case SessionLoadState.Caching:
                            var cachingComplete =
                                blazorAppContext.SessionHelper.GetSessionObject<bool>("ViewManagerCachingComplete");
                            var changedElementsComplete =
                                blazorAppContext.SessionHelper.GetSessionObject<bool>("ViewManagerChangedElementsComplete");
                            var changedDiagramsComplete =
                                blazorAppContext.SessionHelper.GetSessionObject<bool>("ViewManagerChangedDiagramsComplete");
                            if (cachingComplete && changedElementsComplete && changedDiagramsComplete)
                                newLoadState = SessionLoadState.Finished;
                            break;
                        // Finished is reached only through the Caching branch, and it is handled
                        // on the next poll so the final 100 and text are published once before the
                        // task exits.
                        case SessionLoadState.Finished:
                            progress.Text = progressNumber.ToString();
                            progress.Value = 100;
                            progress.NotifyObservers();
                            return;
                    }

                    if (newLoadState != progressNumber)
                    {
                        progressNumber = newLoadState;
                        // Each state change adds one step; from StartingUp to Finished there are
                        // five changes, so this path alone ends at 96 and never overshoots 100.
                        progress.Value += 100 / 6;
                        progress.Text =
                            $"{progressNumber}... ({Array.IndexOf(values, progressNumber)} of {values.Length})";
                    }
                    progress.NotifyObservers();
                    Thread.Sleep(50);
                    // Cancellation from Abort ends polling with a full bar so the progress dialog
                    // does not stay partly filled.
                    if (cts != null && cts.IsCancellationRequested)
                    {
                        progress.Value = 100;
                        progress.NotifyObservers();
                        return;
                    }
                } while (status.HasError == false && blazorAppContext.Context.IsWriteCancelled() == false);
            });
        }

        private async Task<bool> IsSessionStartable(bool isThreeWaySession)
        {
            var invalidBranch = GetInvalidBranch(isThreeWaySession);
            if (invalidBranch.HasValue)
            {
                _logger.LogWarning($"Session is not startable since Version {invalidBranch} is invalid.");
                await blazorAppContext.ToastService.ShowError($"Session is not startable since Version {invalidBranch} is invalid.",
                    "Start Session Error", true);

                try
                {
                    await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Dialogs.animateBranch",
                        invalidBranch.ToString(), "error");
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e, e.Message);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the model list from the starter form, registers the session, then starts loading;
        /// a two-way session adds no Mine entry but still adds Target.
        /// </summary>
        public async Task<bool> StartSessionFromStarter(SessionStartInfo startInfo, ProgressInfo progressInfo)
        {
            var isStartable = await IsSessionStartable(startInfo.IsThreeWay);
            if (!isStartable)
                return false;

            blazorAppContext.RefreshService.ResetAll();
            blazorAppContext.RefreshService.RefreshAll();
            foreach (var branch in _allBranches)
            {
                if (!startInfo.IsThreeWay && branch == Branch.Mine)
                    continue;

                startInfo.Models.Add(new ModelConfiguration
                {
                    Branch = branch,
                    Title = SessionStarter[branch].Title,
                    Alias = SessionStarter[branch].Alias,
                    ConnectionString = SessionStarter[branch].ModelSources[SessionStarter[branch].Type],
                    AdditionalInfo = SessionStarter[branch].AdditionalInfo
                });
            }

            // Hands over a session loaded from file, or null for a fresh one, so its saved state
            // travels with the start info.
            startInfo.PendingSessionToStart = _pendingSessionToStart;
            _activeSessionsController.OpenNewSession(startInfo);
            return await Start(startInfo, progressInfo);
        }

        private async Task ContinueWithDiff(SessionStartInfo startInfo)
        {
            // Returns silently if Abort was called while models were loading.
            if (cts is { IsCancellationRequested: true })
                return;
            var session = (AlraNexSession)blazorAppContext.SessionFileManager.GetActiveSessionContext();
            DiffResponse response;
            if (!isAlraNexWeb)
            {
                // Read-only model types allow diffing but not merging, so the user is only warned
                // here; the web edition skips these toasts.
                if (!session.Base.Type.IsWriteAllowed || !session.Theirs.Type.IsWriteAllowed ||
                    !session.Mine.Type.IsWriteAllowed)
                {
                    var warningText = "Merging will not be possible.";
                    if (session.HasAnyRawUmM())
                        warningText = "Merging is not possible using Single File sessions (.ltsfs).";
                    await blazorAppContext.ToastService.ShowWarning(warningText, "Warning", false);
                }

                if (blazorAppContext.Context.CloseAfterMerge)
                {
                    await blazorAppContext.ToastService.ShowSuccess(
                        "Please review your changes and click on <b>Merge and Exit AlraNex</b>." +
                        "<br>Or abort the merge by closing the window.", "Tip", false);
                }
            }

            // Diff must run before PreMerge, and the caching steps rely on both; the status task
            // watches for their results in this same order.
            response = _diffController.Diff();
            if (response != null && response.HasError)
            {
                foreach (var mergeInfo in response.Information)
                    await blazorAppContext.ToastService.ShowWarning(mergeInfo.Description, title: mergeInfo.Title);

                blazorAppContext.RefreshService.ResetAll();
                blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.NewSession);
                return;
            }
            _diffController.PreMerge();
            _diffController.TreeCache();
            _diffController.ChangedElements();
            _diffController.ChangedDiagrams();
            // The session is saved as default only after diffing succeeded, and never when only a
            // single session is allowed.
            if (startInfo.RememberSession && !blazorAppContext.Context.SingleSessionOnly)
                blazorAppContext.SettingsService.SaveCurrentAsDefaultSession();
            await AfterSessionLoaded(startInfo);
        }


        /// <summary>
        /// Restores the saved view state once the diff data exists, then either shows the
        /// no-differences dialog and resets, or closes the progress dialog.
        /// </summary>
        private async Task AfterSessionLoaded(SessionStartInfo startInfo)
        {
            // Formatting runs first so the impacted lists restored next already show formatted
            // diff states.
            await FormatDiffStates();
            await RestoreImpactedLists();
            RestorePropertyViewer(ApplyAfterDiff?.Session.UIConfiguration);

            var refreshService = blazorAppContext.RefreshService;

            refreshService.RefreshMenu();
            refreshService.RefreshDiagramViewer();
            refreshService.RefreshImpactedElements();
            refreshService.RefreshImpactedDiagrams();
            // The tree is restored after the impacted lists and other views are refreshed, because
            // it reloads and expands to the selected element.
            RestoreTreeViewer(ApplyAfterDiff?.Session.UIConfiguration);

            var response = _diffController.HasDifferences();
            if (!response.HasDifferences)
            {
                await blazorAppContext.NotifyParentWindow("no-differences-found");
                blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.NoDifferencesFound);
                blazorAppContext.Context.Reset();
                refreshService.ResetAll();
            }
            else
            {
                blazorAppContext.DialogService.CloseDialog();
            }

            // Cleared after use so a later session started from scratch does not reapply this
            // saved state.
            ApplyAfterDiff = null;
            try
            {
                _logger.LogInformation("Session has loaded successfully.");
                _testLogger.LogInformation("Session has loaded successfully.");
                await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Helper.consoleLog", $"Session has loaded successfully.");
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, e.Message);
            }

            await blazorAppContext.NotifyParentWindow("alranex-session-is-ready");

            var session = blazorAppContext.SessionFileManager.GetActiveSessionContext();
            if (session != null)
                session.DateTimeFinishedLoading = DateTime.Now;

            if (startInfo.CheckForOutdatedSession)
                await NotifyAboutOutdatedSession(session);

            refreshService.SessionFinishedLoading();
            // A forced collection after loading frees the temporary data built while reading and
            // diffing large models.
            GC.Collect();
        }

        private void RestorePropertyViewer(ClientSessionUIConfiguration? uiConfig)
        {
            if (uiConfig == null)
                return;

            var elementGuidToLoad = uiConfig.SelectedImpactedDiagram?.Guid;

            // A selected sub-element takes precedence over the impacted element, and either takes
            // precedence over the diagram for the property viewer.
            var subElementGuid = uiConfig.SelectedSubElement != null ? uiConfig.SelectedSubElement.Guid : uiConfig.SelectedImpactedElement?.Guid;
            if (!string.IsNullOrWhiteSpace(subElementGuid))
                elementGuidToLoad = subElementGuid;

            if (!string.IsNullOrWhiteSpace(elementGuidToLoad))
                blazorAppContext.LoadService.LoadPropertyViewer(elementGuidToLoad);
        }

        private void RestoreTreeViewer(ClientSessionUIConfiguration? uiConfig)
        {
            if (uiConfig == null)
                return;
            blazorAppContext.LoadService.ReloadTreeViewer();
            var elementGuidToExpand = uiConfig.SelectedSubElement != null ? uiConfig.SelectedSubElement.Guid : uiConfig.SelectedImpactedElement?.Guid;

            blazorAppContext.LoadService.LoadTreeViewer(elementGuidToExpand, true);
        }

        private async Task RestoreImpactedLists()
        {
            var impactedElements = blazorAppContext.ImpactedElements;
            var impactedDiagrams = blazorAppContext.ImpactedDiagrams;
            var loadService = blazorAppContext.LoadService;

            impactedElements.IsFilterDisabled = false;
            impactedDiagrams.IsFilterDisabled = false;
            impactedElements.HasInitialFilterInSession = false;
            impactedDiagrams.HasInitialFilterInSession = false;

            // Reviewed markers are copied from the saved session so the reviewed state survives
            // reopening it.
            if (ApplyAfterDiff != null)
                blazorAppContext.SessionFileManager.GetActiveSessionContext().ReviewedElements = ApplyAfterDiff.Session.ReviewedElements;

            var uiConfig = ApplyAfterDiff?.Session.UIConfiguration;
            if (uiConfig != null)
            {
                impactedElements.FilterString = uiConfig.ImpactedElementsFilter;
                impactedDiagrams.FilterString = uiConfig.ImpactedDiagramsFilter;

                // Refresh after setting the filter text so the lists pick up the saved filters
                // before selections are restored.
                impactedElements.RefreshPendingChange();
                impactedDiagrams.RefreshPendingChange();

                impactedElements.HasInitialFilterInSession = !string.IsNullOrWhiteSpace(uiConfig.ImpactedElementsFilter);
                impactedDiagrams.HasInitialFilterInSession = !string.IsNullOrWhiteSpace(uiConfig.ImpactedDiagramsFilter);

                var impactedElement = uiConfig.SelectedImpactedElement;
                var diagram = uiConfig.SelectedImpactedDiagram;
                var subElement = uiConfig.SelectedSubElement;

                if (impactedElement != null)
                {
                    if (!string.IsNullOrWhiteSpace(impactedElement.Guid))
                        loadService.LoadImpactedElements(impactedElement.Guid);

                    // Expansion uses the element's Guid even when it is blank; only loading the
                    // element is skipped for a blank Guid.
                    if (impactedElement.IsExpanded)
                        impactedElements.ExpandGroupingElement(impactedElement.Guid);
                    else
                        impactedElements.CollapseGroupingElement();
                }
                else
                {
                    // Without a saved selection the list is just searched on its current page so
                    // it still shows results.
                    await impactedElements.PerformSearch(impactedElements.Page);
                }

                if (diagram != null)
                {
                    if (!string.IsNullOrWhiteSpace(diagram.Guid))
                    {
                        loadService.LoadImpactedDiagrams(diagram.Guid);
                        loadService.LoadDiagramViewer(diagram.Guid);
                    }

                    if (diagram.IsExpanded)
                        impactedDiagrams.ExpandGroupingElement(diagram.Guid);
                    else
                        impactedDiagrams.CollapseGroupingElement();
                }
                else
                {
                    await impactedDiagrams.PerformSearch(impactedDiagrams.Page);
                }

                if (subElement != null && !string.IsNullOrWhiteSpace(subElement.Guid))
                {
                    loadService.LoadImpactedElements(subElement.Guid);
                    // When a diagram is also selected, the sub-element is highlighted in it, and
                    // the diagram list moves to the sub-element only if that diagram contains it.
                    if (diagram != null)
                    {
                        loadService.LoadDiagramViewer(diagram.Guid, subElement.Guid);
                        var diagramImpacted = blazorAppContext.Context.GetChangedDiagrams()
                            .Where(e => e.Guid == diagram.Guid).FirstOrDefault();

                        if (diagramImpacted != null && diagramImpacted.Elements.Contains(subElement.Guid))
                            loadService.LoadImpactedDiagrams(subElement.Guid);
                    }

                }

            }
            else
            {
                await impactedElements.PerformSearch(impactedElements.Page);
                await impactedDiagrams.PerformSearch(impactedDiagrams.Page);
            }
        }

        private async Task FormatDiffStates()
        {
            foreach (var impacted in new[]
                         {blazorAppContext.ImpactedElements, blazorAppContext.ImpactedDiagrams})
            {
                var elements = await blazorAppContext.ImpactedService.GetElementInfoByGuid(impacted, impacted.Page, "");
                foreach (var element in blazorAppContext.Context.GetChanged(impacted.Mode))
                    await blazorAppContext.ImpactedService.UpdateFormattedDiffStates(element, impacted, elements);
            }
        }

        /// <summary>
        /// Fills the starter form from a saved session; any forbidden connection string rejects the
        /// whole file before the form is changed.
        /// </summary>
        public async Task LoadSessionIntoStarter(IAlraNexSession session, bool checkForOutdatedSession = false)
        {
            blazorAppContext.SessionFileManager.CheckForUnsupportedModelTypes(session);
            var forbiddenConfigItem = session.ConfigurationList.Where(c => c.Forbidden).ToList();
            if (forbiddenConfigItem.Any())
                throw new ApplicationException("Can't load session file as it contains forbidden connection strings.");

            // Stored before the form is reset so the view state can be reapplied once the diff
            // completes; ResetSessionStarter does not clear this.
            ApplyAfterDiff = new ApplyAfterDiff
            {
                Session = session,
                Perspective = session.DiffMode ? Perspective.Diff : Perspective.Merge,
                IsThreeWaySession = session.IsThreeWaySession
            };

            ResetSessionStarter();
            foreach (var configItem in session.ConfigurationList)
            {
                var branch = configItem.DiffAndMergeVersion.ToBranch();

                // A blank alias falls back to the readable version name so aliases are never
                // blank, as GetInvalidBranch requires.
                SessionStarter[branch].Alias = string.IsNullOrWhiteSpace(configItem.Alias)
                    ? configItem.DiffAndMergeVersion.ToReadableVersion()
                    : configItem.Alias;
                SessionStarter[branch].Type = configItem.Type.Id;
                SessionStarter[branch].DisplayedConnectionStrings[configItem.Type.Id] = configItem.DisplayedConnectionString;
                SessionStarter[branch].ModelSources[configItem.Type.Id] = configItem.ConnectionString;
                SessionStarter[branch].Title = configItem.Title;
                if (configItem.Details != null)
                    SessionStarter[branch].AdditionalInfo = configItem.Details.AdditionalInformation;
            }

            if (checkForOutdatedSession)
                await NotifyAboutOutdatedSession(session);

            // Kept after the reset above, which clears it, so the session start can pass it on.
            _pendingSessionToStart = (AlraNexSession) session;
        }

        /// <summary>
        /// Only single-file sessions are checked; the shown message uses the file's session
        /// version, while the comparison uses the tool version stored in the file.
        /// </summary>
        private async Task NotifyAboutOutdatedSession(IAlraNexSession? session)
        {
            if (!session.IsSingleFileSession)
            {
                _logger.LogDebug("No need to check non-SFS session files for being outdated.");
                return;
            }

            try
            {
                // If either version string does not parse, no warning is shown.
                if (Version.TryParse(session.Version, out var sessionVersion) &&
                    Version.TryParse(MelteBex.WeltaTro.Version.WeltaTro, out var currentVersion))
                {
                    // A stored version of 0.0.0 means it could not be read, so no outdated warning
                    // is shown rather than a false one.
                    if (IsDefaultVersion_IgnoringRevision(session.SingleFileSessionWeltaTroVersion))
                    {
                        _logger.LogInformation("Couldn't read the version of this session!");
                        return;
                    }

                    if (IsOlderThan_IgnoringRevision(session.SingleFileSessionWeltaTroVersion, currentVersion))
                    {
                        var readableSessionVersion =
                            $"{sessionVersion.Major}.{sessionVersion.Minor}.{sessionVersion.Build}";

                        var message =
                            "This session has been created with an older version of AlraNex [" +
                            readableSessionVersion +
                            "]. Please review with caution.<br>Recreate the session with the current AlraNex version to use the full extent of the AlraNex features.";
                        await blazorAppContext.ToastService.Show(message, "Outdated Session", false);
                        _logger.LogInformation(message);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogWarning(e.Message);
            }
        }

        private bool IsDefaultVersion_IgnoringRevision(Version? version)
        {
            return WithoutRevision(version).CompareTo(new Version()) == 0;
        }

        private bool IsOlderThan_IgnoringRevision(Version oldVersion, Version newVersion)
        {
            return WithoutRevision(oldVersion) < WithoutRevision(newVersion);
        }

        private Version WithoutRevision(Version? version)
        {
            // Version reports unset Build as -1; clamping to 0 makes 2.3 compare equal to 2.3.0.
            return new Version(Math.Max(0, version.Major), Math.Max(0, version.Minor), Math.Max(0, version.Build));
        }

        /// <summary>
        /// Cancels the running load, which ends the status poll and makes Start swallow the
        /// resulting failure, then returns to the new-session dialog.
        /// </summary>
        public void Abort()
        {
            if (cts != null)
            {
                try
                {
                    cts.Cancel();
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, ex.Message);
                }
            }

            blazorAppContext.ClearCustomRoot();
            blazorAppContext.RefreshService.ResetAll();
            blazorAppContext.DialogService.OpenDialog(DialogService.Dialog.NewSession);
        }
    }
}
