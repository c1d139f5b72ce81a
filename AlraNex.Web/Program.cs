using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation;
using AlraNex.Blazor;
using AlraNex.Configuration;
using AlraNex.Configuration.Web;
using NLog.Extensions.Logging;

namespace AlraNex.Web;

/// <summary>
/// The Web edition start, hosted as the EA add-in frontend hosts its pages: Kestrel on the
/// loopback address with the port from the first argument (0 or none: a free port), Blazor
/// Server and the App of AlraNex.Blazor behind the _Host page. The licence is checked per
/// browser tab with the Web licence settings. It logs through NLog (NLog.config) into ./logs.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        var port = 0;
        if (args.Length > 0)
        {
            int.TryParse(args[0], out port);
        }

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
            WebRootPath = Path.Combine(AppContext.BaseDirectory, "wwwroot")
        });
        builder.WebHost.UseKestrel(options => options.Listen(System.Net.IPAddress.Loopback, port));
        builder.WebHost.UseStaticWebAssets();
        // As the Desktop (069) logs: NLog with its NLog.config, which writes ./logs.
        builder.Logging.ClearProviders();
        builder.Logging.AddNLog("NLog.config");

        var startupConfiguration = new StartupConfiguration(Edition.Web, null);
        builder.Services.AddRazorPages();
        builder.Services.AddServerSideBlazor().AddCircuitOptions(options =>
        {
            options.DisconnectedCircuitRetentionPeriod = AlraNexConfiguration.Timeouts.BlazorServer;
            options.JSInteropDefaultCallTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
        });
        Init.AddServices(builder.Services, startupConfiguration);

        var app = builder.Build();
        var loggerFactory = app.Services.GetRequiredService<ILoggerFactory>();
        LogManager.LoggerFactory = loggerFactory;
        AlraNexConfiguration.InitializeLogger(loggerFactory);
        WebConfiguration.InitializeLogger(loggerFactory);
        Init.InitializeConfiguration(startupConfiguration);

        app.UseStaticFiles();
        app.UseRouting();
        app.MapControllers();
        app.MapBlazorHub();
        app.MapFallbackToPage("/_Host");

        app.Start();
        foreach (var url in app.Urls)
        {
            Console.WriteLine($"AlraNex is running on: {url}");
        }
        app.WaitForShutdown();
    }
}
