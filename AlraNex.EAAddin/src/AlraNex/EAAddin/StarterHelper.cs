/*
 * Opens the add-in's Blazor-hosted window in one of several modes and tracks open windows by
 * connection string. Each Show method builds an AddinStartupConfiguration and hands it to Start.
 * Start checks for the WebView2 runtime and refuses .qea files in some modes, then ShowAddinWindow
 * builds a fresh service provider and form. A static concurrent map holds one form per connection
 * string: an existing form is closed first, the new one is added, and its FormClosed handler
 * removes the entry. After the modal window returns, the current theme is written back to the
 * add-in settings.
 */
using AlraNex.Backend.Implementation.Utils;
using AlraNex.EAAddin.Commons;
using AlraNex.UI.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;

namespace AlraNex.EAAddin;

public class StarterHelper
{
  /// <summary>
  /// Keyed by the exact connection string, using default ordinal string equality, so differently
  /// written strings for the same model get separate windows.
  /// </summary>
  private static readonly ConcurrentDictionary<string, AddinHostingForm> _addins = new();

  public static void Start(AddinStartupConfiguration config)
  {
    if (!AlraNexUtils.IsWebView2RuntimeInstalled(Logging.GetLoggerFactory().CreateLogger<StarterHelper>()))
    {
      Dialog.GetMissingWebView2Dialog().ShowDialog();
      return;
    }
    // Only configuration, packages and specifications refuse .qea files; the other
    // modes still open.
    if (ShowDialogForQeaFiles(config.Mode) && config.IsQeaFile)
    {
      CallHelpers.ShowMessage(context: new DialogContext()
      {
        Message = "Could not continue because AlraNex Components is not supported with .qea files.\n\r\n\rPlease refer to our online help for possible solutions.",
        HasHelpButton = true,
        HasCancelButton = false,
        HelpLink = "https://help.vendor.example/AlraNex/Frequently-Asked-Questions.html#why-cant-i-use-alranex-components-with-the-new-qea-file-format"
      });
      return;
    }
    // The window starts with the theme from the persisted add-in settings. PersistSettings later
    // saves whatever theme the provider holds when the window closes.
    config = config.WithWindowProvider(new AddinWindowProvider()).WithTheme(AddinSettings.Instance.Theme);
    ShowAddinWindow(config);
  }

  private static void ShowAddinWindow(AddinStartupConfiguration startupConfiguration)
  {
    var logger = Logging.GetLoggerFactory().CreateLogger<StarterHelper>();

    if (string.IsNullOrEmpty(startupConfiguration.ConnectionString))
    {
      logger.LogWarning("Can't show window for null or empty connection string.");
      return;
    }

    // Closing a previous window for this connection string lets its FormClosed handler drop the
    // map entry. If the entry is still present, TryAdd below fails and no new window is shown.
    CloseAddinIfExists(startupConfiguration, logger);
    var services = new ServiceCollection();
    services.AddTelerikBlazor();
    services.AddWindowsFormsBlazorWebView();
    // Registered as transient, so appsettings.json is read again on every resolve. If the file is
    // missing or invalid, Build throws; the error goes to standard error and an empty
    // configuration is returned.
    services.AddTransient<IConfiguration>(_ =>
    {
      var configuration = new ConfigurationBuilder();
      configuration.AddJsonFile("appsettings.json");
      try
      {
        return configuration.Build();
      }
      catch (Exception e)
      {
        Console.Error.WriteLine(e);
      }
      return new ConfigurationBuilder().Build();
    });

    var serviceProvider = services.BuildServiceProvider();

    // This is the directory of the current process's main executable, which need not be the
    // add-in's own folder.
    var executableDirectory = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

    var addinForm = new AddinHostingForm(serviceProvider, executableDirectory, startupConfiguration);
    // The empty property pattern also rules out null, so MainWindow is only set when the provider
    // is an AddinWindowProvider.
    if (startupConfiguration.WindowProvider is AddinWindowProvider { } addinWindowProvider)
    {
      addinWindowProvider.MainWindow = addinForm;
    }

    if (!_addins.TryAdd(startupConfiguration.ConnectionString, addinForm))
    {
      logger.LogWarning("Could not add newly created window to dictionary.");
      return;
    }

    // The handler is attached only after a successful TryAdd, so it removes the entry this call
    // inserted.
    addinForm.FormClosed += (_, _) =>
    {
      try
      {
        if (_addins.TryRemove(startupConfiguration.ConnectionString, out _))
        {
          logger.LogDebug("Successfully removed window from dictionary upon closing of window.");
        }
        else
        {
          logger.LogWarning("Could not remove window from dictionary upon closing of window.");
        }
      }
      catch (Exception exception)
      {
        logger.LogWarning(exception, exception.Message);
      }
    };
    // ShowDialog blocks until the window closes, so settings are persisted only afterwards.
    addinForm.ShowDialog();
    PersistSettings(startupConfiguration, logger);
  }

