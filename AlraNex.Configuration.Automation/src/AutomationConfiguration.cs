/*
 * Builds the license folder list, the licensing diagnostics log path and the license controller
 * settings for the automation product as static values, each computed once from the working
 * directory and shared configuration paths. Logger is read while these values are built, so
 * InitializeLogger must run before Paths or Licensing is first used to affect them.
 */
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using AlraNex.Configuration.Shared;
using MelteBex.Components.Licensing.RLM;

namespace AlraNex.Configuration.Automation
{
	public class AutomationConfiguration
	{
		private static ILogger<AutomationConfiguration> Logger { get; set; }

		public static void InitializeLogger(ILoggerFactory loggerFactory)
		{
			// Only the first factory is kept; later calls leave the existing logger unchanged.
			Logger ??= loggerFactory.CreateLogger<AutomationConfiguration>();
		}

		public static class Paths
		{
			/// <summary>
			/// Entries are the working directory, its Licenses subfolder, then per-user and
			/// machine-wide application data folders.
			/// </summary>
			public static readonly string[] LicenseDirectoryPathsAutomation = new[]
			{
				System.IO.Directory.GetCurrentDirectory(),
				PathManager.Combine(Logger, [System.IO.Directory.GetCurrentDirectory(), "Licenses"]),
				PathManager.Combine(Logger, [SharedConfiguration.Paths.ApplicationData, "MelteBex", "AlraNex.Automation", "Licenses"]),
				PathManager.Combine(Logger, [SharedConfiguration.Paths.CommonApplicationData, "MelteBex", "AlraNex.Automation", "Licenses"]),
			};

			public static readonly string LogFilePathRLMAutomation = PathManager.Combine(Logger, [SharedConfiguration.Paths.LogFileBasePath, "AlraNex_RLM_Diagnostics.log"]);
		}

		public static class Licensing
		{
			/// <summary>
			/// The array always holds four entries, so LicensePath is the working directory unless
			/// that is blank, in which case it is the per-user folder.
			/// </summary>
			public static readonly LicenseControllerSettings LicenseSettingsAutomation = new()
			{
				AllowDemo = false,
				CopyLicensesOnFirstRun = false,
				DemoMaxDays = 30,
				DemoVersion = "4.0",
				LicensePath = AutomationConfiguration.Paths.LicenseDirectoryPathsAutomation.Any() && !string.IsNullOrWhiteSpace(AutomationConfiguration.Paths.LicenseDirectoryPathsAutomation.FirstOrDefault()) ? AutomationConfiguration.Paths.LicenseDirectoryPathsAutomation.FirstOrDefault() : PathManager.Combine(Logger, [SharedConfiguration.Paths.ApplicationData, "MelteBex", "AlraNex.Automation", "Licenses"]),
				LogFilePathRLM = Paths.LogFilePathRLMAutomation,
				ProductName = "alranex3.automation",
				ProductVersion = LicensingConstants.PRODUCT_VERSION,
				RoamMaxDays = null,
			};
		}
	}
}
