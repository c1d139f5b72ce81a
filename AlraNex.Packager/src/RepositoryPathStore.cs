/*
 * Keeps each user's repository paths in one encrypted setting of the model's spec store. Saving
 * reads that setting, decrypts it and deserializes a JSON list of UserProfile entries. It then
 * replaces or adds the current user's entry and encrypts the whole list back. Loading decrypts the
 * same setting and returns only the current user's paths. Users are told apart by their account
 * name, and both directions encrypt with the same password constant, so saving and loading must
 * agree on it.
 */
using AlraNex.Packager.Configuration;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using AlraNex.Packager.Spec;
using AlraNex.Packager.Repositories.Model;
using AlraNex.ModelSourceConnector.Contract;
using System;
using System.IO;

/// <summary>
/// Helper class to read and write repo paths for the spec based model repository
/// </summary>
class RepositoryPathStore
{
    /// <summary>
    /// Both saving and loading pass this value to Encryption. A setting written with one value can
    /// only be read back with the same value.
    /// </summary>
    private const string PasswordForEncryption = "<encryption-password>";

    private const string SpecRootPackageGuid = "EBAB76B3-37FC-42C6-BE51-92B36C1DB000";

    private readonly ILogger logger;
    private readonly ILoggerFactory factory;
    /// <summary>
    /// Name of the setting that holds the encrypted profile list; saving and loading both address
    /// it.
    /// </summary>
    private const string RepositoryPathSetting = "Repository Path";
    private readonly IWeltaTroFacade facade;
    private readonly ModelRepositoryConfiguration modelRepositoryConfiguration;

    /// <summary>
    /// The factory is kept as well as used for the logger, because the location strategy needs it
    /// to open the spec store.
    /// </summary>
    internal RepositoryPathStore(ILoggerFactory factory, IWeltaTroFacade facade, ModelRepositoryConfiguration modelRepositoryConfiguration)
    {
        ArgumentNullException.ThrowIfNull(facade, "facade");
        ArgumentNullException.ThrowIfNull(modelRepositoryConfiguration, "configuration");

        this.factory = factory;
        this.logger = factory.CreateLogger<RepositoryPathStore>();
        this.facade = facade;
        this.modelRepositoryConfiguration = modelRepositoryConfiguration;
    }

    /// <summary>
    /// Replaces only the current user's paths and keeps other users' entries. GetOrCreateSpecStore
    /// creates a missing store, yet a null result still throws.
    /// </summary>
    internal void SaveRepositoryPaths(IEnumerable<RepositoryPath> repoPaths)
    {
        var modelSpecs = modelRepositoryConfiguration.LocationStrategy.GetOrCreateSpecStore(factory, facade);

        if (modelSpecs == null)
        {
            throw new InvalidOperationException("Modeling spec root package is missing.");
        }

        // The previous value is read so that other users' profiles survive the rewrite.
        var value = modelSpecs.ReadSetting(RepositoryPathSetting);

        value = AddRepoPathToTeamProfile(value, repoPaths);

        modelSpecs.AddOrUpdateSetting(RepositoryPathSetting, value);

        logger.LogInformation($"Written new repository path into configuration element: {repoPaths}");
    }


    /// <summary>
    /// GetSpecStore does not create a store. With no store, or an empty or null setting, the result
    /// is an empty sequence, never null.
    /// </summary>
    public IEnumerable<RepositoryPath> LoadRepositoryPaths()
    {
        var modelSpecs = modelRepositoryConfiguration.LocationStrategy.GetSpecStore(factory, facade);

        if (modelSpecs == null)
        {
            return [];
        }

        var value = modelSpecs.ReadSetting(RepositoryPathSetting);

        return GetRepoPathsForCurrentUser(value) ?? [];
    }

