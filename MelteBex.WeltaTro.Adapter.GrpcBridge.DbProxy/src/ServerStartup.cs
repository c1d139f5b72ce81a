/*
 * Starts an in-process Kestrel gRPC host through a lazy singleton and records the port it actually
 * bound. The host listens on loopback with HTTP/2 only, on the configured port. The constructor
 * starts the server, so the first use of Instance blocks until the host is running.
 * GetGrpcBridgeServerInstance depends on that host and returns its singleton connection registry.
 * A shared cancellation source is cancelled when the AppDomain unloads or the object is finalized.
 */
using System;
using System.Linq;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy
{
	public class ServerStartup
	{




		public int BoundPort { get; private set; }

		public static ServerStartup Instance => lazy.Value;
		public GrpcBridgeServer GetGrpcBridgeServerInstance()
		{
			return app.Services.GetRequiredService<GrpcBridgeServer>();
		}

		private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Lazy gives thread-safe single construction, so whichever caller first touches Instance
		/// starts the server.
		/// </summary>
		private static readonly Lazy<ServerStartup> lazy = new Lazy<ServerStartup>(() => new ServerStartup());

		private readonly System.Threading.CancellationTokenSource _cts = new();
		
		public ServerStartup()
		{
			AppDomain.CurrentDomain.DomainUnload += CurrentDomain_DomainUnload;
			StartServerAndGetPort();
		}

		/// <summary>
		/// Errors are only logged at debug level because an exception escaping a finalizer would
		/// terminate the process.
		/// </summary>
		~ServerStartup()
		{
			try
			{
				_cts.Cancel();
				_cts.Dispose();
			}
			catch (Exception ex)
			{
				_log.Debug(ex, "Error during disposal");
			}
		}
		
		
		
		private void CurrentDomain_DomainUnload(object? sender, EventArgs e)
		{
			_cts.Cancel();
		}
		private void StartServerAndGetPort()
		{
			// Re-entry guard. _starting is cleared in finally even when startup throws, while
			// _started is set only after the bound port has been read.
			if (_started || _starting)
				return;
			_starting = true;

			try
			{

				var builder = WebApplication.CreateBuilder();
				builder.Services.AddGrpc();
				builder.Services.AddLogging();

				builder.Services.AddSingleton<GrpcBridgeServer>();
// Any service that resolves a CancellationToken within a request scope receives this shared token.
builder.Services.AddScoped(typeof(System.Threading.CancellationToken), b => _cts.Token);

				var startupMode = WeltaTroSettingsManager.GetSetting("DbProxy/ImplementationType", "InProc");

				var startupPort =  WeltaTroSettingsManager.GetSetting("DbProxy/GrpcPort", "0");
				// The default "0" parses to port 0, which lets the OS pick a free port. A
				// non-numeric setting aborts startup.
				if (!int.TryParse(startupPort, out int portParsed))
				{
					throw new ArgumentException("Invalid port configured in the weltatro settings.");
				}



				builder.WebHost.ConfigureKestrel(kestrelServerOptions => 
				{
					// HTTP/2 is forced because gRPC needs it, and a plain-text endpoint cannot
					// negotiate it.
					kestrelServerOptions.Listen(System.Net.IPAddress.Loopback, portParsed, listenerOptions =>
					{
						listenerOptions.Protocols = Microsoft.AspNetCore.Server.Kestrel.Core.HttpProtocols.Http2;
					});
				});
				builder.WebHost.UseKestrel();

				app = builder.Build();
				app.MapGrpcService<GrpcBridgeServiceImplementation>();
				app.Start();

				var server = app.Services.GetRequiredService<IServer>();
				var addressFeature = server.Features.Get<Microsoft.AspNetCore.Hosting.Server.Features.IServerAddressesFeature>();
				foreach(var address in addressFeature.Addresses)
				{
					_log.Log(NLog.LogLevel.Info,$"Listening on {address}");
				}

				BoundPort = new Uri(addressFeature.Addresses.ElementAt(0)).Port;

								_started = true;

			}
			finally
			{
				_starting = false;
			}

		}
		private bool _started;
		private bool _starting;
		private WebApplication? app;
	}
}
