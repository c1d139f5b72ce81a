/*
 * Loads, validates and migrates Polarion user settings on top of the shared SettingsService.
 * Migration detection parses the stored JSON strictly. If that fails, the text is reread in the
 * MigrateV15 layout, and its credentials and item URL template are folded into the loaded
 * settings, which are then saved and reloaded. The upgrade step imports per-server options from a
 * serverDetail.json beside the settings file, deletes that file, moves username authentication to
 * access tokens, and saves once if a server changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector.Settings.Credentials;
using AlraNex.Connect.Common.Authentication;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PolarionServerSetting = AlraNex.Connect.Polarion.Addin.Settings.PolarionServerSetting;

namespace AlraNex.Connect.Polarion.Addin.Settings;

public class PolarionSettingsService(
	IPathProviderService pathProviderService,
	INameAndLinkService nameAndLinkService,
	IEaOutputService eaOutput)
	: SettingsService<PolarionUserSettings, PolarionServerSetting>(pathProviderService, nameAndLinkService, eaOutput)
{
	protected override async Task<bool> MigrateSettingsJsonIsNecessaryAsync(string settingsAsJson)
	{
		var migrationNeeded = false;
		MigrateV15.UserSettingsV15? settingsV15 = null;
		try
		{
			// MissingMemberHandling.Error makes any JSON property unknown to PolarionUserSettings
			// throw. That failure is what marks the file as needing migration.
			var serializerSettings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error };
			JsonConvert.DeserializeObject<PolarionUserSettings>(settingsAsJson, serializerSettings);
		}
		catch (JsonSerializationException)
		{
			migrationNeeded = true;
			try
			{
				// If this second parse also fails, the empty catch leaves settingsV15 null.
				// Migration still runs and saves, but there is nothing to copy.
				settingsV15 = JsonConvert.DeserializeObject<MigrateV15.UserSettingsV15>(settingsAsJson);
			}
			catch
			{
			}
		}

		if (migrationNeeded)
		{
			_logger.Info($"{nameof(LoadUserSettingsAsync)}() - migration is needed.");

			MigratePolarionConnectV15UserSettingsToV4(_userSettings, settingsV15);

			await SaveToFileAsync(_userSettings);

			settingsAsJson = await LoadSettingsFromFileAsync();
			return true;
		}

		return false;
	}

	private void MigratePolarionConnectV15UserSettingsToV4(PolarionUserSettings currentSettings, MigrateV15.UserSettingsV15? polarionSpecialSettings)
	{
		foreach (var server in currentSettings.ServerList)
		{
			// Servers are matched by Id. A current server with no counterpart is left untouched,
			// and so is every server when the old settings are null.
			var serverFromV15 = polarionSpecialSettings?.ServerList.FirstOrDefault(x => x.Id == server.Id);
			if (serverFromV15 != null)
			{
				switch (serverFromV15.CredentialType)
				{
					// Username credentials are not carried over. The server is switched to access
					// tokens and its username credentials are reset.
					case MigrateV15.PolarionCredentialType.Username:
						server.AuthenticationType = AuthenticationType.AccessToken;
						server.UsernameCredentials.Reset();
						break;
					case MigrateV15.PolarionCredentialType.AccessToken:
						server.AuthenticationType = AuthenticationType.AccessToken;
						// Token credentials are fetched with FromCredentialManager using the old
						// server URL, or an empty string when that URL is null.
						server.AccessTokenCredentials = CommonExtensionMethods.FromCredentialManager(serverFromV15.ServerUrl ?? "");
						break;
				}

				// This runs for every matched server, whatever its old credential type.
				server.SetCredentialManagerId();
			}
		}

		// The old template replaces the current one only when it is non-empty, so otherwise the
		// current template stays.
		if (polarionSpecialSettings != null && !string.IsNullOrEmpty(polarionSpecialSettings.PolarionItemUrlTemplate))
		{
			currentSettings.ALMItemUrlTemplate = polarionSpecialSettings.PolarionItemUrlTemplate;
		}
	}

	protected override bool SettingsAreValid(PolarionUserSettings settings)
	{
		// Filling an empty template here means the base validation always sees a template.
		if (string.IsNullOrEmpty(settings.ALMItemUrlTemplate))
		{
			settings.ALMItemUrlTemplate = PolarionUserSettings.ALM_URL_TEMPLATE;
		}

		return base.SettingsAreValid(settings);
	}

	protected override async Task UpgradeSettingsAsync(PolarionUserSettings userSettings)
	{
		var modified = false;
		try
		{
			// serverDetail.json is looked for in the same directory as the user settings file.
			var directory = Path.GetDirectoryName(_pathProviderService.UserSettingsFile);
			var serverDetailFile = Path.Combine(directory, "serverDetail.json");
			if (File.Exists(serverDetailFile))
			{
				_logger.Info("UpgradeSettingsAsync() - found 'serverDetail.json', migrate...");
				var overridesByIndex = await LoadServerDetailConfigurationAsync(serverDetailFile);

				foreach (var server in userSettings.ServerList)
				{
					// Entries match servers by Id. ServerUrl in the file plays no part in
					// matching.
					var oldData = overridesByIndex.FirstOrDefault(x => x.Id == server.Id);

					if (oldData != null)
					{
						modified = true;
						server.EnableBranching = oldData.EnableBranching;
						server.EnableWorkflow = oldData.EnableWorkflow;
						server.ActionEndId = oldData.ActionEndId;
						server.ActionStartId = oldData.ActionStartId;
					}

					// These are set once per server in the loop, so they change only when the list
					// has at least one server.
					userSettings.PageSize = 100;
					userSettings.PageSizeOnWriting = 256;
				}

				// Load errors are absorbed by LoadServerDetailConfigurationAsync, which returns an
				// empty array. An unreadable file is therefore still deleted with nothing copied.
				// An exception in the loop skips this line and is only logged below.
				File.Delete(serverDetailFile);
				_logger.Info("UpgradeSettingsAsync() - 'serverDetail.json' migrated.");
			}
		}
		catch (Exception ex)
		{
			_logger.Error(ex, "UpgradeSettingsAsync() - error migrating serverDetail.json");
		}

		// we have saved credential with username/password before - now this is not possible anymore, so check if we need to downgrade an auth type
		foreach (var serverSetting in userSettings.ServerList)
		{
			switch (serverSetting.AuthenticationType)
			{
				case AuthenticationType.Username:
					_logger.Info($"UpgradeSettingsAsync() - {serverSetting.ServerUrl} - set to AuthenticationType.AccessToken.");
					serverSetting.AuthenticationType = AuthenticationType.AccessToken;
					// The token is blanked and the stored entry under CredentialManagerId is
					// removed. Setting modified makes sure the change is saved.
					serverSetting.AccessTokenCredentials = new UserCredentials();
					CommonExtensionMethods.RemoveCredentialManager(serverSetting.CredentialManagerId);
					modified = true;
					break;
				case AuthenticationType.AccessToken:
				default:
					break; // no action needed
			}
		}

		// A single save covers both the serverDetail import and the authentication change.
		if (modified)
		{
			_logger.Info("UpgradeSettingsAsync() - save migrated user settings.");
			await SaveToFileAsync(userSettings);
		}
	}

	/// <summary>
	/// Shape of one entry in serverDetail.json. Its defaults match PolarionServerSetting, so absent
	/// fields copy the same values.
	/// </summary>
	internal class ServerConfigurationOverride
	{
		public bool EnableBranching { get; set; }

		public string Id { get; set; } = string.Empty;

		public bool EnableWorkflow { get; set; } = true;

		public string ServerUrl { get; set; } = string.Empty;

		public string ActionStartId { get; set; } = string.Empty;

		public string ActionEndId { get; set; } = string.Empty;
	}

	/// <summary>
	/// Returns an empty array when the file is missing or anything throws. The finally block logs
	/// exit on every path.
	/// </summary>
	private async Task<ServerConfigurationOverride[]> LoadServerDetailConfigurationAsync(string path)
	{
		_logger.Info($"{nameof(LoadServerDetailConfigurationAsync)}({path}) - entering...");
		try
		{
			if (!File.Exists(path))
				return Array.Empty<ServerConfigurationOverride>();

			var text = await File.ReadAllTextAsync(path);

			return JsonConvert.DeserializeObject<ServerConfigurationOverride[]>(text);
		}
		catch (Exception ex)
		{
			_logger.Error(ex, $"LoadConfigurationAsync({path}) - error loading detail settings file.");
			return Array.Empty<ServerConfigurationOverride>();
		}
		finally
		{
			_logger.Info($"LoadConfigurationAsync({path}) - exit.");
		}
	}
}