    /// <summary>
    /// Writes the repoPath into the configuration element for the team.
    /// If a value exists, the profile of the current user will be updated otherwise a new value is created.
    /// </summary>
    private string AddRepoPathToTeamProfile(string? value, IEnumerable<RepositoryPath> repoPaths)
    {
        // If no value is defined on the configuration element use a default value

        List<UserProfile>? userProfiles = null;

        // Read once so that the lookup and any new entry use the same name.
        var currentUser = GetCurrentUser();
        // A value that fails to decrypt or parse is logged and dropped. The list is then rebuilt
        // with only the current user, and other users' entries are lost.
        if (value != null)
        {
            try
            {
                var content = Encryption.Decrypt(value, PasswordForEncryption);
                userProfiles = JsonConvert.DeserializeObject<List<UserProfile>>(content);
            }
            catch (JsonSerializationException)
            {
                logger.LogWarning("Content couldn't be deserialized from Json.");
            }
            catch (JsonReaderException)
            {
                logger.LogWarning("Content couldn't be deserialized from Json.");
            }
            catch (Exception ex)
            {
                // Only invalid Base64 (FormatException) and cipher failures are swallowed here;
                // any other exception propagates.
                if (ex is FormatException or CryptographicException)
                {
                    logger.LogWarning("Decryption failed.");
                }
                else
                {
                    throw;
                }
            }
        }

        // Also reached when the stored JSON is the literal null, because DeserializeObject then
        // returns null.
        if (userProfiles == null)
        {
            // If no profiles have been defined on the configuration element create a list with the current user's profile
            userProfiles = new List<UserProfile>()
            {
                new UserProfile()
                {
                    User = currentUser,
                    RepoPaths = repoPaths
                }
            };
        }
        else
        {
            // If profiles have been defined on the configuration element affect the entry of the current user

            var userProfile = userProfiles.SingleOrDefault(p => p.User == currentUser);

            // A missing entry is appended. If two stored entries carry the current user's name,
            // SingleOrDefault has already thrown InvalidOperationException.
            if (userProfile == null)
            {
                userProfile = new UserProfile()
                {
                    User = currentUser
                };
                userProfiles.Add(userProfile);
            }

            // The sequence is stored by reference and only enumerated when the list is serialized
            // below.
            userProfile.RepoPaths = repoPaths;
        }

        // Every user's entry is serialized and encrypted into one Base64 string, which overwrites
        // the setting.
        string serialized = JsonConvert.SerializeObject(userProfiles);
        return Encryption.Encrypt(serialized, PasswordForEncryption);
    }

    /// <summary>
    /// Retrieve repo paths from configuration element
    /// </summary>
    private IEnumerable<RepositoryPath>? GetRepoPathsForCurrentUser(string? value)
    {
        // Null or empty means no setting. Returning null lets LoadRepositoryPaths substitute its
        // empty default.
        if (!string.IsNullOrEmpty(value))
        {
            try
            {
                var content = Encryption.Decrypt(value, PasswordForEncryption);
                logger.LogDebug("User profiles after decryption: " + content);

                var userProfiles = JsonConvert.DeserializeObject<List<UserProfile>>(content);

                var currentUser = GetCurrentUser();

                // Takes the first matching entry, whereas saving tolerates at most one. No entry,
                // or a null RepoPaths, yields an empty sequence.
                var paths = userProfiles!.Where(p => p.User == currentUser)
                    .Select(p => p.RepoPaths)
                    .FirstOrDefault() ?? [];

                logger.LogDebug("Repository path is set to '" + string.Join(",", paths) + "'");

                return paths;
            }


            catch (JsonSerializationException)
            {
                logger.LogWarning("Content couldn't be deserialized from Json.");
                return [];
            }
            catch (JsonReaderException)
            {
                logger.LogWarning("Content couldn't be deserialized from Json.");
                return [];
            }
            catch (Exception ex)
            {
                // As in saving, bad Base64 and cipher failures count as unreadable data and give
                // an empty result; other exceptions propagate.
                if (ex is FormatException || ex is CryptographicException)
                {
                    logger.LogWarning("Decryption failed.");
                    return [];
                }
                else
                {
                    throw;
                }
            }
        }

        return null;
    }

    private string GetCurrentUser()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            return WindowsIdentity.GetCurrent().Name;
        }
        else
        {
            return Environment.UserName;
        }
    }
}
