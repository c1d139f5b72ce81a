using AlraNex.Blazor.Services;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Controllers;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.LogParsing;
#endif
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using Microsoft.AspNetCore.Components.Server.Circuits;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.AutoCreateModel;
#endif
using Newtonsoft.Json.Serialization;

namespace AlraNex.Blazor
{
    /// <summary>
    /// Static startup wiring. InitializeConfiguration writes process-wide static state shared by
    /// every session.
    /// </summary>
    public static class Init
    {
        public static void InitializeConfiguration(StartupConfiguration startupConfig)
        {
            // The null check runs before any static is set, so a null argument leaves the earlier
            // configuration intact.
            if (startupConfig == null)
            {
                throw new ArgumentNullException(nameof(startupConfig));
            }

            Context.SetLicenseController(startupConfig.LicenseController);
            SessionFileManager.SetBaselineAllowedModelSourcesRead(startupConfig.AllowedModelSourcesRead);
            SessionFileManager.SetBaselineAllowedModelSourcesWrite(startupConfig.AllowedModelSourcesWrite);
            UserSessionManager.CurrentEdition = startupConfig.Edition;
            UserSessionManager.HideUpdateInfo = startupConfig.HideUpdateInfo;
            // The singleton is assigned last, after the per-component settings it carries have
            // been applied.
            StartupConfiguration.Instance = startupConfig;
        }

        public static void AddServices(IServiceCollection services, StartupConfiguration startupConfiguration = null)
        {
            services.AddTelerikBlazor();
            services.AddDataProtection();
            services.AddScoped<CircuitHandler, CircuitHandlerService>();

            //Add Assembly to controllers
            var assembly = typeof(DiagramController).Assembly;
            var partFactory = new AssemblyPart(assembly);
            // This resolver is built but never passed to any serializer setup here.
            var resolver = new DefaultContractResolver
            {
                NamingStrategy = new DefaultNamingStrategy()
            };
            services.AddControllers().ConfigureApplicationPartManager(apm =>
            {
                apm.ApplicationParts.Add(partFactory);
            });

            // IConfiguration is only replaced when a startup configuration is given. Being
            // transient, appsettings.json is re-read on every resolve.
            if (startupConfiguration != null)
            {
                services.AddTransient<IConfiguration>((sp) =>
                {
                    IConfigurationBuilder configurationBuilder = new ConfigurationBuilder();
                    configurationBuilder.AddJsonFile("appsettings.json");
                    try
                    {
                        // If the file is missing or invalid, the error is written to stderr and an
                        // empty configuration is returned instead of throwing.
                        return configurationBuilder.Build();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                    }

                    return new ConfigurationBuilder().Build();
                });
            }
        }
    }
}
