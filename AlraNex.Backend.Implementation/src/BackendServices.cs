using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.Implementation.UserSessions;
using Microsoft.Extensions.DependencyInjection;

namespace AlraNex.Backend.Implementation;

/// <summary>
/// Standard ways how to initialize the AlraNex backend with the required services for dependency injection.
/// </summary>
public static class BackendServices
{
    /// <summary>
    /// Register the services required for the AlraNex backend in the provided service collection.
    /// </summary>
    /// <param name="services">Container of the services</param>
    /// <param name="sessionHelperSingleton">Specify if the session helper should be scoped or a singleton. Use singleton for non-web applications.</param>
    public static void AddBackendServices(this IServiceCollection services, bool sessionHelperSingleton = true)
    {
        // A singleton shares one SessionHelper across the whole process. Scoped registration gives
        // each dependency-injection scope its own instance, so session state is not shared between
        // scopes.
        if (sessionHelperSingleton)
        {
            services.AddSingleton<ISessionHelper, SessionHelper>();
        }
        else
        {
            services.AddScoped<ISessionHelper, SessionHelper>();
        }
    }
}
