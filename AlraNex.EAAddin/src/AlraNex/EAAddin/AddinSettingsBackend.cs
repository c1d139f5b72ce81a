/*
 * Supplies the add-in's settings file backend. It fixes the file path, takes default settings from
 * a JSON template of SettingPair entries, and keeps an unparseable file in place. It also adds an
 * asynchronous startup check that creates a missing file or rewrites an unreadable one.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Manager.Settings;
using AlraNex.Configuration;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace AlraNex.EAAddin;

public class AddinSettingsBackend : SettingsFileBackend
{

  public AddinSettingsBackend(ILoggerFactory loggerFactory)
      : base(loggerFactory, AlraNexConfiguration.Paths.AddinDefaultSettingsFilePath)
  {
  }

  protected override bool ShouldDeleteSettingsFileOnParseException()
  {
    // we don't want to remove the file in the addin scenario
    return false;
  }

  /// <summary>
  /// Reads the template path on each call. It returns null when the file is absent, deserializes to
  /// null (for example, text that is just the JSON literal null), or fails to read or parse.
  /// </summary>
  protected override List<SettingPair> GetDefaultSettings()
  {
    try
    {
      var json_settings_template_path = AlraNexConfiguration.Paths.AddinSettingsTemplate;
      if (File.Exists(json_settings_template_path))
      {
        var read_to_string = File.ReadAllText(json_settings_template_path);
        var deserialised_setting_list = JsonConvert.DeserializeObject<List<SettingPair>>(read_to_string);
        if (deserialised_setting_list is not null)
          return deserialised_setting_list;
      }
    }
    catch (Exception _exception)
    {
      // A read or parse failure is logged as a warning and falls through to the null result
      // instead of propagating.
      logger.LogWarning(_exception, "Cannot load settings, use default one.");
    }
    return null;
  }

  protected override void PostProcess(List<SettingPair> settings)
  {
    // not needed here
  }

  /// Ensures that the settings file exists by running a background task.
  /// This will check if the file exists and create it if necessary.
  public async Task EnsureSettingsFileExistsAsync()
  {
    // The check runs on a thread-pool thread. Every exception is caught and only its message is
    // logged, so the returned task completes without faulting.
    await Task.Run(() =>
    {
      try
      {
        if (!File.Exists(FilePath))
        {
          Persist();
          logger.LogInformation("Created settings file because it did not exist on EA startup.");
        }
        else if (!IsReadable())
        {
          // The backup happens before LoadSettings and Persist run, so the unreadable file is
          // handled before the file is written again.
          BackupSettingsFile(true);
          LoadSettings();

          Persist();
        }
      }
      catch (Exception exception)
      {
        logger.LogWarning(exception.Message);
      }
    });
  }
}
