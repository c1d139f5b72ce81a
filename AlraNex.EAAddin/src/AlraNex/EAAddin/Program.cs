/*
 * Program is a standalone entry point that hosts the add-in and blocks until it shuts down. On
 * Windows it sets up Windows Forms visual styles and DPI handling. It builds its own NLog-backed
 * logger factory from NLog.EaAddin.config and passes it to AlraNexEaPlugin. The plugin's shutdown
 * action ends the process.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;


namespace AlraNex.EAAddin
{
    public class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread to be in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Application.EnableVisualStyles();
                Application.SetHighDpiMode(HighDpiMode.SystemAware);
                Application.SetCompatibleTextRenderingDefault(false);
            }

            var services = new ServiceCollection();

            // This factory is separate from the one Logging.GetLoggerFactory builds.
            services.AddLogging(config => { config.ClearProviders(); config.AddNLog("NLog.EaAddin.config"); });
            var serviceProvider = services.BuildServiceProvider();
            var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();

            var addin = new AlraNexEaPlugin(loggerFactory);
            // Exits with code 0 when the plugin calls its shutdown action, which releases the wait
            // below.
            addin.ShutdownAction = () => Environment.Exit(0);
            addin.WaitForShutdown();

        }
    }
}