  private static void PersistSettings(AddinStartupConfiguration startupConfiguration, ILogger logger)
  {
    try
    {
      var settings = AddinSettings.Instance;
      if (startupConfiguration.WindowProvider is AddinWindowProvider { } windowProvider)
        settings.Theme = windowProvider.Theme;
      settings.Persist();
    }
    catch (Exception exception)
    {
      // Persist failures are swallowed and logged at debug level, so closing the window never
      // throws from here.
      logger.LogDebug(exception, "Error while persisting settings");
    }
  }

  private static void CloseAddinIfExists(AddinStartupConfiguration startupConfiguration, ILogger logger)
  {
    try
    {
      if (_addins.ContainsKey(startupConfiguration.ConnectionString) &&
          _addins.TryGetValue(startupConfiguration.ConnectionString, out var addinHostingForm))
      {
        addinHostingForm.Close();
      }
    }
    catch (Exception exception)
    {
      logger.LogWarning(exception, exception.Message);
    }
  }

  public static void ShowConfiguration(string connectionString)
  {
    Start(new AddinStartupConfiguration(AddinStartupMode.Configuration, connectionString));
  }

  public static void ShowPackages(string connectionString, ContextType contextType)
  {
    Start(new AddinStartupConfiguration(AddinStartupMode.Packages, connectionString)
    {
      ContextType = contextType
    });
  }

  /// <summary>
  /// The query parameters go unchanged into the configuration. With none given, params yields an
  /// empty array.
  /// </summary>
  public static void ShowSpecificationEditor(string connectionString, params Tuple<string, string>[] queryParameters)
  {
    Start(new AddinStartupConfiguration(AddinStartupMode.Specifications, connectionString, queryParameters));
  }

  public static void ShowViolations(string connectionString)
  {
    Start(new AddinStartupConfiguration(AddinStartupMode.Violations, connectionString));
  }

  public static void ShowDashboard(string connectionString)
  {
    Start(new AddinStartupConfiguration(AddinStartupMode.Index, connectionString));
  }

  public static void ShowRevisions(string connectionString)
  {
    var logger = Logging.GetLoggerFactory().CreateLogger<StarterHelper>();

    // The branch name stays empty when the path is not a git repository or the lookup throws. The
    // Revisions window still opens and receives branchName as an empty string.
    var branchName = string.Empty;
    try
    {
      var gitIntegration = new GitIntegration.GitIntegration(Logging.GetLoggerFactory());

      if (gitIntegration.IsValidGitRepository(connectionString))
      {
        var gitWorkingDirectory = gitIntegration.GetGitWorkingDirectory(connectionString);
        branchName = gitIntegration.GetCurrentBranch(gitWorkingDirectory).DisplayName;
      }
    }
    catch (Exception exception)
    {
      logger.LogWarning(exception, exception.Message);
    }
    Start(new AddinStartupConfiguration(AddinStartupMode.Revisions, connectionString, new Tuple<string, string>("branchName", branchName)));
  }

  private static bool ShowDialogForQeaFiles(AddinStartupMode mode)
  {
    // Only these three modes block .qea files. Violations, Index and Revisions fall to false and
    // open normally.
    return mode switch
    {
      AddinStartupMode.Configuration
      or AddinStartupMode.Packages
      or AddinStartupMode.Specifications => true,
      _ => false
    };
  }

  internal static void BringWindowToForeground(string connectionString)
  {

    // A null or empty key is skipped before the lookup, because ConcurrentDictionary throws on a
    // null key.
    if (!string.IsNullOrEmpty(connectionString) &&
        _addins.TryGetValue(connectionString, out var addinForm))
    {
      addinForm.BringToForeground();
    }
  }

  internal static AddinHostingForm FindHostingForm(string connectionString)
  {
    var logger = Logging.GetLoggerFactory().CreateLogger<StarterHelper>();
    if (!string.IsNullOrEmpty(connectionString) &&
        _addins.TryGetValue(connectionString, out var addinForm))
    {
      return addinForm;
    }
    // Returns null when no window is registered for the connection string, including when the
    // string is null or empty.
    logger.LogWarning("Can't find AddinHostingForm for connectionString.");
    return null;
  }

  internal static int ImportComments(string connectionString, string filePath, string eaHashId = "")
  {
    // eaHashId defaults to an empty string when the caller omits it.
    var message = new ImportReviewComments(connectionString, filePath, eaHashId);
    CallHelpers.Send(message);

    // ImportCount is read right after Send returns, so it reflects whatever the message's handler
    // set by then.
    return message.ImportCount;
  }
}
