/*
 * Holds the two CSV file paths for public filters and filter-creation properties. Their defaults
 * come from SharedConfiguration.Paths, and DefaultSettingsService exposes one instance as
 * FilterConfiguration.
 */
using AlraNex.Configuration.Shared;

namespace AlraNex.Settings
{
    public class AlraNexFilterConfiguration
    {
        /// <summary>
        /// The shared path is read once, at construction, so a later change there does not reach an
        /// existing instance.
        /// </summary>
        private string _publicFilterCsvFilePath = SharedConfiguration.Paths.PublicFiltersDemoFilePath;
        private string _createFilterPropertiesCsvFilePath = SharedConfiguration.Paths.CreateFilterPropertiesFilePath;

        public string PublicFilterCsvFilePath { get => _publicFilterCsvFilePath; set => _publicFilterCsvFilePath = value; }
        public string CreateFilterPropertiesCsvFilePath { get => _createFilterPropertiesCsvFilePath; set => _createFilterPropertiesCsvFilePath = value; }
    }
}
