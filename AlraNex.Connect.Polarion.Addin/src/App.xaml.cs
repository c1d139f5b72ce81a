/*
 * Builds the dependency-injection container when the WPF application starts and then creates the
 * add-in from it. OnStartup fills a service collection through ConfigureServices, builds the
 * provider, and resolves Addin, whose constructor pulls in the registered services it depends on.
 * Most registrations are singletons, and several interfaces forward to an already registered
 * singleton so that both names share one instance. View models and some helper services are
 * transient, so each resolution gets a new object.
 */
using System;
using System.Windows;
using AlraNex.Connect.Common.Addin.Licensing;
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Polarion.Addin.GUI.ViewModels;
using AlraNex.Connect.Polarion.Addin.Mapping;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Addin.Configuration;
using AlraNex.Connect.Polarion.Addin.Services;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Images;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using MelteBex.Components.Licensing.RLM;
using NLog.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;

namespace AlraNex.Connect.Polarion.Addin
{
    public partial class App
    {
        /// <summary>
        /// Null until OnStartup builds the provider; it keeps the container and its singletons
        /// alive for the application's lifetime.
        /// </summary>
        private ServiceProvider? _serviceProvider;

        /// <summary>
        /// Entry point for the Polarion EA Plugin via dependency injection
        /// </summary>
        /// <remarks>Initialization is done via dependency injection.</remarks>
        protected override void OnStartup(StartupEventArgs e)
        {
            ServiceCollection serviceCollection = new ServiceCollection();
            // The flag is true only when one startup argument equals "extractOnlyMode" exactly; it
            // is passed on to AppHelperService as the block value.
            ConfigureServices(serviceCollection, e.Args.Contains("extractOnlyMode"));
            _serviceProvider = serviceCollection.BuildServiceProvider();

            // The application then keeps running when its last window closes, until Shutdown is
            // called explicitly.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            base.OnStartup(e);

            // Initialize Addin
            _ = _serviceProvider.GetRequiredService<Addin>();
        }

        //*************************************************************
        // Dependency Injection
        //*************************************************************

        private void ConfigureServices(ServiceCollection services, bool block)
        {
            // ClearProviders removes the default logging providers, so log output goes only to
            // NLog, configured from "NLog.Addin.config".
            services.AddLogging(configure => configure
                .ClearProviders()
                .AddNLog("NLog.Addin.config")
                );

            // license settings
            services.AddSingleton<LicenseControllerSettings>(new LicenseControllerSettings
            {
                AllowDemo = true,
                CopyLicensesOnFirstRun = true,
                LicensePath = "",
                DemoMaxDays = 30,
                DemoVersion = "3.0",
                LogFilePathRLM = "",
                ProductName = PolarionNameAndLinkService.LICENSE_NAME,
                ProductVersion = LicensingConstants.PRODUCT_VERSION,
            }
             );

            // Addin
            services.AddSingleton<IAddinLicensing, PolarionAddinLicensing>();
            services.AddSingleton<IFileNameProvider, PolarionFileNameProvider>();
            services.AddSingleton<INameAndLinkService, PolarionNameAndLinkService>();
            
            // Polarion contract
            services.AddSingleton<IPathProviderService, PolarionPathProviderService>();
            services.AddSingleton<ISettingsService<PolarionUserSettings, PolarionServerSetting>, PolarionSettingsService>();
            // The factory returns the generic settings service, so the non-generic interface
            // shares its instance and state instead of creating a second PolarionSettingsService.
            services.AddSingleton<ISettingsService>(s => s.GetRequiredService<ISettingsService<PolarionUserSettings, PolarionServerSetting>>());
            // Created while services are configured, so it captures the dispatcher of the thread
            // running OnStartup.
            services.AddSingleton<IAppHelperService>(new AppHelperService(System.Windows.Threading.Dispatcher.CurrentDispatcher, block));
            services.AddSingleton<IMessageBoxService, MessageBoxService>();
            services.AddSingleton<IEaOutputService, EaOutputService>();
            services.AddSingleton<IDialogService<PolarionUserSettings,PolarionServerSetting>,DialogService<PolarionUserSettings,PolarionServerSetting>>();
            // Forwards to the generic dialog service so both interfaces resolve the same instance.
            services.AddSingleton<IDialogService>(s => s.GetRequiredService<IDialogService<PolarionUserSettings,PolarionServerSetting>>());
            services.AddSingleton<IErrorHandler, ErrorHandling.PolarionErrorHandler>();
            services.AddSingleton<IMappingConfigurationStore<PackageConfigurationPolarion>, MappingConfigurationPolarionStore>();
            services.AddSingleton<IPolarionServerInfoService, PolarionServerInfoService>();
            // Resolved at the end of OnStartup; creating it creates its constructor dependencies,
            // including PolarionConnector.
            services.AddSingleton<Addin>();
            services.AddSingleton<PolarionConnector>();
            // Both connector interfaces resolve the one PolarionConnector registered above rather
            // than separate instances.
            services.AddSingleton<IConnector<string>>(s => s.GetRequiredService<PolarionConnector>());
            services.AddSingleton<IConnectorMappingStore<string, PackageConfigurationPolarion>>(s => s.GetRequiredService<PolarionConnector>());
            services.AddSingleton<IDiagramImagesExtractor, DiagramImagesExtractor<PolarionUserSettings, PolarionServerSetting>>();

            // ViewModels
            services.AddTransient<IUpdateMappingViewModel<string>, UpdateMappingViewModel<string, PolarionUserSettings,PolarionServerSetting>>();
            // Transient, so each resolution gets a fresh view model with no state kept from an
            // earlier dialog.
            services.AddTransient<PolarionServerConfigurationViewModel>();
            
            services.AddTransient<ILogFileExporter,LogFileExporter>();
            services.AddTransient<IDeletedElementService, DeletedElements>();
            services.AddTransient<ISuspectedFlagService, SuspectedFlags>();
        }
    }
}
