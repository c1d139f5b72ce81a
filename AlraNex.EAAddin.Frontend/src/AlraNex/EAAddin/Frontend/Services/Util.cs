/*
 * Static helpers for the frontend: Explorer and shell launching, task-error reporting, English
 * plurals, NLog setup, picking an icon file for a model connection string, and the page sizes
 * offered by grids. HandleTaskError ties several of these together: it reloads the logging
 * configuration before logging and then raises an error notification.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using AlraNex.EAAddin.Frontend.Shared;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NLog;
using NLog.Config;
using ConnectionInfo = MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionInfo;

namespace AlraNex.EAAddin.Frontend.Services
{
	public class Util
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The first entry doubles as the default page size returned by GetDefaultPageSize.
		/// </summary>
		public static readonly List<int?> PageSizes = new List<int?> { 15, 25, 50 };

		private const int defaultPageSize = 15;

		private static readonly HashSet<string> qeaSqliteEA13Extensions = new(StringComparer.InvariantCultureIgnoreCase)
			{ ".eap", ".eapx", ".qea", ".qeax" };

		private static readonly HashSet<string> mpmsSqliteExtensions = new(StringComparer.InvariantCultureIgnoreCase)
			{ ".mpms", ".ltses", ".ltsfs" };

		public static string GenerateUniqueId()
		{
			Random random = new Random();
			// Random.Next is never negative. Its hex text, minus the first two characters, is
			// joined with the current local time as text, so ids differ by both randomness and
			// time.
			return Convert.ToString(random.Next(), 16).Substring(2) + DateTime.Now;
		}

		public static void ShowItemInFolder(string path)
		{
			if (!File.Exists(path))
			{
				return;
			}
			// /select opens an Explorer window with the file highlighted. The path is quoted so
			// that spaces survive.
			Process.Start("explorer.exe", "/select, \"" + path + "\"");
		}

		public static void HandleTaskError(AggregateException ex, MainLayout mainLayout, IJSRuntime jsRuntime)
		{
			// The browser console call is not awaited, so logging and the notification proceed
			// without waiting for it.
			jsRuntime.InvokeAsync<string>("console.error", ex);
			InitializeLogging();
			logger.Warn(ex, ex.Message);
			Notification.ShowError(mainLayout.Notification,
				!string.IsNullOrEmpty(ex.Message) ? ex.Message : "An error occurred", autoHide: true);
		}

		public static string Pluralize(string word, int amount)
		{
			// A negative amount becomes a large uint, so -1 still yields the plural form.
			return Pluralize(word, (uint) amount);
		}

		public static string Pluralize(string word, uint amount)
		{
			if (amount is 1)
			{
				return word;
			}

			// Example: ("entry", 2) gives "entries", ("item", 0) gives "items", and any word with
			// an amount of 1 stays unchanged.
			if (word.EndsWith("y"))
			{
				return $"{word[..^1]}ies";
			}

			return $"{word}s";
		}

		public static void InitializeLogging()
		{
			try
			{
				string runtimePath = AppContext.BaseDirectory;
				if (runtimePath != null)
				{
					string nLogPath = Path.Combine(runtimePath, "NLog.config");

					// NLog.config in the application folder is preferred, with NLog.dll.nlog as
					// the fallback. When neither exists, the current configuration is left alone.
					if (!File.Exists(nLogPath))
					{
						nLogPath = Path.Combine(runtimePath, "NLog.dll.nlog");
					}

					if (File.Exists(nLogPath))
					{
						LogManager.Configuration = new XmlLoggingConfiguration(nLogPath);
						// Reconfiguring existing loggers applies the new rules to loggers already
						// created, such as the static ones in these classes.
						LogManager.ReconfigExistingLoggers();
					}
				}
			}
			catch (Exception e)
			{
				logger.Warn(e);
			}
		}

		public static void OpenURL(string url)
		{
			try
			{
				// UseShellExecute lets the operating system open the string with its default
				// handler, which for a web address is the browser. Failures are logged, not
				// thrown.
				ProcessStartInfo processInfo = new ProcessStartInfo
				{
					FileName = url,
					UseShellExecute = true,
				};
				Process.Start(processInfo);
			}
			catch (Exception ex)
			{
				logger.Warn(ex);
			}
		}

		public static string GetIcon(string connectionString)
		{
			if (!string.IsNullOrWhiteSpace(connectionString))
			{
				try
				{
					ConnectionInfo connInfo =
						EaDbConnectionProvider.ResolveConnectionString(connectionString, false);

					if (connInfo.IsDatabase)
					{
						return "database.png";
					}

					if (connInfo.IsFile)
					{
						// The extension is whatever remains of the file name after its
						// name-without-extension. For example, "Model.QEAX" gives ".QEAX", which
						// matches case-insensitively and returns eap.png.
						string? ext = Path.GetFileName(connInfo.FilePath).Substring(
							Path.GetFileNameWithoutExtension(connInfo.FilePath).Length);

						if (qeaSqliteEA13Extensions.Contains(ext))
						{
							return "eap.png";
						}

						if (mpmsSqliteExtensions.Contains(ext))
						{
							return "mpms.ico";
						}
					}
				}
				catch (Exception e)
				{
					logger.Warn(e);
				}
			}
			
			// Blank strings, connections that are neither database nor file, unknown extensions
			// and resolution errors all fall back to the generic file icon.
			return "file.png";
		}

		public static int GetDefaultPageSize()
		{
			// The constant is used only when the list is empty or its first entry is null.
			return PageSizes.FirstOrDefault() ?? defaultPageSize;
		}
	}
}
