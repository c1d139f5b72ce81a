/*
 * Registers one shared allowed-model-source resolver, built on first resolution with the
 * additional read and write sources from application settings.
 */
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace AlraNex.ModelSourceConnector;

public static class ServiceCollectionModelSourceExtensions
{
    public static IServiceCollection AddModelSourceConnectorServices(this IServiceCollection services)
    {
        services.AddSingleton<IAllowedModelSourceResolver>(x =>
        {
            var settings = x.GetRequiredService<ISettingsService>();
            var resolver = new AllowedModelSourceResolver();
            // Init runs before the resolver is returned, so every consumer gets it with both
            // source lists already loaded, and settings must hold a ModelSourceConfiguration by
            // then.
            resolver.Init(settings.AppSettings.ModelSourceConfiguration!.AdditionalReadSources,
                settings.AppSettings.ModelSourceConfiguration!.AdditionalWriteSources);
            return resolver;
        });
        return services;
    }
}
