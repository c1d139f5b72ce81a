/*
 * Loads, merges and saves query filters for impacted elements and impacted diagrams, plus the
 * property groups offered when a filter is created. The constructor loads everything in a fixed
 * order. It writes default CSV files from embedded resources if they are absent. It reads the
 * private filters from JSON, falling back to an older JSON shape and rewriting the file, and drops
 * private filters that repeat a name within one target. Then it parses the public filters CSV and
 * the properties CSV. Public filters and properties are read once. Private filters are reloaded
 * from disk before each save or delete and written back only when that step succeeds.
 */
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Backend.Implementation.Models.CustomPropertyFilters;
using AlraNex.Backend.Implementation.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace AlraNex.Backend.Implementation.Manager
{
    public class UserSavedFiltersManager : DataContracts.Interfaces.IUserSavedFiltersService
    {
        /// <summary>
        /// Replaced with a new object on every reload, so a caller holding an earlier
        /// PrivateFilters reference will not see later changes.
        /// </summary>
        private DataContracts.Models.UserSavedFilters.UserSavedFilters _privateFilters;
        public DataContracts.Models.UserSavedFilters.UserSavedFilters PrivateFilters
        {
            get => _privateFilters;
            private set => _privateFilters = value;
        }

        /// <summary>
        /// Filled once in the constructor from the public CSV and never reloaded, so edits to that
        /// file only affect a new manager.
        /// </summary>
        private readonly DataContracts.Models.UserSavedFilters.UserSavedFilters _publicFilters;
        public DataContracts.Models.UserSavedFilters.UserSavedFilters PublicFilters => _publicFilters;

        /// <summary>
        /// Holds public filters whose query repeats one already accepted for the same target; these
        /// are kept here instead of in PublicFilters. Nothing here clears it.
        /// </summary>
        private List<UserSavedFilter> _ignoredPublicFilters = [];
        public List<UserSavedFilter> IgnoredPublicFilters
        {
            get => _ignoredPublicFilters;
            private set => _ignoredPublicFilters = value;
        }

        /// <summary>
        /// Built once from the properties CSV; stays empty if that file is missing or fails before
        /// its first entry.
        /// </summary>
        private readonly List<CustomPropertyFilterGroup> _createFilterProperties;
        public List<CustomPropertyFilterGroup> CreateFilterProperties => _createFilterProperties;

        private readonly ILogger _logger;
        private readonly string _privateFilterFilePath;

        /// <summary>
        /// Case-insensitive matching lets JSON property names differ in casing from the model;
        /// WritePrivateFiltersToFile serializes without these options.
        /// </summary>
        private readonly JsonSerializerOptions _jsonSerializerOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };

        /// <summary>
        /// The two CSV paths are read exactly as passed, while the default files are written to the
        /// shared configuration paths; they only coincide if the caller passes those same paths.
        /// </summary>
        public UserSavedFiltersManager(ILogger logger, string publicFiltersCsvFilePath,
            string createFilterPropertiesCsvFilePath, string privateFilterFilePath)
        {
            _logger = logger;
            _privateFilterFilePath = privateFilterFilePath;
            // Runs before the CSV readers below so that a first run has default files on disk to
            // read.
            EnsureDemoFiltersFileExist();
            EnsureCreateFilterPropertiesFileExists();
            // Must come before the duplicate-name pass, which works on the PrivateFilters this
            // sets.
            InitializePrivateFilters();
            ConvertImpactedFilAndDiaFilters();
            _publicFilters = GetPublicFiltersFromCsv(publicFiltersCsvFilePath);
            _createFilterProperties = GetCreateFilterPropertiesFromCsv(createFilterPropertiesCsvFilePath);
        }

        /// <summary>
        /// Creates the filters directory first because File.WriteAllText in CreateDefaultFile does
        /// not create missing directories. An existing file is never overwritten, so edits to it
        /// survive restarts.
        /// </summary>
        private void EnsureDemoFiltersFileExist()
        {
            try
            {
                if (!Directory.Exists(Configuration.Shared.SharedConfiguration.Paths.FiltersDirectoryPath))
                {
                    Directory.CreateDirectory(Configuration.Shared.SharedConfiguration.Paths.FiltersDirectoryPath);
                }

                if (!File.Exists(Configuration.Shared.SharedConfiguration.Paths.PublicFiltersDemoFilePath))
                {
                    CreateDefaultFile(Configuration.Shared.SharedConfiguration.Paths.PublicFiltersDemoFilePath,
                        "AlraNex.Backend.Implementation.FilterConfiguration.PublicFiltersDemo.csv");
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error while trying to ensure that the demo filters file exists.");
            }
        }

        private void EnsureCreateFilterPropertiesFileExists()
        {
            try
            {
                if (!Directory.Exists(Configuration.Shared.SharedConfiguration.Paths.FiltersDirectoryPath))
                {
                    Directory.CreateDirectory(Configuration.Shared.SharedConfiguration.Paths.FiltersDirectoryPath);
                }

                if (!File.Exists(Configuration.Shared.SharedConfiguration.Paths
                        .CreateFilterPropertiesFilePath))
                {
                    CreateDefaultFile(
                        Configuration.Shared.SharedConfiguration.Paths.CreateFilterPropertiesFilePath,
                        "AlraNex.Backend.Implementation.FilterConfiguration.CreateFilterProperties.csv");
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error while trying to ensure that the create filter properties file exists.");
            }
        }

        /// <summary>
        /// Copies an embedded resource, looked up by its manifest resource name, to targetPath as
        /// text. Any failure, including a resource name that is not found, is logged and leaves no
        /// file behind.
        /// </summary>
        private void CreateDefaultFile(string targetPath, string manifestPath)
        {
            try
            {
                using (var stream =
                       System.Reflection.Assembly.GetExecutingAssembly()
                           .GetManifestResourceStream(manifestPath))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        var fileContent = reader.ReadToEnd();
                        File.WriteAllText(targetPath, fileContent);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"Error while trying to create a file in \"{targetPath}\".");
            }
        }

        /// <summary>
        /// Sets PrivateFilters to an empty set when the file is missing and to the parsed content
        /// when it matches the current shape; otherwise it hands off to migration. A file holding
        /// the JSON literal null also yields an empty set through the ?? fallback.
        /// </summary>
        private void InitializePrivateFilters()
        {
            if (!File.Exists(_privateFilterFilePath))
            {
                PrivateFilters = new DataContracts.Models.UserSavedFilters.UserSavedFilters();
                return;
            }

            try
            {
                PrivateFilters =
                    JsonSerializer.Deserialize<DataContracts.Models.UserSavedFilters.UserSavedFilters>(
                        File.ReadAllText(_privateFilterFilePath), _jsonSerializerOptions) ?? new DataContracts.Models.UserSavedFilters.UserSavedFilters();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Exception while reading private filters in LT 5.0.0 format.");
                // Any exception, not only a shape mismatch, triggers migration, and migration
                // rewrites the file in the current shape.
                MigratePrivateFilters();
            }
        }

        /// <summary>
        /// Reads the file as the older shape, whose two collections are enumerated as key/value
        /// pairs. It copies each value's Name and Query into a new filter of the matching target
        /// and drops the keys.
        /// </summary>
        private void MigratePrivateFilters()
        {
            _logger.LogDebug("Migration of private filters from LT 4.2.2 to LT 5.0.0.");
            // A default instance, so that a parse error below still leaves collections to
            // enumerate.
            var privateFilters = new UserSavedFiltersOld();
            try
            {
                privateFilters =
                    JsonSerializer.Deserialize<DataContracts.Models.UserSavedFilters.UserSavedFiltersOld>(
                        File.ReadAllText(_privateFilterFilePath), _jsonSerializerOptions);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Exception while reading private filters in LT 4.2.2 format.");
            }

            DataContracts.Models.UserSavedFilters.UserSavedFilters migratedFilters = new DataContracts.Models.UserSavedFilters.UserSavedFilters();

            foreach (var elem in privateFilters.ImpactedElements)
            {
                migratedFilters.ImpactedElements.Add(new UserSavedFilter(elem.Value.Name, elem.Value.Query));
            }

            foreach (var dia in privateFilters.ImpactedDiagrams)
            {
                migratedFilters.ImpactedDiagrams.Add(new UserSavedFilter(dia.Value.Name, dia.Value.Query));
            }

            // Writing right away means the next load reads the current shape and skips migration.
            PrivateFilters = migratedFilters;
            WritePrivateFiltersToFile();
        }

        // Since AlraNex 5.0.0 there are two different filter targets. Impacted Elements and impacted diagrams.
        // So we need to convert for each filter with the same name a target to avoid filters with same names.
        private void ConvertImpactedFilAndDiaFilters()
        {
            // Each target is grouped separately, so the same name may appear once under elements
            // and once under diagrams. For example, elements named A, A and B give one group: A
            // with two members.
            var filElemPrivateFiltersWithMultipleSameName = PrivateFilters.ImpactedElements
                .GroupBy(x => x.Name)
                .Where(g => g.Count() > 1);
            var biaElemPrivateFiltersWithMultipleSameName = PrivateFilters.ImpactedDiagrams
                .GroupBy(x => x.Name)
                .Where(g => g.Count() > 1);

            // Removal changes PrivateFilters in memory only; nothing in this pass writes the file.
            if (filElemPrivateFiltersWithMultipleSameName.Any())
            {
                RemovePrivateFilterWithSameNames(filElemPrivateFiltersWithMultipleSameName, UserSavedFilter.FilterTarget.ImpactedElements);
            }
            
            if (biaElemPrivateFiltersWithMultipleSameName.Any())
            {
                RemovePrivateFilterWithSameNames(biaElemPrivateFiltersWithMultipleSameName, UserSavedFilter.FilterTarget.ImpactedDiagrams);
            }
        }

        private void RemovePrivateFilterWithSameNames(IEnumerable<IGrouping<string, UserSavedFilter>> filterGroups,
            UserSavedFilter.FilterTarget filterTarget)
        {
            // ToList materializes the groups before anything is removed, so the removals do not
            // alter the sequence being enumerated.
            foreach (var filterGroup in filterGroups.ToList())
            {
                // Keeps the first filter of each name in source order and removes the rest; A(q1),
                // A(q2), A(q3) leaves only A(q1).
                var filters = filterGroup.Select(filter => filter).Skip(1);
                foreach (var filter in filters)
                {
                    PrivateFilters.Remove(filterTarget, filter);
                }
            }
        }

        /// <summary>
        /// A line reading "impacted elements" or "impacted diagrams" (any case, surrounding spaces
        /// ignored) switches the current target, and later name;query lines add filters to it.
        /// Lines before the first header, and lines without a semicolon, are skipped. A read error
        /// partway through keeps whatever was parsed so far.
        /// </summary>
        private DataContracts.Models.UserSavedFilters.UserSavedFilters GetPublicFiltersFromCsv(string filtersPath)
        {
            var publicFilters = new DataContracts.Models.UserSavedFilters.UserSavedFilters();
            _logger.LogInformation("Reading public filters from " + filtersPath);

            if (File.Exists(filtersPath))
            {
                try
                {
                    var filterTarget = UserSavedFilter.FilterTarget.Neutral;

                    foreach (var line in File.ReadAllLines(filtersPath))
                    {
                        var trimmedLine = line.Trim();

                        if (trimmedLine.Equals("impacted elements", StringComparison.OrdinalIgnoreCase))
                        {
                            filterTarget = UserSavedFilter.FilterTarget.ImpactedElements;
                        }
                        else if (trimmedLine.Equals("impacted diagrams", StringComparison.OrdinalIgnoreCase))
                        {
                            filterTarget = UserSavedFilter.FilterTarget.ImpactedDiagrams;
                        }
                        else if (filterTarget != UserSavedFilter.FilterTarget.Neutral && line.Contains(';'))
                        {
                            // Splits at the first semicolon only, so a query may contain
                            // semicolons: "Open; Status = 1; x" gives name "Open" and query
                            // "Status = 1; x".
                            var splitIndexSemicolon = line.IndexOf(';');
                            var name = line[..splitIndexSemicolon].Trim();
                            var query = line[(splitIndexSemicolon + 1)..].Trim();

                            // Renames only the entry whose name and query are both this exact
                            // text, so its name no longer equals its query.
                            if (name == "NOT #Reviewed" && query == "NOT #Reviewed") // AlraNex 4.2.2 hack version next
                            {
                                name = "#NotReviewed";
                            }

                            var filter = new UserSavedFilter(name, query);
                            var isElementsFilter = filterTarget == UserSavedFilter.FilterTarget.ImpactedElements;

                            // Duplicates are found by exact, case-sensitive query text within the
                            // current target only; names are not compared here, and the first line
                            // with a given query wins.
                            if (publicFilters.Get(isElementsFilter).Where(existingFilter => existingFilter.Query == filter.Query).Any())
                            {
                                IgnoredPublicFilters.Add(filter);
                            }
                            else
                            {
                                publicFilters.SetFilter(filterTarget, filter);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Error while reading public filters");
                }
            }
            else
            {
                _logger.LogWarning("Could not read filters from '{0}' since the file does not exist.", filtersPath);
            }

            return publicFilters;
        }

        /// <summary>
        /// Uses the same header-switching scheme: "#properties" or "#tagged values" picks the
        /// property type for the lines that follow, and each non-blank line after a header goes to
        /// CustomPropertyFilterService together with the list being filled. Lines before any header
        /// are ignored.
        /// </summary>
        private List<CustomPropertyFilterGroup> GetCreateFilterPropertiesFromCsv(string propertiesFilePath)
        {
            CustomPropertyFilterService customPropertyFilterService = new();
            List<CustomPropertyFilterGroup> createFilterProperties = new();

            _logger.LogInformation(
                "Reading properties for the create filter dialog from " + propertiesFilePath);

            if (File.Exists(propertiesFilePath))
            {
                try
                {
                    // Stays null until a header is seen, which keeps "no section yet" distinct
                    // from either property type.
                    DiffAndMerge.DataContracts.Model.PropertyType? currentOption = null;

                    foreach (var line in File.ReadAllLines(propertiesFilePath))
                    {
                        var trimmedLine = line.Trim();

                        // Blank lines are skipped before header matching, so they never reach the
                        // service.
                        if (string.IsNullOrWhiteSpace(line))
                        {
                            continue;
                        }

                        if (trimmedLine.Equals("#properties", StringComparison.OrdinalIgnoreCase))
                        {
                            currentOption = DiffAndMerge.DataContracts.Model.PropertyType.Property;
                            continue;
                        }

                        if (trimmedLine.Equals("#tagged values", StringComparison.OrdinalIgnoreCase))
                        {
                            currentOption = DiffAndMerge.DataContracts.Model.PropertyType.TaggedValue;
                            continue;
                        }

                        if (currentOption != null)
                        {
                            // Passes the untrimmed line, so any trimming or parsing is left to the
                            // service.
                            customPropertyFilterService.AddCustomPropertyFilterGroup(createFilterProperties, line, currentOption.Value, _logger);
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Error while reading properties for create filter dialog");
                }
            }
            else
            {
                _logger.LogWarning("Could not read filter properties from '{0}' since the file does not exist.", propertiesFilePath);
            }

            return createFilterProperties;
        }

        /// <summary>
        /// Rejects a name already used by any public filter in either target. Otherwise it reloads
        /// the private file and stores the filter, rewriting the file only when SetFilter reports
        /// Success, and returns that status unchanged.
        /// </summary>
        public SaveFilterStatus SavePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter)
        {
            // Union merges both public lists and drops items that are equal under the type's
            // default equality; only their names are used below.
            var publicFilterNames = PublicFilters.ImpactedElements.Union(PublicFilters.ImpactedDiagrams);

            if (publicFilterNames != null && publicFilterNames.Select(filter => filter.Name).Contains(userSavedFilter.Name))
            {
                return new SaveFilterStatus(SaveFilterStatus.Status.ConflictPublicFilterName);
            }

            // Making sure that the private filters are up to date
            InitializePrivateFilters();

            var saveFilterStatus = PrivateFilters.SetFilter(filterTarget, userSavedFilter);

            if (saveFilterStatus.State == SaveFilterStatus.Status.Success)
            {
                WritePrivateFiltersToFile();
            }

            return saveFilterStatus;
        }

        /// <summary>
        /// Serializes with default options, so property names are written as declared in the model.
        /// A write failure is logged, and the in-memory PrivateFilters keeps the change.
        /// </summary>
        private void WritePrivateFiltersToFile()
        {
            try
            {
                File.WriteAllText(_privateFilterFilePath, JsonSerializer.Serialize(PrivateFilters));
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error while writing private filters");
            }
        }

        /// <summary>
        /// Reloads from disk and removes the filter from the chosen target. The file is written
        /// back only if Remove reports a removal; otherwise NoSuchFilter is returned and the file
        /// is left untouched.
        /// </summary>
        public DeleteFilterStatus DeletePrivateFilter(UserSavedFilter.FilterTarget filterTarget,
            UserSavedFilter userSavedFilter)
        {
            // Making sure that the private filters are up to date
            InitializePrivateFilters();

            var deleteFilterStatus = PrivateFilters.Remove(filterTarget, userSavedFilter)
                ? new DeleteFilterStatus(DeleteFilterStatus.Status.Success)
                : new DeleteFilterStatus(DeleteFilterStatus.Status.NoSuchFilter);

            if (deleteFilterStatus.State == DeleteFilterStatus.Status.Success)
            {
                WritePrivateFiltersToFile();
            }

            return deleteFilterStatus;
        }
    }
}
