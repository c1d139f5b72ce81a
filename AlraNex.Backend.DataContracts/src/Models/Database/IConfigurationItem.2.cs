using AlraNex.Backend.DataContracts.Models.Configurations;
using System;

namespace AlraNex.Backend.DataContracts.Models.Database
{
    /// <summary>
    /// Interface for accessing all relevant information about the configuration target (e.g. "Base", "Branch A", ...)
    /// </summary>
    public interface IConfigurationItem : IEquatable<IConfigurationItem>
    {
        /// <summary>
        /// Title of the configuration item
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// Alias of the configuration item
        /// </summary>
        string Alias { get; set; }
        /// <summary>
        /// Defines the type of the model (i.e. .alranex.zip, .feature, .eap, .eapx)
        /// </summary>
        ModelTypeVm Type { get; }
        /// <summary>
        /// Defines the placeholder (e.g. "base") for local file system
        /// </summary>
        DiffAndMergeVersion DiffAndMergeVersion { get; set; }
        /// <summary>
        /// Defines the underlying database that is used for storing the data
        /// </summary>
        string ProviderName { get; set; }
        /// <summary>
        /// Defines the unprocessed connection string
        /// </summary>
        string ConnectionString { get; set; }
        /// <summary>
        /// Defines the processed connection string (without database schema missmatch)
        /// </summary>
        string ConnectionStringWithoutSchema { get; }
        /// <summary>
        /// Defines the connection string with environment variables if given
        /// </summary>
        string OriginalConnectionString { get; set; }
        /// <summary>
        /// Defines the connection string used for display
        /// </summary>
        public string DisplayedConnectionString { get; set; }
        /// <summary>
        /// Returns the combined details object
        /// </summary>
        ModelDetails Details { get; set; }
        /// <summary>
        /// Defines whether this is a forbidden ea file.
        /// </summary>
        bool Forbidden { get; set; }
    }
}
