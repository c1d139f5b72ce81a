/*
 * Runs one desktop diff-and-merge session and returns a process exit code. Start checks the
 * license, then rewrites the StartupConfiguration through a chain of With… calls to choose
 * command-line processing, the GUI, or both in turn. Command-line processing loads, diffs,
 * premerges, validates and writes models through DiffAndMergeManager. The shared Context carries
 * step results and a sticky error flag that the progress handlers set and Start checks after each
 * step. The GUI path builds a service provider, runs a hosting form and reads its exit code back
 * from Context. The finally block hands the collected codes to CloseOnFinish, and a requested
 * restart re-enters Start with the stored services and configuration.
 */
using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.Implementation.Manager.Settings;
using AlraNex.Blazor;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Internal.Diff;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.UI.Components;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace AlraNex.Component
{
    /// <summary>
    /// Holds one Context for its whole lifetime. Start may run more than once on the same instance
    /// through Restart, which reuses the services and configuration kept from the earlier call.
    /// </summary>
    public class AlraNexComponent
    {
        private readonly ILoggerFactory loggerFactory;
        /// <summary>
        /// Logger with a fixed category name; the shown code uses it only for the final "Merge
        /// finished." message.
        /// </summary>
        private readonly ILogger componentLogger;
        /// <summary>
        /// The class logger is created immediately and only wrapped, while the system logger below
        /// is created through a factory delegate on first use.
        /// </summary>
        private readonly Lazy<ILogger> logger;
        private readonly Lazy<ILogger> systemLogger;
        /// <summary>
        /// Set by Start and read later by WasStartedWithArguments and Restart, so it reflects the
        /// configuration passed to the latest Start call.
        /// </summary>
        private StartupConfiguration startupConfiguration;
        /// <summary>
        /// Copied from the write hook's arguments; HandleMergeStatus treats it as a completed merge
        /// when no merge context exists.
        /// </summary>
        private bool cancelWrite;
        /// <summary>
        /// Kept so Restart can pass the same collection back into Start; StartAlraNexHostingForm
        /// adds the Blazor WebView services to it before building a provider.
        /// </summary>
        private ServiceCollection services;
        /// <summary>
        /// Drives the progress window used during the license check and the command-line steps;
        /// Start wires its shutdown request to an immediate process exit.
        /// </summary>
        private readonly ProgressHelper progressHelper;
        private Context _context;

        public AlraNexComponent(ILoggerFactory loggerFactory, Context context)
        {
            Context = context;
            this.loggerFactory = loggerFactory;
            progressHelper = new ProgressHelper(loggerFactory);
            componentLogger = loggerFactory.CreateLogger("TestLogger");
            this.logger = new Lazy<ILogger>(loggerFactory.CreateLogger<AlraNexComponent>());
            this.systemLogger = new Lazy<ILogger>(() => loggerFactory.CreateLogger("SystemLogger"));
        }

        public Context Context { get { return _context; } private set { _context = value; } }

        public void SetOnSelectOutputModel(Action<SelectOutputModelArgs> action)
        {
            Context.SetOnSelectOutputModel(action);
        }

        /// <summary>
        /// Wraps the caller's hook so that the CancelWrite value the hook leaves in the arguments
        /// is copied into this component and into Context after the hook returns. Reading it
        /// earlier would miss the hook's decision.
        /// </summary>
        public void SetOnWriteOutputModel(Action<WriteOutputModelArgs> action)
        {
            Context.SetOnWriteOutputModel((args) =>
            {
                action(args);
                this.cancelWrite = args.CancelWrite;
                Context.SetWriteCancelled(args.CancelWrite);
            });
        }

        /// <summary>
        /// Stored in Context, so other code sharing that Context can request a restart. Start reads
        /// it after the GUI returns, and Restart clears it before re-entering Start.
        /// </summary>
        public bool RestartApplication
        {
            private get
            {
                return Context.GetRestartApplication();
            }

            set
            {
                Context.SetRestartApplication(value);
            }
        }

        private ILogger Log => logger.Value;

        private ILogger SystemLogger => systemLogger.Value;

        /// <summary>
        /// Returns an exit code cast from AlraNexConstants.ExitCode.Desktop. The one exception is
        /// an unattended conflict detection run, which returns a count of differing items.
        /// </summary>
        public int Start(ServiceCollection services, StartupConfiguration configuration, Form parentWindow = null)
        {
            // A null collection is replaced, so the later WebView registration and Restart always
            // have a collection to use.
            this.services = services ?? new ServiceCollection();
            Init.AddServices(this.services, configuration);
            Init.InitializeConfiguration(configuration);
            // Starts at SUCCESS and is downgraded by failing steps. CloseOnFinish later replaces
            // it with exitCodeOverride unless it has become UNKNOWN.
            AlraNexConstants.ExitCode.Desktop frontendExitCode = AlraNexConstants.ExitCode.Desktop.SUCCESS;
            AlraNexConstants.ExitCode.Desktop? exitCodeOverride = null;
            startupConfiguration = configuration;
            if (configuration.Repository != null)
            {
                Context.WeltaTroFactoryHelper.GlobalRepository = configuration.Repository;
            }

            if (configuration.LicenseController == null)
            {
                Log.LogWarning("Startup configuration does not contain a license controller.");
            }
            // Depends on startupConfiguration having been assigned just above, because
            // WasStartedWithArguments reads the field rather than the parameter.
            Context.SetWasStartedWithArguments(WasStartedWithArguments());
            // Visual styles, DPI mode and text rendering are set only on Windows, and before the
            // first progress window is created. WinForms rejects the text rendering default once a
            // window exists.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Application.EnableVisualStyles();
                Application.SetHighDpiMode(HighDpiMode.PerMonitorV2);
                Application.SetCompatibleTextRenderingDefault(false);
            }
            try
            {
                var currentThread = Thread.CurrentThread;
                // A shutdown requested from the progress window ends the process with code 7
                // instead of returning through Start.
                progressHelper.ShutdownRequested += () => Environment.Exit(7);
                if (!configuration.Unattended)
                {
                    progressHelper.Show("AlraNex - License Check", false, 3000, true, false);
                }
                var licResponse = configuration.LicenseController.CheckLicense(null);
                // Without a valid license, command-line work and conflict editing are switched off
                // and the mode is forced to GUI. The only path left is the GUI branch below, which
                // also runs on an invalid license.
                if (!licResponse.IsLicenseValid)
                {
                    SystemLogger.LogInformation("Could not retrieve valid license.");
                    configuration = configuration.WithCommandLineMode(false);
                    configuration = configuration.WithEditConflicts(false);
                    configuration.Session.Mode = StartupMode.GUI;
                    
                    // Unattended runs cannot show the GUI, so they stop here with
                    // LICENSE_VALIDATION_FAILED. The finally block still runs CloseOnFinish before
                    // the method returns.
                    if (configuration.Unattended)
                    {
                        var message = (licResponse.IsDemoAvailable)
                            ? "No valid license found in unattended mode. Please add your license or start a trial. Shutting down."
                            : "No valid license found in unattended mode. Please add your license. Shutting down.";
                        Console.Error.WriteLine(message);
                        Log.LogCritical(message);
                        return (int) AlraNexConstants.ExitCode.Desktop.LICENSE_VALIDATION_FAILED;
                    }
                }

                // Mode selection for licensed runs. Diff, ExpGit and DetectConflicts open the GUI,
                // and so do no mode or a user-provided session. Any other mode runs on the command
                // line without a GUI.
                if (licResponse.IsLicenseValid)
                {
                    if (configuration.Session.Mode == StartupMode.Diff ||
                        configuration.Session.Mode == StartupMode.ExpGit ||
                        configuration.Session.Mode == StartupMode.DetectConflicts)
                    {
                        configuration = configuration.WithCommandLineMode(false);
                        configuration = configuration.WithStartGui(true);
                    }
                    else if (configuration.Session.Mode == StartupMode.None || configuration.SessionProvidedByUser)
                    {
                        configuration = configuration.WithCommandLineMode(false);
                        configuration = configuration.WithStartGui(true);
                    }
                    else
                    {
                        configuration = configuration.WithCommandLineMode(true);
                        configuration = configuration.WithStartGui(false);
                    }
                }

                // Later rules override earlier ones. For example, DetectConflicts with Unattended
                // first gets the GUI at the mode selection, but the unattended rule below turns
                // that into command-line mode without a GUI. That combination then returns the
                // conflict count further down.
                if (configuration.Session.Mode == StartupMode.DetectConflicts)
                {
                    configuration = configuration.WithCommandLineMode(false);
                }
                // Conflict editing loads the session in the block below but skips the command-line
                // diff and merge, unless the unattended rule turns command-line mode back on.
                if (configuration.EditConflicts)
                {
                    configuration = configuration.WithCommandLineMode(false);
                    configuration.Session.EditConflictsMode = true;
                }

                if (configuration.CommandLineMode)
                {
                    configuration = configuration.WithStartGui(false);
                }

                if (configuration.Unattended)
                {
                    configuration = configuration.WithStartGui(false);
                    configuration = configuration.WithCommandLineMode(true);
                }

                progressHelper.Close(false, true);

                // Attended runs without a GUI get a plain progress window, whose title each
                // command-line step updates.
                if (!configuration.StartGui && !configuration.Unattended)
                {
                    progressHelper.Show("AlraNex", true, 0, false, false);
                }

                // Every manager here works on the shared Context, so results of one step are found
                // by the next through Context getters.
                if (configuration.CommandLineMode || configuration.EditConflicts)
                {
                    var sessionFileManager = new SessionFileManager(Context);
                    var diffEngine = DiffRuleManager.GetInstance(Context.LoggerFactory);
                    var mergeEngine = MergeRuleManager.Instance;
                    var diffAndMergeManager = new DiffAndMergeManager(Context);
                    try
                    {
                        if (licResponse.IsLicenseValid)
                        {
                            // Read allowed model source so that we are able to open models
                            SessionFileManager.SetBaselineAllowedModelSourcesRead(configuration.AllowedModelSourcesRead);
                            SessionFileManager.SetBaselineAllowedModelSourcesWrite(configuration.AllowedModelSourcesWrite);
                        }

                        // The AlraNexSession object is needed at two places in this component:
                        // 1a) Used when CommandLineMode or EditConflictsMode is true in the backend
                        // 1b) Used when StartGui is true in the Blazor app (for webserver queries and database connection for frontend model)
                        sessionFileManager.SetActiveSessionContext(configuration.Session);
                        IAlraNexSession session = sessionFileManager.GetActiveSessionContext();
                    }
                    catch (Exception ex)
                    {
                        // Any failure while setting up the session turns off the GUI and sets
                        // UNKNOWN. That skips the load and merge below, and CloseOnFinish does not
                        // override UNKNOWN.
                        Log.LogDebug(ex, "Exception handled while deserializing properties configuration: {0}", ex);

                        configuration = configuration.WithStartGui(false);
                        frontendExitCode = AlraNexConstants.ExitCode.Desktop.UNKNOWN;
                    }

                    if (configuration.CommandLineMode)
                    {
                        if (frontendExitCode == AlraNexConstants.ExitCode.Desktop.SUCCESS)
                        {
                            #region Load models
                            try
                            {
                                progressHelper.SetTitle("Loading Models");
                                // SynchronousProgress calls progressHandler on the reporting
                                // thread at report time. This way the Context error flag is
                                // already set when HasError is checked right after each step,
                                // whereas a plain Progress would post the callback for later.
                                Progress<DiffAndMergeProgress> handler = new SynchronousProgress(progressHandler);
                                diffAndMergeManager.LoadModels(handler, CancellationToken.None);
                                #endregion Load models

                                #region Diff
                                progressHelper.SetTitle("Diffing Models");
                                IDiffContext diffContext = diffAndMergeManager.Diff(handler);
                                foreach (InformationEntry information in diffContext.Information)
                                {
                                    Log.LogDebug(information.ToString());
                                }
                                // A step signals failure through the Context error flag. Throwing
                                // here sends control to the catch below, which records
                                // DIFF_MERGE_FAILED and keeps the GUI off.
                                if (Context.HasError())
                                {
                                    throw new ApplicationException("Diff failed.");
                                }

                                #endregion Diff
                                #region Premerge
                                progressHelper.SetTitle("Calculating Premerge");
                                IPreMergeContext preMergeContext = diffAndMergeManager.PreMerge(diffContext, handler);
                                foreach (InformationEntry information in preMergeContext.Information)
                                {
                                    Log.LogDebug(information.ToString());
                                }
                                if (Context.HasError())
                                {
                                    throw new ApplicationException("PreMerge failed.");
                                }

                                #endregion Premerge
                            }
                            catch (Exception ex)
                            {
                                Log.LogCritical(ex, "Exception handled while performing diff and premerge.");
                                configuration = configuration.WithStartGui(false);
                                frontendExitCode = AlraNexConstants.ExitCode.Desktop.DIFF_MERGE_FAILED;
                            }
                        }
                        // Unattended conflict detection returns the number of non-identical items
                        // summed over all diff entries instead of an exit code. For example,
                        // entries with 3 and 1 differing items return 4.
                        if (configuration.Session.Mode == StartupMode.DetectConflicts && configuration.Unattended)
                        {
                            return Context.GetActivePreMergeContext().DiffEntries.Sum(x => x.Items.Count(y => y.Value.DiffState != DiffState.Identical));
                        }
                        // Merging runs only if loading, diffing and premerging left the code at
                        // SUCCESS.
                        if (frontendExitCode == AlraNexConstants.ExitCode.Desktop.SUCCESS)
                        {
                            ModelData outputModelData = null;
                            sessionFileManager.GetActiveSessionContext().OutputFileProvidedByUser = true;
                            try
                            {
                                #region Merge
                                progressHelper.SetTitle("Checking for Conflicts");
                                bool hasConflicts = false;

                                // Each merge vertex with at least one Error-level conflict is
                                // logged. Any such vertex aborts the command-line merge with
                                // MergeConflictException, which reopens the GUI.
                                foreach (MergeEntry mergeEntry in
                                         Context.GetActivePreMergeContext().MergeGraph.Vertices.Where(
                                             (x) => x.Conflicts.Any((y) => y.Level == Level.Error)))
                                {
                                    hasConflicts = true;
                                    Log.LogDebug("Conflict detected. Guid: '{0}', ModifiedBranches: '{1}', MergeState: '{2}', Conflicts: '{3}'",
                                        mergeEntry.Guid, mergeEntry.ModifiedBranches.ToString(), mergeEntry.MergeInfo, string.Join(",", mergeEntry.Conflicts.Select((x) => $"{x.Description}:{string.Join(",", x.ModifiedPropertiesA)}:{string.Join(",", x.ModifiedPropertiesB)}")));
                                }
                                if (hasConflicts)
                                {
                                    throw new MergeConflictException();
                                }

                                progressHelper.SetTitle("Validating");
                                // Validation reports through a plain Progress, and its result is
                                // then read from the validated merge context in Context.
                                diffAndMergeManager.Validate(Context.GetActivePreMergeContext(), new Progress<DiffAndMergeProgress>(validateProgressHandler));
                                foreach (InformationEntry information in Context.GetValidatedMergeContext().Information)
                                {
                                    Log.LogDebug(information.ToString());
                                }
                                if (Context.HasError())
                                {
                                    throw new ApplicationException("Validate failed.");
                                }

                                progressHelper.SetTitle("Preparing Output Item");
                                ModelDataCollection modelData = Context.GetModelData();
                                // The output is written on top of the target branch root, unless
                                // PrepareOutputItem reports a non-empty root for a changed base
                                // model, which then takes its place.
                                ObjectId mergedRootId = modelData[Branch.Target].RootId;
                                IConfigurationItem outputItem = diffAndMergeManager.PrepareOutputItem(sessionFileManager, null, out ObjectId targetRootId);

                                if (targetRootId != ObjectId.Empty)
                                {
                                    Log.Log(LogLevel.Information, "Detected change in base model - writing on top of new base instead");
                                    mergedRootId = targetRootId;
                                }

                                // The output ModelData is rebuilt against the output item's
                                // connection string and stored back into the collection, so
                                // WriteMergedModel receives the updated instance.
                                outputModelData = WeltaTroFactoryHelper.UpdateUmlFactory(modelData[Branch.Output], mergedRootId, outputItem.ConnectionString,
                                    SessionFileManager.GetAllAllowedModelSources(Branch.Output), MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionMode.Specific);
                                modelData[Branch.Output] = outputModelData;
                                Log.Log(LogLevel.Information, "Creating merged model.");
                                progressHelper.SetTitle("Writing Mergefile");
                                // Resets the bar before writing; writeModelProgressHandler then
                                // moves it as a fraction of handled items.
                                progressHelper.SetProgress(0);
                                diffAndMergeManager.WriteMergedModel(
                                    Context.GetValidatedMergeContext(),
                                    modelData[Branch.Output],
                                    new Progress<DiffAndMergeProgress>(writeModelProgressHandler));
                                foreach (InformationEntry information in Context.GetActiveMergeContext().Information)
                                {
                                    Log.LogDebug(information.ToString());
                                }
                                if (Context.HasError())
                                {
                                    throw new ApplicationException("Merge failed.");
                                }

                                componentLogger.LogInformation("Merge finished.");
                                #endregion Merge
                            }
                            catch (MergeConflictException)
                            {
                                configuration = configuration.WithStartGui(true);
                                frontendExitCode = AlraNexConstants.ExitCode.Desktop.WRITE_FAILED;
                            }
                            catch (CancelledWriteException ex)
                            {
                                Log.LogInformation(ex, "Write cancelled by hook.");
                            }
                            catch (Exception ex)
                            {
                                Log.LogError(ex, "Exception while merging");
                                configuration = configuration.WithStartGui(true);
                                frontendExitCode = AlraNexConstants.ExitCode.Desktop.WRITE_FAILED;
                            }
                            finally
                            {
                                // Close the connection after the blazor component has been loaded to avoid critical backend errors due to invalid sqlite connections, i. e. for enterprisearchitect without hook
                                if (outputModelData != null && !configuration.StartGui)
                                {
                                    try
                                    {
                                        outputModelData.CloseConnection();
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.LogWarning(ex, "Error while closing connection");
                                    }
                                }

                                // The Context keeps its diff and merge state only when the GUI is
                                // about to start with that same Context; otherwise it is reset
                                // here.
                                if (!configuration.StartGui)
                                {
                                    Context.Reset();
                                }
                            }
                        }
                    }
                }

                // Runs after a command-line failure that re-enabled the GUI, on a normal GUI
                // start, or on an invalid license. Unattended runs never show the window.
                if (configuration.StartGui || !licResponse.IsLicenseValid)
                {
                    if (!configuration.Unattended) {
                        progressHelper.Close(false, true);
                        // It is not possible to run AlraNex diff/merge in 32bit mode because listing files in a folder can result
                        // in an exception due to IntPtr being smaller than Int64 (FolderBrowserDialog will be run when opening new sessions)
                        if (!Environment.Is64BitProcess)
                        {
                            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                            {
                                System.Windows.MessageBox.Show("AlraNex can not start on this machine. It needs to be run in 64bit mode, but it is currently run in 32bit mode.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                            }
                            // UNKNOWN here means neither the GUI nor any later override can change
                            // the result.
                            frontendExitCode = AlraNexConstants.ExitCode.Desktop.UNKNOWN;
                        }
                        else if (!AlraNexUtils.IsWebView2RuntimeInstalled(Log))
                        {
                            // Give the user the chance to download the WebView2 runtime for AlraNex.
                            Dialog.GetMissingWebView2Dialog().ShowDialog();
                            frontendExitCode = AlraNexConstants.ExitCode.Desktop.UNKNOWN;
                        }
                        else
                        {
                            // The output counts as fixed when the session already names a merged
                            // model with a non-empty connection string.
                            configuration.Session.OutputFixed = !string.IsNullOrEmpty(configuration.Session.Merged?.ConnectionStringWithoutSchema);

                            // Default result if the GUI reports nothing. Precedence is this
                            // default, then a non-null GUI exit code, then a non-null
                            // HandleMergeStatus result. For example, a completed merge context
                            // yields MERGE_COMPLETED even if the GUI returned nothing.
                            if (configuration.Session.Mode == StartupMode.DetectConflicts)
                            {
                                exitCodeOverride = AlraNexConstants.ExitCode.Desktop.SUCCESS;
                            }
                            else
                            {
                                exitCodeOverride = AlraNexConstants.ExitCode.Desktop.USER_CANCELLED_MERGE;
                            }
                            // These are the conditions when we can start or restart the gui (the hosting form can not be reused with another context after being closed once)
                            SetConfiguration(configuration);
                            int? parentWindowExitCode = StartParentWindow(configuration, parentWindow);
                            if (parentWindowExitCode != null)
                            {
                                exitCodeOverride = (AlraNexConstants.ExitCode.Desktop)parentWindowExitCode;
                            }

                            AlraNexConstants.ExitCode.Desktop? mergeExitCode = HandleMergeStatus();
                            exitCodeOverride = mergeExitCode ?? exitCodeOverride;
                        }
                    }
                }

                // Read after the GUI has returned; Restart runs Start again nested inside this
                // call.
                if (RestartApplication)
                {
                    SystemLogger.LogInformation("Restarting application with previous arguments.");
                    return Restart();
                }
            }
            catch (SynchronizationException exception)
            {
                SystemLogger.LogError(exception, exception.Message);
                throw;
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                frontendExitCode = AlraNexConstants.ExitCode.Desktop.WINFORMS_ABORTED;
            }
            catch (Exception ex)
            {
                SystemLogger.LogError(ex, ex.Message);
                frontendExitCode = AlraNexConstants.ExitCode.Desktop.UNKNOWN;
            }
            finally
            {
                // A license reported invalid at the end overrides any earlier override. It still
                // cannot replace an UNKNOWN code.
                if (!configuration.LicenseController.LicenseResponse.IsLicenseValid)
                {
                    exitCodeOverride = AlraNexConstants.ExitCode.Desktop.LICENSE_VALIDATION_FAILED;
                }
                CloseOnFinish(configuration, ref frontendExitCode, exitCodeOverride);
            } 

            SystemLogger.LogInformation("AlraNex.Component exited with code: {0}", (int) frontendExitCode);
            return (int) frontendExitCode;
        }
        
        /// <summary>
        /// Maps the final Context state to an exit code, or null to keep the caller's current
        /// override. With a merge context, an error entry gives WRITE_FAILED and wins over
        /// completion, which gives MERGE_COMPLETED. Without one, a hook-cancelled write counts as
        /// completed, and a diff with zero elements gives EMPTY_DIFF.
        /// </summary>
        private AlraNexConstants.ExitCode.Desktop? HandleMergeStatus()
        {
            IMergeContext mergeContext = Context.GetActiveMergeContext();
            if (mergeContext != null)
            {
                bool completed = mergeContext.IsCompleted;
                bool hasError = mergeContext.Information.Any((x) => x.State == InformationState.Error);

                if (hasError)
                {
                    return AlraNexConstants.ExitCode.Desktop.WRITE_FAILED;
                }

                if (completed)
                {
                    return AlraNexConstants.ExitCode.Desktop.MERGE_COMPLETED;
                }
            }
            else
            {
                if (cancelWrite)
                {
                    return AlraNexConstants.ExitCode.Desktop.MERGE_COMPLETED;
                }

                IDiffContext diffContext = Context.GetActiveDiffContext();
                if (diffContext != null && diffContext.ElementCount == 0)
                {
                    return AlraNexConstants.ExitCode.Desktop.EMPTY_DIFF;
                }
            }

            return null;
        }
        #region Setup
        /// <summary>
        /// Updates the caller's exit code through ref. An override replaces any code except
        /// UNKNOWN, so WRITE_FAILED with override MERGE_COMPLETED becomes MERGE_COMPLETED, while
        /// UNKNOWN with override SUCCESS stays UNKNOWN. Failures while persisting settings or
        /// releasing the license are logged at debug level only and never change the code.
        /// </summary>
        private void CloseOnFinish(StartupConfiguration configuration, ref AlraNexConstants.ExitCode.Desktop frontendExitCode,
            AlraNexConstants.ExitCode.Desktop? exitCodeOverride = null)
        {
            progressHelper.Close(frontendExitCode != AlraNexConstants.ExitCode.Desktop.WINFORMS_ABORTED, frontendExitCode == AlraNexConstants.ExitCode.Desktop.SUCCESS);
            if (frontendExitCode != AlraNexConstants.ExitCode.Desktop.UNKNOWN)
            {
                frontendExitCode = exitCodeOverride ?? frontendExitCode;
            }
            // Clears both hooks so a later Start or Restart does not call callbacks registered for
            // this run.
            Context.SetOnSelectOutputModel(null);
            Context.SetOnWriteOutputModel(null);
            try
            {
                Context.Settings.Persist();
            }
            catch (Exception ex)
            {
                Log.LogDebug(ex, "Error while persisting settings");
            }
            
            try
            {
                configuration.LicenseController?.Dispose();
            }
            catch (Exception ex)
            {
                Log.LogDebug(ex, "Error while releasing license");
            }
        }

        /// <summary>
        /// Clears the flag first; otherwise the nested Start would find it still set after its own
        /// GUI closes and restart again. No parent window is passed, so the restarted GUI runs its
        /// own message loop.
        /// </summary>
        private int Restart()
        {
            RestartApplication = false;
            return Start(services, startupConfiguration);
        }

        /// <summary>
        /// Reads the configuration stored by the latest Start call.
        /// </summary>
        public bool WasStartedWithArguments()
        {
            return startupConfiguration.HasCommandLineParameters;
        }
        
        /// <summary>
        /// Publishes the configuration through the static StartupConfiguration.Instance before the
        /// hosting form is created.
        /// </summary>
        private int? StartParentWindow(StartupConfiguration context, Form parentWindow = null)
        {
            StartupConfiguration.Instance = context;
            return StartAlraNexHostingForm(context, parentWindow);
        }

        private void SetConfiguration(StartupConfiguration context)
        {
            SessionFileManager fileManager = new SessionFileManager(Context);
            if (context.Session != null)
            {
                // Do not call SetActiveSessionContext for change session dialog (Session will be null)
                fileManager.SetActiveSessionContext(context.Session);
            }
        }
        #endregion
        
        #region Gui
        /// <summary>
        /// Shows the hosting form modally and returns the frontend exit code that Context holds
        /// afterwards, or null if none was set.
        /// </summary>
        private int? StartAlraNexHostingForm(StartupConfiguration context, Form parentWindow = null)
        {
            List<string> startupConfiguration = new();
            if (context.StartGui)
            {
                startupConfiguration.Add("startGui=1");
            }
            if (context.SessionAutoStart)
            {
                startupConfiguration.Add("sessionAutoStart=1");
            }
            if (context.Session.ShowSessionDialog)
            {
                startupConfiguration.Add("showSessionDialog=1");
            }
            if (context.ShowOnlyBranchA)
            {
                startupConfiguration.Add("showOnlyBranchA=1");
            }
            if (context.SingleSessionOnly)
            {
                startupConfiguration.Add("singleSessionOnly=1");
            }
            if (context.HideDiagrams)
            {
                startupConfiguration.Add("hideDiagrams=1");
            }
            // The message loop check runs only on Windows; the thrown SynchronizationException is
            // rethrown by Start.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // This can happen if cross-environment tasks use the same AlraNex instance
                if (Application.MessageLoop)
                {
                    throw new SynchronizationException();
                }
            }

            // Registers the WebView services on the stored collection and builds a new provider
            // for this form on each call.
            services.AddWindowsFormsBlazorWebView();
            ServiceProvider serviceProvider = services.BuildServiceProvider();

            AlraNexHostingForm alraNexHostingForm = new AlraNexHostingForm(loggerFactory, serviceProvider, context, Context);

            // When a window provider is configured, it must be a DesktopWindowProvider, and its
            // main window is pointed at the new form.
            if (context.WindowProvider != null)
            {
                ((DesktopWindowProvider)context.WindowProvider).MainWindow = alraNexHostingForm;
            }
            // A live parent window gets the form as a modal dialog on the parent's UI thread, and
            // errors from the dialog are only logged. Otherwise Application.Run starts a message
            // loop that ends when the form closes.
            if (parentWindow != null && parentWindow.Created && !parentWindow.IsDisposed)
            {
                parentWindow.Invoke(new Action(() =>
                {
                    try
                    {
                        alraNexHostingForm.ShowDialog(parentWindow);
                    }
                    catch (Exception ex)
                    {
                        Log.LogWarning(ex, ex.Message);
                    }
                }));
            }
            else
            {
                Application.Run(alraNexHostingForm);
            }

            if (context.PreventAutomaticShutdown)
            {
                Log.LogDebug("Not shutting down because of configuration preventing automatic shutdown.");
            }
            else if (RestartApplication)
            {
                Log.LogDebug("Not shutting down because of requested restart.");
            }
            return Context.GetFrontendExitCode();
        }
        #endregion

        #region Progress handler
        /// <summary>
        /// Overrides OnReport so the callback runs directly on the reporting thread instead of
        /// being posted through the captured synchronization context.
        /// </summary>
        private sealed class SynchronousProgress : Progress<DiffAndMergeProgress>
        {
            private readonly Action<DiffAndMergeProgress> action;

            public SynchronousProgress(Action<DiffAndMergeProgress> action)
            {
                this.action = action;
            }

            protected override void OnReport(DiffAndMergeProgress value)
            {
                action(value);
            }
        }

        /// <summary>
        /// Sets the Context error flag on any failing report; nothing here clears it again.
        /// </summary>
        private void progressHandler(DiffAndMergeProgress progress)
        {
            if (progress.HasError)
            {
                Context.SetHasError(true);
            }
        }

        /// <summary>
        /// Logs the vertex count of the validated merge context, or 0 while that context or its
        /// graph is missing.
        /// </summary>
        private void validateProgressHandler(DiffAndMergeProgress progress)
        {
            IPreMergeContext validateMergeContext = Context.GetValidatedMergeContext();
            Log.LogInformation("{0} elements. {1}", (validateMergeContext != null && validateMergeContext.MergeGraph != null) ? validateMergeContext.MergeGraph.VertexCount : 0,
                    progress.Information);

            if (progress.HasError)
            {
                Context.SetHasError(true);
            }
        }

        /// <summary>
        /// Moves the progress bar to the handled fraction, so 25 of 100 items gives 0.25. A report
        /// with no items gives 1, which avoids dividing by zero. A failing report jumps to 1, sets
        /// the Context error flag and skips the fraction.
        /// </summary>
        private void writeModelProgressHandler(DiffAndMergeProgress progress)
        {
            IMergeContext activeMergeContext = Context.GetActiveMergeContext();
            Log.Log(LogLevel.Information, "{0} elements. {1}", (activeMergeContext != null && activeMergeContext.MergeGraph != null) ? activeMergeContext.MergeGraph.VertexCount : 0, progress.Information);

            if (progress.HasError)
            {
                progressHelper.SetProgress(1);
                Context.SetHasError(true);
                return;
            }

            progressHelper.SetProgress((progress.ItemCount > 0) ? (float) progress.ItemsHandled / progress.ItemCount : 1);
        }
        #endregion
    }
}
