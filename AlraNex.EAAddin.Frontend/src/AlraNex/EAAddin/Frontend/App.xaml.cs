/*
 * Serves as the root component: a Router renders matched pages inside MainLayout and a not-found
 * message otherwise, while initialization fills static properties that the rest of the app reads.
 * The startup configuration comes either from the StartupConfigurationArg parameter, which also
 * triggers navigation to its Url plus Query, or from the connectionString value in the current
 * address, written into the default static configuration. The configuration is then marked as a
 * QEA file or not, an AddinContext is built from its connection string, and
 * EnterpriseArchitectUtils.BringWindowToForeground is called; failures there are only logged.
 */
using System;
using AlraNex.EAAddin.Commons;
using AlraNex.EAAddin.Commons.Models;
using AlraNex.EAAddin.Frontend.Pages.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;
using AlraNex.EAAddin.Backend.Utils;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;

namespace AlraNex.EAAddin.Frontend
{
	public class App : ComponentBase
	{
		private AddinStartupConfiguration _startupConfigurationArg;
		private IFileDialogs _fileDialogsArg;
		/// <summary>
		/// Static, so one value is shared by every App instance in the process, and each
		/// initialization that receives a parameter overwrites it.
		/// </summary>
		private static IFileDialogs _fileDialogs;
		private static AddinContext _context;
		private static ILoggerFactory _loggerFactory;

		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Routable components are looked up in the assembly containing Program; an unknown
			// path shows the title "Not found" and a short message inside the same MainLayout.
			__builder.OpenComponent<Router>(0);
			__builder.AddComponentParameter(1, "AppAssembly", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Reflection.Assembly>(typeof(Program).Assembly));
			__builder.AddAttribute(2, "Found", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.RouteData>)((routeData) => (__builder2) => {
				__builder2.OpenComponent<RouteView>(3);
				__builder2.AddComponentParameter(4, "RouteData", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.RouteData>(routeData));
				__builder2.AddComponentParameter(5, "DefaultLayout", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Type>(typeof(Shared.MainLayout)));
				__builder2.CloseComponent();
			}
			));
			__builder.AddAttribute(6, "NotFound", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
				__builder2.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(7);
				__builder2.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
					__builder3.AddContent(9, "Not found");
				}
				));
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(10, "\n        ");
				__builder2.OpenComponent<Microsoft.AspNetCore.Components.LayoutView>(11);
				__builder2.AddComponentParameter(12, "Layout", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Type>(typeof(Shared.MainLayout)));
				__builder2.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
					__builder3.AddMarkupContent(14, "<p>Sorry, there\'s nothing at this address.</p>");
				}
				));
				__builder2.CloseComponent();
			}
			));
			__builder.CloseComponent();
		}

		[Parameter]
		public AddinStartupConfiguration StartupConfigurationArg
		{
			get => _startupConfigurationArg;
			set => _startupConfigurationArg = value;
		}

		public static AddinStartupConfiguration StartupConfiguration
		{
			get => _startupConfiguration;
			set => _startupConfiguration = value;
		}

		[Parameter]
		public IFileDialogs FileDialogsArg
		{
			get => _fileDialogsArg;
			set => _fileDialogsArg = value;
		}

		public static IFileDialogs FileDialogs
		{
			get => _fileDialogs;
			set => _fileDialogs = value;
		}


		public static AddinContext Context
		{
			get => _context;
			set => _context = value;
		}

		protected override void OnInitialized()
		{
			if (StartupConfigurationArg != null)
			{
				StartupConfiguration = StartupConfigurationArg;
				// The two parts are joined with no separator, so Query must carry its own "?": Url
				// "/diff" and Query "?connectionString=x" give "/diff?connectionString=x".
				NavigationManager.NavigateTo($"{StartupConfigurationArg.Url}{StartupConfigurationArg.Query}");
			}
			else
			{
				LoadFromNavigationManager();
			}

			if (FileDialogsArg != null)
			{
				FileDialogs = FileDialogsArg;
			}

			try
			{
				// CheckIsQeaFile sets the flag itself on success; this assignment also stores
				// false when the string is empty or cannot be resolved.
				StartupConfiguration.IsQeaFile = CheckIsQeaFile(StartupConfiguration.ConnectionString);
				// If the constructor throws, Context keeps its previous value; if only the next
				// call throws, Context is already set.
				Context = new AddinContext(StartupConfiguration.ConnectionString);
				EnterpriseArchitectUtils.BringWindowToForeground(StartupConfiguration.ConnectionString);
			}
			catch (Exception exception)
			{
				Logger.LogWarning(exception.Message);
			}
		}

		private bool CheckIsQeaFile(string connectionString)
		{
			if (!string.IsNullOrEmpty(connectionString))
			{
				try
				{
					var conn = EaDbConnectionProvider.ResolveConnectionString(connectionString, false);
					// True only for a file-based connection of type Qea; any other connection or
					// file type gives false.
					StartupConfiguration.IsQeaFile = conn.IsFile && conn.EaFileType == EaFileType.Qea;
					return StartupConfiguration.IsQeaFile;
				}
				catch (Exception exception)
				{
					Logger.LogWarning(exception.Message);
				}
			}
			return false;
		}

		private void LoadFromNavigationManager()
		{
			var uriBuilder = new Uri(NavigationManager.Uri);
			var query = QueryHelpers.ParseQuery(uriBuilder.Query);
			// A repeated key becomes one comma-joined string, e.g.
			// connectionString=a&connectionString=b gives "a,b"; when the key is absent, the
			// earlier connection string stays.
			if (query.TryGetValue("connectionString", out var value))
			{
				StartupConfiguration.ConnectionString = value;
			}
		}

		/// <summary>
		/// Starts as a fresh instance, so StartupConfiguration is not null before any parameter
		/// arrives and LoadFromNavigationManager can write into it.
		/// </summary>
		private static AddinStartupConfiguration _startupConfiguration = new AddinStartupConfiguration();

		public static ILoggerFactory LoggerFactory
		{
			get
			{
				// Built on first read and reused afterwards, from its own service collection apart
				// from the injected Logger, with other providers cleared so output goes only
				// through NLog configured from "NLog.config".
				if (_loggerFactory == null)
				{
					var services = new ServiceCollection();
					services.AddLogging(loggingBuilder =>
					{
						loggingBuilder.ClearProviders();
						loggingBuilder.AddNLog("NLog.config");
					});
					var serviceProvider = services.BuildServiceProvider();
					_loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
				}
				return _loggerFactory;
			}
		}

		[Inject]
		private ILogger<App> Logger { get; set; }
		
		[Inject]
		private NavigationManager NavigationManager { get; set; }
	}
}
