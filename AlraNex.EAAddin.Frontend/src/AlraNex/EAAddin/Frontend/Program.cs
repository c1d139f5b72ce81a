/*
 * Runs a local ASP.NET Core host for a server-side Blazor app with Razor Pages and Telerik
 * components, listening only on the loopback address, and blocks until shutdown. The first
 * argument sets the port, and a "verbose" argument turns on detailed circuit errors. Blazor
 * circuit and hub timeouts all come from one shared setting. Once started, it prints each bound
 * port to the console.
 */
using AlraNex.Backend.Implementation;
using AlraNex.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;

namespace AlraNex.EAAddin.Frontend;

public class Program
{
    public static void Main(string[] args)
    {
        // Set before the builder is created so the host starts in Development whatever the
        // machine's setting.
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", "Development");
        var port = 0;
        if (args.Length > 0)
        {
            // A missing or unparsable first argument leaves the port at 0, which makes Kestrel
            // pick a free port; for example, running with only "verbose" gives port 0.
            int.TryParse(args[0], out port);
        }

        var webRootPath = Path.Combine(Directory.GetCurrentDirectory(), "wwwroot");
        var options = new WebApplicationOptions()
        {
            Args = args,
            ContentRootPath = Directory.GetCurrentDirectory(),
            WebRootPath = webRootPath
        };
        
        var builder = WebApplication.CreateBuilder(options);
        builder.Services.AddLogging(builder => builder.ClearProviders().AddNLog("NLog.dll.nlog"));
        builder.WebHost.UseKestrel(serverOptions =>
            serverOptions.Listen(System.Net.IPAddress.Loopback, port, listenOptions =>
                listenOptions.Protocols = Microsoft.AspNetCore.Server.Kestrel.Core.HttpProtocols.Http1AndHttp2));

        builder.Services.AddRazorPages();
        builder.Services.AddTelerikBlazor();
        // Registered as transient, so appsettings.json is read again on each resolve. A build
        // failure is written to stderr and an empty configuration is returned instead of throwing.
        builder.Services.AddTransient<IConfiguration>(services =>
        { 
            var settings = new ConfigurationBuilder();
            settings.AddJsonFile("appsettings.json");
            try
            {
                return settings.Build();
            }
            catch(Exception ex)
            {
                Console.Error.WriteLine(ex);
            }

            return new ConfigurationBuilder().Build();
        });
        
        // Case-insensitive exact match anywhere in the arguments, so "VERBOSE" counts but
        // "verbose=1" does not.
        var verbose = args.Where(a => string.Compare(a, "verbose", true) == 0).Any();
        builder.Services.AddServerSideBlazor().AddCircuitOptions( options =>
        {
            options.DetailedErrors = verbose;
            options.DisconnectedCircuitRetentionPeriod = AlraNexConfiguration.Timeouts.BlazorServer;
            options.JSInteropDefaultCallTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
        }); 

        var app = builder.Build();
        
        var loggerfactory = app.Services.GetService<ILoggerFactory>();
        // This can only happen after Build, because the logger factory comes from the built
        // service provider.
        LogManager.LoggerFactory = loggerfactory;

        app.UseStaticFiles();
        app.UseRouting();
        app.UseEndpoints(endpoints =>
        {
            endpoints.MapControllers();
            endpoints.MapBlazorHub(options =>
            {
                options.WebSockets.CloseTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
                options.LongPolling.PollTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
                options.TransportSendTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
            });
            // Any route that matches nothing else serves the _Host page.
            endpoints.MapFallbackToPage("/_Host");
        });

        // Starting before reading Urls ensures they show the real bound port, including the one
        // chosen when port is 0.
        app.StartAsync().GetAwaiter().GetResult();
        
        foreach (var url in app.Urls)
        {
            var uri = new Uri(url);
            var serverport =uri.Port;
            Console.WriteLine($"AlraNex is running on: {serverport}");
        }

        // Blocks the main thread until the host stops.
        app.WaitForShutdown();
    }
}
