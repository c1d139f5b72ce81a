/*
 * Keeps an in-memory list of key/value settings that is loaded from a JSON file once in the
 * constructor and written back only when Persist is called. Subclasses choose the defaults, decide
 * whether an unparsable file is deleted, and adjust the loaded list in PostProcess, which runs on
 * every successfully built list, defaults included. Set, Remove and GetAll lock on the list
 * itself, and Get reads through the copy that GetAll returns. A failed load sets loadFailed, which
 * blocks every later save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace AlraNex.Backend.Implementation.Manager.Settings;

public abstract class SettingsFileBackend : ISettingsBackend
{
    public SettingsFileBackend(ILoggerFactory loggerFactory, string settingsFilePath)
    {
        logger = loggerFactory.CreateLogger<SettingsFileBackend>();
        filePath = settingsFilePath;
        // LoadSettings calls the abstract members from the base constructor, so subclass overrides
        // run before the subclass constructor body and must not rely on fields it sets.
        settings = LoadSettings();
    } 
    
    public string FilePath => filePath;

    public void Set(string key, object value)
    {
        lock (settings)
        {
            // Removing every pair with the key before adding keeps keys unique and moves an
            // updated key to the end of the list; the change stays in memory until Persist.
            settings.RemoveAll(x => x.Key == key);
            settings.Add(new SettingPair{Key = key, Value = value});
        }
    }

    public void Persist()
    {
        lock (settings)
        {
            SaveSettings(settings);
        }
    }

    protected abstract bool ShouldDeleteSettingsFileOnParseException();

    protected abstract List<SettingPair> GetDefaultSettings();
    
    protected abstract void PostProcess(List<SettingPair> settings);

    public bool IsReadable()
    {
        try
        {
            var jsonString = File.ReadAllText(filePath);
            // A file holding the JSON literal null deserializes to null and counts as unreadable,
            // the same as a read or parse exception.
            var settings = JsonConvert.DeserializeObject<List<SettingPair>>(jsonString);
            return settings != null;
        }
        catch (Exception e)
        {
            logger.LogWarning(e.Message);
        }

        return false;
    }

    private void SaveSettings(List<SettingPair> settingsList)
    {
        // An existing file that cannot be parsed, or that could not be read at load, is left
        // untouched, so a corrupt, foreign or locked user file is never overwritten.
        if (loadFailed || File.Exists(filePath) && !IsReadable())
        {
            logger.LogWarning("Ignored to write settings to file as the settings file exists but is not readable.");
            return;
        }
        
        var fileInfo = new FileInfo(filePath);
        try
        {
            if (!fileInfo.Directory.Exists)
            {
                Directory.CreateDirectory(fileInfo.DirectoryName!);
            }

            // Output is indented, and null properties, such as a pair whose Value is null, are
            // left out of the file.
            var serializedSettingsString = JsonConvert.SerializeObject(settingsList, new JsonSerializerSettings()
                {Formatting = Formatting.Indented, NullValueHandling = NullValueHandling.Ignore});

            File.WriteAllText(filePath, serializedSettingsString);
        }
        catch (Exception e)
        {
            // Errors from creating the directory, serializing or writing are logged and swallowed,
            // so Persist never reports a failure to its caller.
            logger.LogWarning(e, "Could not persist settings.");
        }
    }
    
    public List<SettingPair> GetAll()
    {
        lock (settings)
        {
            // Returns a copy so callers can enumerate it without holding the lock; the pair
            // objects themselves are shared.
            return settings.ToList();
        }
    }

    protected List<SettingPair> LoadSettings()
    {
        // Whenever defaults apply, this exact list becomes the live list, so later Set and Remove
        // calls change the instance returned by GetDefaultSettings.
        var defaultSettings = GetDefaultSettings();
        try
        {
            List<SettingPair> settings;
            if (File.Exists(filePath))
            {
                string jsonString = File.ReadAllText(filePath);
                try
                {
                    settings = JsonConvert.DeserializeObject<List<SettingPair>>(jsonString);
                    if (settings == null)
                    {
                        logger.LogWarning("Could not read settings file as json.");
                        if (ShouldDeleteSettingsFileOnParseException())
                        {
                            File.Delete(filePath);
                        }
                        settings = defaultSettings;
                    }
                }
                catch (Exception e)
                {
                    logger.LogWarning(e, "Cannot load settings, use default one.");
                    if (ShouldDeleteSettingsFileOnParseException())
                    {
                        File.Delete(filePath);
                    }
                    settings = defaultSettings;
                }
            }
            else
            {
                settings = defaultSettings;
            }
            
            PostProcess(settings);
            loadFailed = false;
            return settings;
        }
        catch (Exception e)
        {
            // Any failure, including a file that cannot be read or a failure in PostProcess or
            // File.Delete, falls back to defaults; Persist then leaves the file alone until a load
            // succeeds.
            logger.LogWarning(e, "Cannot load settings, use default one.");
            loadFailed = true;
            return defaultSettings;
        }
    }

    public void Remove(string key)
    {
        lock (settings)
        {
            settings.RemoveAll(x => x.Key == key);
        }
    }

    public T Get<T>(string key)
    {
        var keyPair = GetAll().Find(x => x.Key == key);
        if (keyPair?.Value == null)
        {
            return default;
        }

        // An exact runtime type match returns the stored value as is. Otherwise the value's string
        // form is parsed as JSON: for example, a number loaded from the file as a long 5, read
        // with T int, goes through "5" and comes back as 5.
        if (keyPair.Value.GetType() == typeof(T))
        {
            return (T)keyPair.Value;
        }

        var result = JsonConvert.DeserializeObject<T>(keyPair.Value.ToString());
        if (result == null)
        {
            return default;
        }

        return result;
    }

    protected void BackupSettingsFile(bool overwriteExisting = true)
    {
        if (File.Exists(FilePath))
        {
            try
            {
                // Moves the file to the same path plus .bak, so no settings file remains at
                // FilePath afterwards; failures, such as an existing .bak when overwriteExisting
                // is false, are only logged.
                File.Move(FilePath, FilePath + ".bak", overwriteExisting);
            }
            catch (Exception e)
            {
                logger.LogWarning($"Failed to backup settings file: {e.Message}");
            }
        }
    }

    protected ILogger logger;
    private readonly string filePath;
    private bool loadFailed;
    /// <summary>
    /// Also serves as the lock object for all in-memory access.
    /// </summary>
    private readonly List<SettingPair> settings;
}
