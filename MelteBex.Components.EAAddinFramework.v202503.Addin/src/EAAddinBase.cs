using System;
using System.Threading;

using MelteBex.Components.Messaging.v202503;

using Microsoft.Extensions.Logging;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin
{
	/// <summary>
	/// Base class for all EA addins. Creates a messaging structure with a responder.
	/// All methods where no implementation is necessary are available, derive from this to create a new addin!
	/// </summary>
	/// <remarks>
	/// Create a new console application (.Net Core) in visual studio
	/// Set C# language version to latest
	/// Add the two nuget packages Microsoft.Extensions.Logging.Abstractions, Microsoft.Extensions.Logging
	/// Add the ea_addin.xml file to your project and copy it to output directory always
	/// </remarks>
	public abstract class EAAddinBase : EAEventReceiver
	{
		readonly ILogger _logger;

		/// <summary>
		/// Gets the current service (the addin instance).
		/// </summary>
		/// <value>
		/// The service.
		/// </value>
		public IAddinBase Service { get; private set; }

		readonly ManualResetEvent _stopFlag = new ManualResetEvent(false);
        /// <summary>
        /// Initializes a new instance of the <see cref="EAAddinBase"/> class.
        /// </summary>
        /// <param name="loggerFactory">The logger factory.</param>
        public EAAddinBase(ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
			_logger = LoggerFactory.CreateLogger<EAAddinBase>();
			_logger.LogInformation($"Starting addin framework at address: {MessageResponder.Address}");
			// Subscribed before announcing, so an unhandled error after the host connects is
			// logged as well.
			AppDomain.CurrentDomain.UnhandledException += ExceptionHandler;
			_logger.LogInformation("Announcing backend to host");
			// The host reads standard output for this exact line, the announcement constant, a
			// space and the responder address, to find the backend; the logger must not write this
			// line.
			Console.Out.WriteLine(Constants.AddinBackendResponse + " " + MessageResponder.Address);
			_logger.LogInformation($"Addin framework started at address: {MessageResponder.Address}");
		}

		/// <summary>
		/// Waits for shutdown.
		/// </summary>
		public void WaitForShutdown()
		{
			// Blocks the calling thread until ForceShutdown sets the flag; the flag starts unset
			// and stays set, so a call after shutdown returns at once.
			_stopFlag.WaitOne();
		}

		/// <summary>
		/// Forces shutdown of the dll
		/// </summary>
		public void ForceShutdown()
		{
			_stopFlag.Set();
			_logger.LogInformation("Received shutdown command - exiting ...");
		}

		void ExceptionHandler(object sender, UnhandledExceptionEventArgs args)
		{
			// ExceptionObject may be a non-Exception object; the cast then gives null and only the
			// message is logged.
			_logger.LogError(args.ExceptionObject as Exception, "Unhandled exception occured in");
		}
	}
}
