/*
 * Starts the WPF application as a host for the Jama add-in. On startup it builds a
 * dependency-injection container, registering NLog logging, licensing settings, Jama services and
 * view models. It then resolves the Addin singleton, which builds its whole constructor graph. The
 * application ends only through explicit Shutdown calls, so it keeps running without a main
 * window. Any startup exception is traced, logged when possible, and ends the process with exit
 * code 1.
 */
using System;
using System.Linq;
using System.Windows;
using MelteBex.Components.Licensing.RLM;
using MelteBex.Components.Licensing.RLM.UI;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Images;
using AlraNex.Connect.Common.Addin.Licensing;
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Jama.Addin.Configuration;
using AlraNex.Connect.Jama.Addin.ErrorHandling;
using AlraNex.Connect.Jama.Addin.GUI.ViewModels;
using AlraNex.Connect.Jama.Addin.Mapping;
using AlraNex.Connect.Jama.Addin.Services;
using AlraNex.Connect.Jama.Addin.Settings;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;

namespace AlraNex.Connect.Jama.Addin
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
    /// <summary>
    /// Set once the container is built; stays null if ConfigureServices throws, which is why the
    /// catch block uses ?.
    /// </summary>
    ServiceProvider _serviceProvider;

    /// <summary>
    /// Builds the service container and creates the plug-in; an exception anywhere in here is
    /// logged and ends the process.
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
      try
      {
        ServiceCollection services = new ServiceCollection();
        // LINQ Contains requires an exact, case-sensitive match of a whole argument.
        ConfigureServices(services, e.Args.Contains("extractOnlyMode"));
        _serviceProvider = services.BuildServiceProvider();

        // Replaces WPF's default OnLastWindowClose, so closing a window does not end the process.
        ShutdownMode = ShutdownMode.OnExplicitShutdown;

        base.OnStartup(e);

        // Resolving Addin constructs it and every singleton it depends on; the container keeps
        // that singleton after this method returns.
        Addin jamaAddin = _serviceProvider.GetService<Addin>();
      }
      catch(Exception ex)
      {
        System.Diagnostics.Trace.TraceError(ex.ToString());
        // Logging is best-effort: the provider or logger may be absent if building the container
        // failed.
        _serviceProvider?.GetService<ILogger<App>>()?.LogError(ex, "Add-in startup failed.");
        // Exit code 1 signals a failed start.
        Shutdown(1);
      }
    }

    private void ConfigureServices(ServiceCollection serviceCollection, bool extractOnlyMode)
    {
      serviceCollection.AddLogging(logbuilder =>
      {
        // Default providers are removed so that output goes only to NLog, configured from
        // NLog.Addin.config.
        logbuilder.ClearProviders();
        logbuilder.AddNLog("NLog.Addin.config");
      });

      // One shared licensing settings instance, with demo use allowed for at most 30 days.
      serviceCollection.AddSingleton(new LicenseControllerSettings()
      {
        AllowDemo = true,
        CopyLicensesOnFirstRun = true,
        LicensePath = string.Empty,
        DemoMaxDays = 30,
        DemoVersion = "3.0",
        LogFilePathRLM = "",
        ProductName = JamaNameAndLinkService.LICENSE_NAME,
        ProductVersion = LicensingConstants.PRODUCT_VERSION,
        RoamMaxDays = default
      });
      serviceCollection.AddSingleton<IAddinLicensing, Licensing.AddinLicensing>();

      serviceCollection.AddSingleton<IFileNameProvider, JamaFileNameProvider>();
      serviceCollection.AddSingleton<INameAndLinkService, JamaNameAndLinkService>();
      serviceCollection.AddSingleton<IPathProviderService, JamaPathProviderService>();
      serviceCollection.AddSingleton<ISettingsService<JamaUserSettings, JamaServerSetting>, JamaSettingsService>();
      // The non-generic interface resolves to the same JamaSettingsService singleton, so both
      // interfaces share one instance and its state.
      serviceCollection.AddSingleton<ISettingsService>(s => s.GetRequiredService<ISettingsService<JamaUserSettings, JamaServerSetting>>());
      // Registered as a ready-made instance that captures the dispatcher of the thread running
      // startup.
      serviceCollection.AddSingleton<IAppHelperService>(new AppHelperService(System.Windows.Threading.Dispatcher.CurrentDispatcher, extractOnlyMode));
      serviceCollection.AddSingleton<IMessageBoxService, MessageBoxService>();
      serviceCollection.AddSingleton<IEaOutputService, EaOutputService>();
      serviceCollection.AddSingleton<IDialogService<JamaUserSettings, JamaServerSetting>, DialogService<JamaUserSettings, JamaServerSetting>>();
      // Same forwarding as the settings service: both dialog interfaces yield one instance.
      serviceCollection.AddSingleton<IDialogService>(s => s.GetRequiredService<IDialogService<JamaUserSettings, JamaServerSetting>>());

      serviceCollection.AddSingleton<IErrorHandler, JamaErrorHandler>();
      serviceCollection.AddSingleton<IJamaServerInfoService, JamaServerInfoService>();

      serviceCollection.AddSingleton<Addin>();
      serviceCollection.AddSingleton<JamaConnector>();
      // One JamaConnector serves as both the connector and the mapping store, so their state is a
      // single object.
      serviceCollection.AddSingleton<IConnector<int>>(s => s.GetRequiredService<JamaConnector>());
      serviceCollection.AddSingleton<IConnectorMappingStore<int, PackageConfigurationJama>>(s => s.GetRequiredService<JamaConnector>());
      serviceCollection.AddSingleton<IMappingConfigurationStore<PackageConfigurationJama>, MappingConfigurationJamaStore>();
      serviceCollection.AddSingleton<IDiagramImagesExtractor, DiagramImagesExtractor<JamaUserSettings, JamaServerSetting>>();

      // Transient: each resolve yields a new view model, unlike the singletons above.
      serviceCollection.AddTransient<IUpdateMappingViewModel<int>, UpdateMappingViewModel<int, JamaUserSettings, JamaServerSetting>>();
      serviceCollection.AddTransient<JamaServerConfigurationViewModel>();

      // Transient helpers are created anew for every resolve and hold no state between uses.
      serviceCollection.AddTransient<ILogFileExporter, LogFileExporter>();
      serviceCollection.AddTransient<IDeletedElementService, DeletedElements>();
      serviceCollection.AddTransient<ISuspectedFlagService, SuspectedFlags>();
    }
  }
}
