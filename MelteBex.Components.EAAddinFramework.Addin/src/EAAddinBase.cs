using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.Messaging.Contracts;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using MelteBex.Components.Messaging;

namespace MelteBex.Components.EAAddinFramework.Addin
{
    /// <summary>
    /// Baseclass each Enterprise Architect MelteBex Addin derives from.
    /// </summary>
    public abstract class EAAddinBase : EAEventReceiver
    {
        private readonly ILogger logger;

        /// <summary>
        /// References the service class (<see cref="IAddinBase"/>) the application hosts and exposes to EA.
        /// </summary>
        private IAddinBase service;
        public IAddinBase Service { get { return service; } private set { service = value; } }

        /// <summary>
        /// Signals when the addin may shut down.
        /// </summary>
        private readonly ManualResetEvent shutdownEvent = new ManualResetEvent(false);

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; then null is passed and only the message
            // is logged.
            logger.LogError(e.ExceptionObject as Exception, "AddinBase: Unhandled exception!");
        }

        /// <summary>
        /// Creates a new instance of EAAddinBase
        /// </summary>
        /// <param name="loggerFactory">the logger factory that should be used for logging (in the pipeline)</param>
        public EAAddinBase(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            // The base constructor must run first: the logger comes from the LoggerFactory it sets
            // up.
            logger = LoggerFactory.CreateLogger<EAAddinBase>();

            logger.LogInformation("Registering response channel: " + MessageResponder.Address);
            // The handler is attached to the whole AppDomain and never detached, so this instance
            // stays referenced for the life of the process.
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            logger.LogInformation("Registered API: AddinBase.WaitForShutdown()");

            // Writes the response channel address to standard output so the hosting process can
            // read where to send requests; the middle text comes from EmbeddedStrings and is not
            // spelled out here.
            Console.Out.WriteLine(Constants.AddinBackendResponse + EmbeddedStrings.GetString(25848) + MessageResponder.Address);
            logger.LogInformation("Registering request channel: " + MessageResponder.Address);
        }

        /// <summary>
        /// Call this method at the very end of your program,
        /// in order to prevent the backend shutting down.
        /// </summary>
        public void WaitForShutdown()
        {
            // Blocks the calling thread until ForceShutdown sets the event; the event stays set,
            // so later calls return at once.
            shutdownEvent.WaitOne();
        }

        /// <summary>
        /// Call this method in order to close the addin from the backend anytime.
        /// </summary>
        public void ForceShutdown()
        {
            shutdownEvent.Set();
            logger.LogInformation("API Shutdown requested by user!");
        }
    }
}
