/*
 * Holds the options AlraNex starts with and builds them up as a chain of copies. The public
 * constructor fixes the edition and the default model-source sets. Each With or Add method calls
 * the private copy constructor, which copies every setting, and then changes one value through a
 * private setter in an object initializer. Callers must keep the returned object, because the one
 * they called on is left as it was. Only Session, LicenseController and the static Instance can be
 * changed in place by outside code, LoggerFactory only by code in the same assembly, and this
 * class itself never fills Instance.
 */
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Models;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation
{
   public class StartupConfiguration
   {
      /// <summary>
      /// Backing field of Instance; it stays null until some caller assigns it, and each later
      /// assignment replaces it for every reader.
      /// </summary>
      private static StartupConfiguration instance;

      /// <summary>
      /// The license controller with the currently obtained floating licenses.
      /// </summary>
      public LicenseController LicenseController { get; set; }
      /// <summary>
      /// Static and settable by any caller, so all readers see the last assigned configuration;
      /// since With methods return new objects, a caller that wants later changes visible here must
      /// assign the returned object again.
      /// </summary>
      public static StartupConfiguration Instance
      {
         get => instance;
         set => instance = value;
      }

      private IIntermediateRepository repository;
      /// <summary>
      /// The only reference-type field with a non-null default, so BaseUrl has a usable value even
      /// if WithBaseUrl is never called.
      /// </summary>
      private string baseUrl = "http://localhost";
      private int listenPort;

      /// <summary>
      /// Both ports start at 0 until WithListenPort or WithBoundPort set them; no range check is
      /// made, so negative or out-of-range values are stored as given.
      /// </summary>
      private int boundPort = 0;

      // #45: Model Source for MMS repositories
      private ModelSources _allowedModelSourcesRead;
      private ModelSources _allowedModelSourcesWrite;

      // #4: Pre-loaded (current) session from command-line
      private IAlraNexSession _session;

      private bool _commandLineMode;
      private bool _editConflicts;
      private bool _unattended;
      private bool _waitForConfirmation;

      /// <summary>
      /// The only flag that starts true, so a configuration shows the GUI unless
      /// WithStartGui(false) is called on it.
      /// </summary>
      private bool _startGui = true;
      private bool _hasParams;
      /// <summary>
      /// Readonly and set only in the constructors, so no With method can change the edition; every
      /// copy inherits it from its source.
      /// </summary>
      private readonly Edition _edition;

      // AlraNex 4.0.1 Splash Screen
      private bool _preventAutomaticShutdown;

      // AlraNex 4.4.1: VCS-GUI - show only changes from branch A to VCS's UI
      private bool _showOnlyBranchA;
      // AlraNex 4.4.5: VCS-GUI - allow only one (the current) session
      private bool _singleSessionOnly;

      private bool _hideNewSessionDialog;
      private bool _hideUpdateInfo;
      private bool _hideDiagrams;

      // Packager: Client GUI Login
      private bool _sessionAutostart;
      private IWindowProvider _WindowProvider;
      private bool _sessionProvidedByUser = false;
      
      // Client and LWSO Update Button
      private bool _hideNewVersionAvailableButton;

      // ResolveAndReport - optionally, we may hide the "Apply new License" button
      private bool _hideApplyNewLicense;

      // ResolveAndReport - optionally, close the GUI when the user did the merge
      private bool _closeAfterMerge;

      // Close AlraNex when it was started from the Tortoise plug-in
      private bool _startedFromVCS;

      // Packager: AlraNex install mode
      private bool _startedFromPackager;

      // Setting to determine if AlraNex should ask for confirmation of exit in GUI scenario.
      // CLI scenarios always quit immediately (without confirmation).
      private bool _confirmExit;

      // Logging factory / logger provider
      public ILoggerFactory LoggerFactory { get; internal set; }

      // Benchmark mode;
      private bool benchmark;

      /// <summary>
      /// LicenseController stays null when omitted. Reads default to EaDbms, Mms and EaFile, while
      /// writes leave out Mms, so an Mms source can be read but not written until
      /// WithAllowedModelSourcesWrite or AddAllowedModelSourcesWrite adds it.
      /// </summary>
      public StartupConfiguration(Edition edition, LicenseController licenseController = null)
      {
         _edition = edition;
         this.AllowedModelSourcesRead = ModelSources.EaDbms | ModelSources.Mms | ModelSources.EaFile;
         this.AllowedModelSourcesWrite = ModelSources.EaDbms | ModelSources.EaFile;
         this.LicenseController = licenseController;
      }

      /// <summary>
      /// Copies all fields of other, property by property; any field added to the class must be
      /// copied here too, or every With call would silently reset it to its default. Reference
      /// values such as Repository, Session, WindowProvider and LicenseController are shared with
      /// other, not cloned.
      /// </summary>
      private StartupConfiguration(StartupConfiguration other)
      {
         _edition = other.Edition;
         this.Repository = other.Repository;
         this.BaseUrl = other.BaseUrl;
         this.ListenPort = other.ListenPort;
         this.BoundPort = other.BoundPort;
         this.AllowedModelSourcesRead = other.AllowedModelSourcesRead;
         this.AllowedModelSourcesWrite = other.AllowedModelSourcesWrite;
         this.Session = other.Session;
         this.CommandLineMode = other.CommandLineMode;
         this.EditConflicts = other.EditConflicts;
         this.Unattended = other.Unattended;
         this.WaitForConfirmation = other.WaitForConfirmation;
         this.StartGui = other.StartGui;
         this.HasCommandLineParameters = other.HasCommandLineParameters;
         this.PreventAutomaticShutdown = other.PreventAutomaticShutdown;
         this.ShowOnlyBranchA = other.ShowOnlyBranchA;
         this.SingleSessionOnly = other.SingleSessionOnly;
         this.HideUpdateInfo = other.HideUpdateInfo;
         this.HideDiagrams = other.HideDiagrams;
         this.SessionAutoStart = other.SessionAutoStart;
         this.LicenseController = other.LicenseController;
         this.SessionProvidedByUser = other.SessionProvidedByUser;
         this.WindowProvider = other.WindowProvider;
         this.HideNewSessionDialog = other.HideNewSessionDialog;
         this.HideNewVersionAvailableButton = other.HideNewVersionAvailableButton;
         this.HideApplyNewLicense = other.HideApplyNewLicense;
         this.CloseAfterMerge = other.CloseAfterMerge;
         this.StartedFromVCS = other.StartedFromVCS;
         this.StartedFromPackager = other.StartedFromPackager;
         this.ConfirmExit = other.ConfirmExit;
         this.LoggerFactory = other.LoggerFactory;
         this.Benchmark = other.Benchmark;
      }

      public IIntermediateRepository Repository
      {
         get => repository;
         private set => repository = value;
      }

      public string BaseUrl
      {
         get => baseUrl;
         private set => baseUrl = value;
      }

      public Edition Edition
      {
         get => _edition;
      }

      public int ListenPort
      {
         get => listenPort;
         private set { listenPort = value; }
      }

      public int BoundPort
      {
         get => boundPort;
         private set => boundPort = value;
      }

      public ModelSources AllowedModelSourcesRead
      {
         get { return _allowedModelSourcesRead; }
         private set { _allowedModelSourcesRead = value; }
      }

      public ModelSources AllowedModelSourcesWrite
      {
         get { return _allowedModelSourcesWrite; }
         private set { _allowedModelSourcesWrite = value; }
      }

      /// <summary>
      /// Unlike most settings, Session has a public setter, so assigning it changes this instance
      /// in place; copies made earlier keep their old session, copies made later take the new one.
      /// </summary>
      public IAlraNexSession Session
      {
         get { return _session; }
         set { _session = value; }
      }

      public bool CommandLineMode
      {
         get => _commandLineMode;
         private set => _commandLineMode = value;
      }

      public bool EditConflicts
      {
         get => _editConflicts;
         private set => _editConflicts = value;
      }

      public bool Unattended
      {
         get => _unattended;
         private set => _unattended = value;
      }

      public bool WaitForConfirmation
      {
         get => _waitForConfirmation;
         private set => _waitForConfirmation = value;
      }

      public bool StartGui
      {
         get => _startGui;
         private set => _startGui = value;
      }

      public bool HasCommandLineParameters
      {
         get => _hasParams;
         private set => _hasParams = value;
      }

      public bool PreventAutomaticShutdown
      {
         get => _preventAutomaticShutdown;
         private set => _preventAutomaticShutdown = value;
      }

      public bool ShowOnlyBranchA
      {
         get => _showOnlyBranchA;
         private set => _showOnlyBranchA = value;
      }

      public bool SingleSessionOnly
      {
         get => _singleSessionOnly;
         private set => _singleSessionOnly = value;
      }

      public bool HideNewSessionDialog
      {
         get => _hideNewSessionDialog;
         private set => _hideNewSessionDialog = value;
      }

      public bool HideUpdateInfo
      {
         get => _hideUpdateInfo;
         private set => _hideUpdateInfo = value;
      }

      public bool HideDiagrams
      {
         get => _hideDiagrams;
         private set => _hideDiagrams = value;
      }

      public bool SessionAutoStart
      {
         get => _sessionAutostart;
         private set => _sessionAutostart = value;
      }

      public IWindowProvider WindowProvider
      {
         get => _WindowProvider;
         private set => _WindowProvider = value;
      }

      public bool SessionProvidedByUser
      {
         get => _sessionProvidedByUser;
         private set => _sessionProvidedByUser = value;
      }

      public bool HideNewVersionAvailableButton
      {
         get => _hideNewVersionAvailableButton;
         private set => _hideNewVersionAvailableButton = value;
      }

      public bool HideApplyNewLicense
      {
         get => _hideApplyNewLicense;
         private set => _hideApplyNewLicense = value;
      }

      public bool CloseAfterMerge
      {
         get => _closeAfterMerge;
         private set => _closeAfterMerge = value;
      }

      public bool StartedFromVCS
      {
         get => _startedFromVCS;
         private set => _startedFromVCS = value;
      }

      public bool StartedFromPackager
      {
         get => _startedFromPackager;
         private set => _startedFromPackager = value;
      }

      public bool ConfirmExit
      {
         get => _confirmExit;
         private set => _confirmExit = value;
      }

      public bool Benchmark
      {
         get => benchmark;
         private set => benchmark = value;
      }

      /// <summary>
      /// The copy constructor runs first, then the initializer overrides one value through its
      /// private setter, which is reachable because the initializer is inside the class; the source
      /// instance is not touched.
      /// </summary>
      public StartupConfiguration WithRepository(IIntermediateRepository repository)
      {
         return new StartupConfiguration(this) { Repository = repository };
      }

      public StartupConfiguration WithBaseUrl(string baseUrl)
      {
         // Accepts null or any string without checks; a null here replaces the default address for
         // the returned copy.
         return new StartupConfiguration(this) { BaseUrl = baseUrl };
      }

      public StartupConfiguration WithListenPort(int listenPort)
      {
         return new StartupConfiguration(this) { ListenPort = listenPort };
      }

      public StartupConfiguration WithBoundPort(int boundPort)
      {
         return new StartupConfiguration(this) { BoundPort = boundPort };
      }

      public StartupConfiguration WithAllowedModelSourcesRead(ModelSources modelSources)
      {
         return new StartupConfiguration(this) { AllowedModelSourcesRead = modelSources };
      }

      /// <summary>
      /// Adds flags with bitwise OR instead of replacing them; with the defaults, adding Mms leaves
      /// reads unchanged because Mms is already there, whereas WithAllowedModelSourcesRead(Mms)
      /// would drop EaDbms and EaFile.
      /// </summary>
      public StartupConfiguration AddAllowedModelSourcesRead(ModelSources modelSources)
      {
         return new StartupConfiguration(this) { AllowedModelSourcesRead = AllowedModelSourcesRead | modelSources };
      }

      public StartupConfiguration WithAllowedModelSourcesWrite(ModelSources modelSources)
      {
         return new StartupConfiguration(this) { AllowedModelSourcesWrite = modelSources };
      }

      public StartupConfiguration AddAllowedModelSourcesWrite(ModelSources modelSources)
      {
         // Same OR merge for writes; starting from the defaults, adding Mms gives EaDbms, EaFile
         // and Mms.
         return new StartupConfiguration(this) { AllowedModelSourcesWrite = AllowedModelSourcesWrite | modelSources };
      }

      public StartupConfiguration WithSession(IAlraNexSession session)
      {
         return new StartupConfiguration(this) { Session = session };
      }

      public StartupConfiguration WithCommandLineMode(bool commandLineMode)
      {
         // Each boolean With method sets exactly one flag, so combining command-line options means
         // chaining calls, e.g. WithCommandLineMode(true).WithUnattended(true).
         return new StartupConfiguration(this) { CommandLineMode = commandLineMode };
      }

      public StartupConfiguration WithEditConflicts(bool editConflicts)
      {
         return new StartupConfiguration(this) { EditConflicts = editConflicts };
      }

      public StartupConfiguration WithUnattended(bool unattended)
      {
         return new StartupConfiguration(this) { Unattended = unattended };
      }

      public StartupConfiguration WithWaitForConfirmation(bool waitForConfirmation)
      {
         return new StartupConfiguration(this) { WaitForConfirmation = waitForConfirmation };
      }

      public StartupConfiguration WithStartGui(bool startGui)
      {
         return new StartupConfiguration(this) { StartGui = startGui };
      }

      public StartupConfiguration WithHasCommandLineParameters(bool hasCommandLineParameters)
      {
         return new StartupConfiguration(this) { HasCommandLineParameters = hasCommandLineParameters };
      }

      public StartupConfiguration WithPreventAutomaticShutdown(bool preventAutomaticShutdown)
      {
         return new StartupConfiguration(this) { PreventAutomaticShutdown = preventAutomaticShutdown };
      }

      public StartupConfiguration WithShowOnlyBranchA(bool showOnlyBranchA)
      {
         return new StartupConfiguration(this) { ShowOnlyBranchA = showOnlyBranchA };
      }

      public StartupConfiguration WithSingleSessionOnly(bool singleSessionOnly)
      {
         return new StartupConfiguration(this) { SingleSessionOnly = singleSessionOnly };
      }

      public StartupConfiguration WithHideUpdateInfo(bool hideUpdateInfo)
      {
         return new StartupConfiguration(this) { HideUpdateInfo = hideUpdateInfo };
      }

      public StartupConfiguration WithHideDiagrams(bool hideDiagrams)
      {
         return new StartupConfiguration(this) { HideDiagrams = hideDiagrams };
      }

      public StartupConfiguration WithSessionAutoStart(bool sessionAutoStart)
      {
         return new StartupConfiguration(this) { SessionAutoStart = sessionAutoStart };
      }

      public StartupConfiguration WithSessionProvidedByUser(bool sessionProvidedByUser)
      {
         return new StartupConfiguration(this) { SessionProvidedByUser = sessionProvidedByUser };
      }

      public StartupConfiguration WithWindowProvider(IWindowProvider provider)
      {
         return new StartupConfiguration(this) { WindowProvider = provider };
      }

      public StartupConfiguration WithHideNewSessionDialog(bool hideNewSessionDialog)
      {
         return new StartupConfiguration(this) { HideNewSessionDialog = hideNewSessionDialog };
      }

      public StartupConfiguration WithHideNewVersionAvailable(bool hideNewVersionAvailableButton)
      {
         return new StartupConfiguration(this) { HideNewVersionAvailableButton = hideNewVersionAvailableButton };
      }

      public StartupConfiguration WithHideApplyNewLicense(bool hideApplyNewLicense)
      {
         return new StartupConfiguration(this) { HideApplyNewLicense = hideApplyNewLicense };
      }

      public StartupConfiguration WithCloseAfterMerge(bool closeAfterMerge)
      {
         return new StartupConfiguration(this) { CloseAfterMerge = closeAfterMerge };
      }

      public StartupConfiguration WithStartedFromVCS(bool startedFromVCS)
      {
         return new StartupConfiguration(this) { StartedFromVCS = startedFromVCS };
      }

      public StartupConfiguration WithStartedFromPackager(bool startedFromPackager)
      {
         return new StartupConfiguration(this) { StartedFromPackager = startedFromPackager };
      }

      public StartupConfiguration WithConfirmExit(bool confirmExit)
      {
         return new StartupConfiguration(this) { ConfirmExit = confirmExit };
      }

      /// <summary>
      /// LoggerFactory has an internal setter, but this method lets code outside the assembly set
      /// it on a copy. It is separate from the static LogManager.LoggerFactory, and setting one
      /// does not set the other.
      /// </summary>
      public StartupConfiguration WithLoggerFactory(ILoggerFactory loggerFactory)
      {
         return new StartupConfiguration(this) { LoggerFactory = loggerFactory };
      }

      /// <summary>
      /// Turning benchmark on also forces CloseAfterMerge and SessionAutoStart to true and
      /// ConfirmExit to false. Turning it off leaves those three as they were, since false || x and
      /// true &amp;&amp; x both equal x, so a later WithBenchmark(false) does not restore earlier
      /// values. Each chained call makes another copy, so four objects are created and the last is
      /// returned.
      /// </summary>
      public StartupConfiguration WithBenchmark(bool benchmark)
      {
         // The three flags are read from this, not from the new copy, but both hold the same
         // values at this point, so the outcome does not depend on the order of the chain.
         return new StartupConfiguration(this) { Benchmark = benchmark }
            .WithCloseAfterMerge(benchmark || CloseAfterMerge)
            .WithConfirmExit(!benchmark && ConfirmExit)
            .WithSessionAutoStart(benchmark || SessionAutoStart);
      }
   }
}
