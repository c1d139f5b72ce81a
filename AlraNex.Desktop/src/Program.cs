/*
 * Sets up NLog-backed logging, records the environment and command line, turns the command-line
 * options into a StartupConfiguration and passes it to AlraNexComponent, whose exit code becomes
 * the process exit code. Option callbacks write into local strings and into a configuration that
 * each With… call rebuilds. A session is then either loaded from a file or assembled from the
 * individual file options. Main sets the static loggers, the shared Context and outputFile, and
 * the helpers read them, so ConfigureLogging must run before any logging and the Context must
 * exist before parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Component;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;
using Branch = AlraNex.DiffAndMerge.DataContracts.Model.Branch;
using LogManager = AlraNex.Backend.Implementation.LogManager;

namespace AlraNex.Desktop;

public class Program
{
    // ReSharper disable InconsistentNaming
    private static ILogger _testLogger;
    /// <summary>
    /// The lazy wrappers stay null until ConfigureLogging runs, so Logger and SystemLogger throw if
    /// read before that call.
    /// </summary>
    private static Lazy<ILogger> _lazyLogger;
    private static Lazy<ILogger> _lazySystemLogger;
    /// <summary>
    /// Static because an option callback and the benchmark branch both set it, and Main reads it
    /// after shutdown to delete the benchmark output.
    /// </summary>
    private static string outputFile = "";
    /// <summary>
    /// Must be created before CreateStartupConfiguration, which passes it to SessionFileManager and
    /// reads its GlobalRepository for the empty model.
    /// </summary>
    private static AlraNex.Backend.Implementation.Manager.Context _context;
    private static ILogger Logger => _lazyLogger.Value;
    private static ILogger SystemLogger => _lazySystemLogger.Value;

    [STAThread]
    public static int Main(string[] args)
    {
        var sc = new ServiceCollection();
        sc.AddLogging(builder =>
        {
            builder.ClearProviders();
            builder.AddNLog("NLog.config");
        });

        var serviceProvider = sc.BuildServiceProvider();
        var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();

        // Runs right after the factory is built because every later step, starting with
        // LogArguments, goes through the static loggers this assigns.
        ConfigureLogging(loggerFactory);

        // Log system/environment info as early as possible to make sure issues can be reproduced even if the loading fails
        LogUtils.LogSystemInfo();

        LogArguments();

        // The second constructor argument is passed as null here.
        _context = new Backend.Implementation.Manager.Context(loggerFactory, null);

        Environment.SetEnvironmentVariable("SQLite_NoConfigure", "1");

        StartupConfiguration autoStartupConfiguration;
        try
        {
            // Any exception from parsing ends startup with -1. That covers a non-numeric
            // --http-port and a session file that fails to load, which is rethrown.
            autoStartupConfiguration = CreateStartupConfiguration(args, loggerFactory);
        }
        catch (Exception ex)
        {
            _testLogger.LogCritical("Exception occurred during startup.");
            Logger.LogCritical(ex, "Exception occurred while parsing parameters.");
            MessageBox.Show("Exception occurred during startup.\nPlease consult the AlraNex.log file for details.", "AlraNex Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return -1;
        }

        // Runs only after parsing succeeds, so the Context never sees a partial configuration.
        _context.InitializeFromStartupConfiguration(autoStartupConfiguration);

        LoadCustomTaggedValueMaps();

        // Registered only after startup configuration, so failures before this point go through
        // the catch above instead of this dialog.
        AppDomain.CurrentDomain.UnhandledException += (sender, error) =>
        {
            MessageBox.Show(error.ExceptionObject.ToString(), "Error");
        };

        var alraNexComponent = new AlraNexComponent(loggerFactory, _context);
        var returnCode = alraNexComponent.Start(sc, autoStartupConfiguration, null);

        // If on shutdown the exit code is AutoRestart (4), return 0 instead.
        if (returnCode == (int)AlraNex.Backend.Implementation.ExitCode.AutoRestart)
        {
            // A restart request counts as success for the caller, so external tools do not treat
            // it as a failure.
            returnCode = (int)AlraNex.Backend.Implementation.ExitCode.Ok;
        }

        // In benchmark mode outputFile points at a temporary merge result created during parsing,
        // and it is removed here. A failed delete is only logged.
        if (autoStartupConfiguration.Benchmark)
        {
            try
            {
                File.Delete(outputFile);
            }
            catch (Exception ex)
            {
                _lazyLogger.Value.LogWarning(ex, $"Error deleting output file '{outputFile}'.");
            }
        }

        SystemLogger.LogInformation("AlraNex exited with code: {0}", returnCode);
        return returnCode;
    }

    private static void ConfigureLogging(ILoggerFactory loggerFactory)
    {
        _testLogger = loggerFactory.CreateLogger("TestLogger");
        // Logs under the Program category, while the system and test loggers use fixed category
        // names.
        _lazyLogger = new Lazy<ILogger>(loggerFactory.CreateLogger<Program>());
        _lazySystemLogger = new Lazy<ILogger>(loggerFactory.CreateLogger("SystemLogger"));
        LogManager.LoggerFactory = loggerFactory;
        AlraNexConfiguration.InitializeLogger(loggerFactory);
    }

    private static StartupConfiguration CreateStartupConfiguration(string[] args, ILoggerFactory loggerFactory)
    {
        IAlraNexSession session = new AlraNexSession();
        // Each With… call returns the configuration to keep, so every option callback below
        // assigns the result back to the captured variable.
        var configuration = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session).WithWindowProvider(new DesktopWindowProvider()).WithHasCommandLineParameters(args != null && args.Length != 0);

        #region variables

        string configFile = "";
        string baseFile = "";
        string mineFile = "";
        string theirsFile = "";
        string theirsAlias = "";
        string mineAlias = "";
        string viewFile = "";
        string mergeDecisionOverrides = "";
        string package = "";
        string licensePathOverride = "";
        var tortoiseArgsOriginalFile = new TortoiseArgs();
        var tortoiseArgsOtherFile = new TortoiseArgs();

        #endregion

        var os = new AlraNex.Backend.DataContracts.Utils.OptionSet();
        // Each Add registers a name, or names joined by '|', with a help text and a callback. A
        // trailing '=' marks an option that takes a value, and ':' marks one whose value is
        // optional.
        os.Add("s|shell", "start without GUI", value =>
        {
            configuration = configuration.WithCommandLineMode(true);
        }).Add("diff", $"start diff mode, implies starting with GUI", value =>
        {
            session.Mode = StartupMode.StartDiffWithOptionalConfig;
        }).Add("merge:", "merge mode, possible values 'auto' (default), 'visual' or 'cherry-pick'", value =>
        {
            // Both spellings select cherry-pick. "visual" selects the visual merge GUI, and any
            // other value selects automatic merge without GUI.
            if (value == "cherry-pick" || value == "cherrypick")
            {
                session.Mode = StartupMode.MergeCherryPickGui;
            }
            else
            {
                session.Mode = value == "visual" ? StartupMode.MergeVisualGui : StartupMode.MergeAutoNoGui;
            }
        }).Add("d|db=", "database configuration file", value =>
        {
            configFile = value;
        }).Add("e|ec", "edit conflicts mode", value =>
        {
            configuration = configuration.WithEditConflicts(true);
        }).Add("b|base=", "base model file", value =>
        {
            baseFile = value;
        }).Add("m|mine=", "mine (BranchB/Local) model file", value =>
        {
            mineFile = value;
        }).Add("t|theirs=", "theirs (BranchA/Remote) model file", value =>
        {
            theirsFile = value;
        }).Add("o|out=", "output (Merged) model file", value =>
        {
            outputFile = value;
        }).Add("u|unattended", "no user interaction possible/required", value =>
        {
            configuration = configuration.WithUnattended(true);
        }).Add("w|wait", "wait for confirmation after automatic merge without user interactions", value =>
        {
            configuration = configuration.WithWaitForConfirmation(true);
        }).Add("p|http-port=", "set http listening port", value =>
        {
            configuration = configuration.WithListenPort(int.Parse(value));
        }).Add("package=", "only compare that package and its sub-packages", value =>
        {
            package = value;
        }).Add("mergeDecisionOverrides=", "override the merge decision for these elements", value =>
        {
            mergeDecisionOverrides = value;
        }).Add("bpath=", "full path to the original file", value =>
        {
            tortoiseArgsOriginalFile.FilePath = value;
        }).Add("brev=", "revision of the original file, if available", value =>
        {
            tortoiseArgsOriginalFile.FileRevision = value;
        }).Add("ypath=", "full path to the second file", value =>
        {
            tortoiseArgsOtherFile.FilePath = value;
        }).Add("yrev=", "revision of the second file, if available", value =>
        {
            tortoiseArgsOtherFile.FileRevision = value;
        }).Add("v|view=", "model file to view the content of", value =>
        {
            viewFile = value;
        }).Add("singleSessionOnly", "disallows starting new sessions", value =>
        {
            configuration = configuration.WithSingleSessionOnly(true);
        }).Add("closeAfterMerge", "alranex automatically closes after a successful merge", value =>
        {
            configuration = configuration.WithCloseAfterMerge(true);
        }).Add("vcs", "indicates that alranex was started from an external vcs tool (smartgit, tortoisegit or the alranex ea addin)", value =>
        {
            configuration = configuration.WithStartedFromVCS(true);
        }).Add("benchmark=", "auto merges and closes automatically after a successful merge", value =>
        {
            configuration = configuration.WithBenchmark(true);
            configFile = value;
        }).Add("mineAlias=", "alias for mine (UI only)", value =>
        {
            mineAlias = value;
        }).Add("theirsAlias=", "alias for theirs (UI only)", value =>
        {
            theirsAlias = value;
        }).Add("license=", "path to a license file or a folder containing a license file", value =>
        {
            licensePathOverride = value;
        });

        // Unknown parameters only raise a warning dialog and a log entry; startup continues with
        // the options that were recognised.
        var unknownArgs = os.Parse(args);
        if (unknownArgs.Count > 0)
        {
            var unknownMsg = "AlraNex called with unknown parameters. Unknown parameters: " + string.Join(Environment.NewLine, unknownArgs);
            MessageBox.Show(unknownMsg, "AlraNex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Logger.LogError(unknownMsg);
        }

        var licenseSettings = AlraNexConfiguration.Licensing.LicenseSettingsDesktop;
        if (!string.IsNullOrWhiteSpace(licensePathOverride))
        {
            try
            {
                // The license override may name either a file or a folder. A path that does not
                // exist is ignored, and exceptions are logged as warnings, so the configured
                // license path stays in effect.
                if (File.Exists(licensePathOverride) || Directory.Exists(licensePathOverride))
                {
                    licenseSettings.LicensePath = licensePathOverride;
                    Logger.LogInformation("Using license from passed arguments.");
                }
                else
                {
                    Logger.LogInformation("License argument ignored since it points to a non-existing location.");
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex.Message);
            }
        }

        configuration.LicenseController = new LicenseController(licenseSettings, loggerFactory);

        #region sessionhandling

        // A session file takes priority over all individual file options. Mode, base, mine,
        // theirs, output, view, package and override options set in the other branch are not
        // applied here, and the loaded session replaces the one whose Mode the --diff and --merge
        // callbacks set.
        if (!string.IsNullOrEmpty(configFile))
        {
            Logger.LogDebug("Loading session file supplied by user...");
            try
            {
                var sessionFileManager = new SessionFileManager(_context);
                session = sessionFileManager.LoadSessionFromFile(configFile, true);
                configuration = configuration.WithSession(session).WithSessionAutoStart(true).WithSessionProvidedByUser(true);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error while reading config file from user.");
                throw;
            }

            if (configuration.Benchmark)
            {
                // Path.GetTempFileName creates an empty temp file, and the suffix gives a distinct
                // name. Marking the output fixed and pointing Merged at it sends the benchmark
                // merge result to a throwaway file.
                outputFile = Path.GetTempFileName() + ".qeax";
                session.OutputFixed = true;
                session.Merged.ConnectionString = outputFile;
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(viewFile))
            {
                // The view file is passed in as theirs, which is BranchA per the option help,
                // before UpdateFromArguments copies the file arguments into the session.
                theirsFile = viewFile;
                configuration = configuration.WithSessionAutoStart(true);
            }

            if (configuration.SessionProvidedByUser || session.Mode == StartupMode.StartDiffWithOptionalConfig || session.Mode == StartupMode.MergeAutoNoGui || session.Mode == StartupMode.MergeVisualGui ||
                session.Mode == StartupMode.MergeCherryPickGui)
            {
                configuration = configuration.WithSessionAutoStart(true);
            }

            session.UpdateFromArguments(baseFile, mineFile, theirsFile, outputFile, mineAlias, theirsAlias);

            // For viewing, mine is replaced with the repository's empty model, so the diff shows
            // theirs against nothing, and only BranchA is displayed.
            if (!string.IsNullOrEmpty(viewFile))
            {
                session.Mode = StartupMode.StartDiffWithOptionalConfig;
                session.Mine.ConnectionString = ModelSourceConfig.ObjectId.GetConnectionStringWithSchema(_context.GlobalRepository.EmptyModel.ToString());
                session.Mine.Title = "Empty Model";
                configuration = configuration.WithShowOnlyBranchA(true);
            }


            // Overrides and the package filter come from their own parsers below, so malformed
            // entries are dropped rather than failing startup.
            session.MergeDecisionOverrides = GetMergeDecisionOverrides(mergeDecisionOverrides);
            session.Filter = GetFiltersFromString(package);
        }

        // Aliases are made non-null and cut to at most 10 characters. For example, "feature-login"
        // (13 characters) becomes "feature-lo".
        if (session.Mine != null)
        {
            session.Mine.Alias ??= string.Empty;
            if (session.Mine.Alias.Length > 10)
            {
                session.Mine.Alias = session.Mine.Alias[..10];
            }
        }

        if (session.Theirs != null)
        {
            session.Theirs.Alias ??= string.Empty;
            if (session.Theirs.Alias.Length > 10)
            {
                session.Theirs.Alias = session.Theirs.Alias[..10];
            }
        }

        configuration.Session.TortoiseArgsOriginalFile = tortoiseArgsOriginalFile;
        configuration.Session.TortoiseArgsOtherFile = tortoiseArgsOtherFile;
        // Any Tortoise-style path or revision argument implies a start from a version control
        // tool, even without --vcs.
        if (tortoiseArgsOriginalFile.HasAny() || tortoiseArgsOtherFile.HasAny())
        {
            configuration = configuration.WithStartedFromVCS(true);
        }

        if (configuration.Session.Mode == StartupMode.MergeAutoNoGui)
        {
            configuration = configuration.WithStartGui(false);
        }

        // Starts from version control always get a single session. The three merge modes also
        // close after merging, so the calling tool regains control.
        if (configuration.StartedFromVCS)
        {
            configuration = configuration.WithSingleSessionOnly(true);
            if (configuration.Session.Mode is StartupMode.MergeAutoNoGui or StartupMode.MergeVisualGui or StartupMode.MergeCherryPickGui)
            {
                configuration = configuration.WithCloseAfterMerge(true);
            }
        }

        #endregion

        return configuration;
    }

    private static List<Identifier> GetFiltersFromString(string filterString)
    {
        // Splits on commas and drops empty pieces, so "A,,B" gives two identifiers and "" gives an
        // empty list. A null string yields null, not a list.
        return filterString?.Split(',').Where(i => !String.IsNullOrEmpty(i)).Select(i => Identifier.Create(i)).ToList();
    }

    private static List<KeyValuePair<Identifier, Branch>> GetMergeDecisionOverrides(string mergeDecisionOverrides)
    {
        var overrides = new List<KeyValuePair<Identifier, Branch>>();
        if (string.IsNullOrEmpty(mergeDecisionOverrides)) return overrides;
        // Expects entries of the form "<id>:<branch name>" separated by commas. An entry without
        // exactly one colon, or whose name does not parse as a Branch member, is skipped.
        var args = mergeDecisionOverrides.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var arg in args)
        {
            var parts = arg.Split(':');
            if (parts.Length != 2)
            {
                continue;
            }

            var guid = parts[0];
            var branchName = parts[1];
            // A repeated id is skipped, so the first override for an id wins. With "X:a,X:b", only
            // the entry for "a" is kept, provided "a" parses as a Branch.
            if (!Enum.TryParse(branchName, out Branch branch) || !overrides.All(e => e.Key != (Identifier)guid))
            {
                continue;
            }

            overrides.Add(new KeyValuePair<Identifier, Branch>((Identifier)guid, branch));
        }

        return overrides;
    }


    private static void LogArguments()
    {
        // Logs the full raw command line, including the executable path, through the system
        // logger.
        SystemLogger.LogInformation("Arguments: {0}", Environment.CommandLine);
    }

    private static void LoadCustomTaggedValueMaps()
    {
        _lazyLogger.Value.LogInformation(
            "Loading custom tagged value maps from directory '{0}'...",
            AlraNexConfiguration.Paths.TaggedValuesStorageDirectoryPath);

        try
        {
            // Only files matching TaggedValueMap*.txt are loaded, in enumeration order. A failure
            // stops the remaining files but does not stop startup.
            foreach (var taggedValueMapFile in Directory.EnumerateFiles(
                AlraNexConfiguration.Paths.TaggedValuesStorageDirectoryPath,
                "TaggedValueMap*.txt"))
            {
                _lazyLogger.Value.LogInformation("Loading tagged value map from file '{0}'...", taggedValueMapFile);
                TaggedValueMap.LoadFromFile(taggedValueMapFile);
            }
        }
        catch
        {
            // The exception is not passed to the log, and the entry is at information level.
            _lazyLogger.Value.LogInformation("Error while reading custom tagged value maps.");
        }
    }
}
