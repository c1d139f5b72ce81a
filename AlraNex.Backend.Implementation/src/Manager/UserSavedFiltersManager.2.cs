/*
 * Loads and maintains two sets of saved filters: private ones, stored as JSON at a fixed path and
 * changed through save and delete, and public ones, parsed once from a semicolon-separated text
 * file whose path comes from the user configuration. The constructor runs its steps in a fixed
 * order: create the filters directory and demo file, load the private filters, drop private
 * filters with repeated names in memory, then parse the public file. Each save or delete rereads
 * the private JSON from disk, applies the change and writes the file back. The write is skipped
 * whenever the last read threw. The public filters are not changed after construction.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Configuration;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

namespace AlraNex.Backend.Implementation.Manager;

/// <summary>
/// Manages the <see cref="UserSavedFilters"/>.
/// </summary>
public class UserSavedFiltersManager : IUserSavedFiltersService
{
    /// <summary>
    /// Public filters that the parser skipped because the set it was building already held their
    /// query as a key. The list only grows, and it is filled during construction.
    /// </summary>
    private List<UserSavedFilter> ignoredPublicFilters = [];
    private UserSavedFilters? privateFilters;
    /// <summary>
    /// Set by ReadPrivateFilters when reading or deserializing threw. WritePrivateFilters checks it
    /// so that a file which could not be read is not overwritten by a set holding only the latest
    /// change.
    /// </summary>
    private bool privateFiltersReadFailed;

    /// <summary>
    /// Assigned last in the constructor and never replaced afterwards.
    /// </summary>
    private readonly UserSavedFilters readOnlyPublicFilters;
    private readonly ILogger logger;

    /// <summary>
    /// Gets the private saved filters.
    /// </summary>
    /// <value>The private filters.</value>
    public UserSavedFilters? PrivateFilters
    {
        get => privateFilters;
        private set => privateFilters = value;
    }

    /// <summary>
    /// Gets the public saved filters.
    /// </summary>
    /// <value>The public filters.</value>
    public UserSavedFilters PublicFilters => readOnlyPublicFilters!;

    /// <summary>
    /// Gets the ignored public filters. since there is already another filter with the same name in the private filters.
    /// </summary>
    /// <value>The public filters.</value>
    public List<UserSavedFilter> IgnoredPublicFilters
    {
        get => ignoredPublicFilters;
        private set => ignoredPublicFilters = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UserSavedFiltersManager"/> class.
    /// </summary>
    /// <param name="context"> The context.</param>
    public UserSavedFiltersManager(Context context)
    {
        // The logger must exist before the following steps, since each of them logs its own
        // failures.
        logger = context.CreateLogger<UserSavedFiltersManager>();
        // Failures here are logged and swallowed, so construction goes on even if the directory
        // can't be created; later reads then simply find no files.
        EnsureFilePathAndDemoFileExist();
        PrivateFilters = ReadPrivateFilters();
        // This only changes the in-memory copy and nothing is written back here. SavePrivateFilter
        // and DeletePrivateFilter reread the file, so duplicates stored on disk reappear there.
        RemovePublicFiltersWithSameNameAndQuery();
        readOnlyPublicFilters = ReadPublicFilters(UserConfigurationManager.Instance.Configuration.PublicFiltersCsvFilePath);
    }

    /// <summary>
    /// Ensures that the file path used to save filters exists.
    /// </summary>
    private void EnsureFilePathAndDemoFileExist()
    {
        try
        {
            if (!Directory.Exists(AlraNexConfiguration.Paths.FiltersDirectoryPath))
            {
                _ = Directory.CreateDirectory(AlraNexConfiguration.Paths.FiltersDirectoryPath);
            }

            if (!File.Exists(AlraNexConfiguration.Paths.PublicFiltersDemoFilePath))
            {
                // The demo text follows the format ReadPublicFilters parses: a header line selects
                // the target, each following "name;query" line becomes a filter, and the blank
                // line is skipped because it has no semicolon.
                File.WriteAllText(AlraNexConfiguration.Paths.PublicFiltersDemoFilePath,
                    "impacted elements\r\n" +
                    "#Modified;#Modified\r\n" +
                    "#Conflicted;#Conflicted\r\n" +
                    "#NotReviewed;NOT #Reviewed\r\n" +
                    "\r\n" +
                    "impacted diagrams\r\n" +
                    "#Modified;#Modified\r\n" +
                    "#Conflicted;#Conflicted\r\n" +
                    "#NotReviewed;NOT #Reviewed");
            }
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error while trying to ensure that the demo filters file exists.");
        }
    }

    /// <summary>
    /// Removes the private filters whose names occur more than once.
    /// </summary>
    private void RemovePublicFiltersWithSameNameAndQuery()
    {
        // Grouping by Name finds names used more than once within one target; for example, three
        // element filters named "Mine" form one group of three. These queries are deferred, so
        // they regroup the current dictionary each time they are enumerated.
        IEnumerable<IGrouping<string, KeyValuePair<string, UserSavedFilter>>> duplicateImpactedElements = PrivateFilters!.ImpactedElements.GroupBy(kvp => kvp.Value.Name).Where(g => g.Count() > 1);
        IEnumerable<IGrouping<string, KeyValuePair<string, UserSavedFilter>>> duplicateImpactedDiagrams = PrivateFilters.ImpactedDiagrams.GroupBy(kvp => kvp.Value.Name).Where(g => g.Count() > 1);

        if (duplicateImpactedElements.Any())
        {
            RemoveDuplicates(UserSavedFilter.FilterTarget.ImpactedElements, duplicateImpactedElements);
        }

        if (duplicateImpactedDiagrams.Any())
        {
            RemoveDuplicates(UserSavedFilter.FilterTarget.ImpactedDiagrams, duplicateImpactedDiagrams);
        }
    }

    private void RemoveDuplicates(UserSavedFilter.FilterTarget filterTarget, IEnumerable<IGrouping<string, KeyValuePair<string, UserSavedFilter>>> duplicateFilters)
    {
        foreach (IGrouping<string, KeyValuePair<string, UserSavedFilter>> duplicateFilter in duplicateFilters)
        {
            // Keeps the first filter of each group in the dictionary's enumeration order and
            // removes the rest, so two of the three "Mine" filters go. ToList copies the values
            // before any Remove call changes the collection.
            foreach (UserSavedFilter filterWithDuplicateName in duplicateFilter.Select(x => x.Value).Skip(1).ToList())
            {
                _ = PrivateFilters!.Remove(filterTarget, filterWithDuplicateName);
            }
        }
    }

    /// <summary>
    /// Reads the private filters.
    /// </summary>
    /// <returns>UserSavedFilters.</returns>
    private UserSavedFilters ReadPrivateFilters()
    {
        // Reset on every call, so a successful reread after an earlier failure allows writing
        // again.
        privateFiltersReadFailed = false;
        try
        {
            if (File.Exists(AlraNexConfiguration.Paths.PrivateFiltersFilePath))
            {
                // JSON text "null" deserializes to null and is replaced by an empty set. A missing
                // file falls through to the empty set below without marking a failure.
                return JsonConvert.DeserializeObject<UserSavedFilters>(File.ReadAllText(AlraNexConfiguration.Paths.PrivateFiltersFilePath)) ?? new UserSavedFilters();
            }
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Exception while reading private filters.");
            privateFiltersReadFailed = true;
        }

        return new UserSavedFilters();
    }

    /// <summary>
    /// Reads the public filters - or those that are set by the user in the config file.
    /// </summary>
    /// <param name="filePath"> The file path.</param>
    /// <returns>The public filters.</returns>
    private UserSavedFilters ReadPublicFilters(string filePath)
    {
        UserSavedFilters userSavedFilters = new();
        logger.LogInformation("Reading public filters from " + filePath);
        if (File.Exists(filePath))
        {
            // One catch covers the whole loop, so filters parsed before an error stay in the
            // returned set and the rest of the file is dropped.
            try
            {
                UserSavedFilter.FilterTarget currentFilterTarget = UserSavedFilter.FilterTarget.None;

                // Lines before the first header are ignored because the target is still None.
                // Headers are matched after trimming and without regard to case.
                foreach (string line in File.ReadAllLines(filePath))
                {
                    string trimmedLine = line.Trim();
                    if (trimmedLine.Equals("impacted elements", StringComparison.OrdinalIgnoreCase))
                    {
                        currentFilterTarget = UserSavedFilter.FilterTarget.ImpactedElements;
                    }
                    else if (trimmedLine.Equals("impacted diagrams", StringComparison.OrdinalIgnoreCase))
                    {
                        currentFilterTarget = UserSavedFilter.FilterTarget.ImpactedDiagrams;
                    }
                    else if (currentFilterTarget != UserSavedFilter.FilterTarget.None && line.Contains(';'))
                    {
                        // Splits at the first semicolon: "#Modified;#Modified" gives the name
                        // "#Modified" and the query "#Modified", and any later semicolons stay
                        // part of the query.
                        int semicolonIndex = line.IndexOf(';');
                        string name = line[..semicolonIndex].Trim();
                        string query = line[(semicolonIndex + 1)..].Trim();

                        // A line "NOT #Reviewed;NOT #Reviewed" becomes the filter named
                        // "#NotReviewed", and its query is kept unchanged.
                        if (name == "NOT #Reviewed" && query == "NOT #Reviewed")
                        {
                            name = "#NotReviewed";
                        }

                        UserSavedFilter userSavedFilter = new(name, query);
                        // Looks up the query as a key in the public set being built for the
                        // current target, passing true to Get for impacted elements. A hit sends
                        // the filter to IgnoredPublicFilters instead of storing it.
                        bool isPublicFilterWithSameNameInPrivateFiltersAlready = userSavedFilters.Get(currentFilterTarget == UserSavedFilter.FilterTarget.ImpactedElements).ContainsKey(userSavedFilter.Query);

                        if (isPublicFilterWithSameNameInPrivateFiltersAlready)
                        {
                            IgnoredPublicFilters.Add(userSavedFilter);
                        }
                        else
                        {
                            _ = userSavedFilters.SetFilter(currentFilterTarget, userSavedFilter);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Error while reading public filters");
            }
        }
        else
        {
            logger.LogWarning("Could not read filters from '{0}' since the file does not exist.", filePath);
        }

        return userSavedFilters;
    }

    /// <summary>
    /// Saves the private filter.
    /// </summary>
    /// <param name="filterTarget"> The filter target.</param>
    /// <param name="userSavedFilter"> The user filter.</param>
    public SaveFilterStatus SavePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter)
    {
        // FilterTarget.None, or any other value, gives null, which skips the name check below.
        IEnumerable<UserSavedFilter>? publicFilters = filterTarget switch
        {
            UserSavedFilter.FilterTarget.ImpactedDiagrams => PublicFilters.ImpactedDiagrams.Values,
            UserSavedFilter.FilterTarget.ImpactedElements => PublicFilters.ImpactedElements.Values,
            _ => null,
        };

        // Names are compared exactly, and only against public filters of the same target.
        if (publicFilters != null && publicFilters.Select(x => x.Name).Contains(userSavedFilter.Name))
        {
            return new SaveFilterStatus(SaveFilterStatus.Status.DuplicatedPublicFilterName);
        }

        // Rereads the file so the write builds on the current file content and not on the copy
        // loaded at construction. This also refreshes privateFiltersReadFailed, which
        // WritePrivateFilters checks.
        PrivateFilters = ReadPrivateFilters();
        SaveFilterStatus status = PrivateFilters.SetFilter(filterTarget, userSavedFilter);

        if (status.State == SaveFilterStatus.Status.Successful)
        {
            // Write failures are only logged, so the caller still receives Successful even if
            // nothing reached the disk.
            WritePrivateFilters();
        }

        return status;
    }

    /// <summary>
    /// Deletes the filter with the given filter target and user filter.
    /// </summary>
    /// <param name="filterTarget"> The filter target.</param>
    /// <param name="userSavedFilter"> The user filter.</param>
    public void DeletePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter)
    {
        // Rereads the file for the same reason as in SavePrivateFilter. Nothing is written when
        // Remove reports that no matching filter was found.
        PrivateFilters = ReadPrivateFilters();

        if (PrivateFilters.Remove(filterTarget, userSavedFilter))
        {
            WritePrivateFilters();
        }
    }

    /// <summary>
    /// Writes the the private filters to a json file.
    /// </summary>
    private void WritePrivateFilters()
    {
        if (privateFiltersReadFailed)
        {
            logger.LogWarning("Private filters were not written since the existing file could not be read.");
            return;
        }

        try
        {
            // Replaces the whole file with the serialized set for all targets.
            File.WriteAllText(AlraNexConfiguration.Paths.PrivateFiltersFilePath, JsonConvert.SerializeObject(PrivateFilters));
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Error while writing private filters");
        }
    }
}
