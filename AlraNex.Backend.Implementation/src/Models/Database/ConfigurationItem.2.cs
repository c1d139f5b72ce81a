/*
 * Holds the settings of one configured model source (title, provider, connection strings, alias
 * and flags) as an object serialized both by data contract and by XmlSerializer. The connection
 * string is the base value: the displayed and original connection strings fall back to it whenever
 * their own value is null or empty. The schema-stripped string and the model type are recomputed
 * on every read from ModelSourceConfig, and the type also reads permission flags from
 * SessionFileManager. Two items are equal when their normalized provider names and their original
 * connection strings match.
 */
using AlraNex.Backend.Implementation.Manager;

namespace AlraNex.Backend.Implementation.Models.Database;

using System;
using DataContracts.Models;
using DataContracts.Models.Configurations;
using DataContracts.Models.Database;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Configuration;

[DataContract]
public class ConfigurationItem : IConfigurationItem, IEquatable<IConfigurationItem>
{
    private ModelDetails details;
    private string title;
    private DiffAndMergeVersion diffAndMergeVersion;
    private string providerName;
    private string connectionString;
    private string displayedConnectionString;
    private string originalConnectionString;
    private string alias;
    private bool forbidden;

    public ConfigurationItem()
    {
        // Starting both values at "" makes the displayed and original getters return "" rather
        // than null until a connection string is set.
        ConnectionString = "";
        OriginalConnectionString = "";
    }

    /// <summary>
    /// Sent by data contract but left out of XML output.
    /// </summary>
    [XmlIgnore]
    [DataMember]
    public ModelDetails Details
    {
        get
        {
            return details;
        }
        set
        {
            details = value;
        }
    }

    [DataMember]
    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            title = value;
        }
    }

    [DataMember]
    public DiffAndMergeVersion DiffAndMergeVersion
    {
        get
        {
            return diffAndMergeVersion;
        }
        set
        {
            diffAndMergeVersion = value;
        }
    }

    [DataMember]
    public string ProviderName
    {
        get
        {
            return providerName;
        }
        set
        {
            providerName = value;
        }
    }

    private string _connectionString
    {
        get
        {
            return connectionString;
        }
        set
        {
            connectionString = value;
        }
    }

    /// <summary>
    /// Null or "" counts as unset, so with an original value of "" and a connection string of "X"
    /// the result is "X".
    /// </summary>
    private string ConnectionStringOrDefault(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return this._connectionString;
        }

        return value;
    }

    /// <summary>
    /// Pins the XML element name to ConnectionString.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "ConnectionString")]
    public string ConnectionString
    {
        get
        {
            return _connectionString;
        }
        set
        {
            _connectionString = value;
        }
    }

    [DataMember]
    public string ConnectionStringWithoutSchema
    {
        get
        {
            // The lookup uses the full connection string; when no type configuration matches, the
            // string is returned unchanged.
            var config = ModelSourceConfig.GetModelTypeConfiguration(connectionString);
            if (config != null)
            {
                return config.RemoveSchemaPrefix(connectionString);
            }
            return connectionString;
        }
    }

    [DataMember]
    public string DisplayedConnectionString
    {
        get
        {
            return ConnectionStringOrDefault(displayedConnectionString);
        }
        set
        {
            displayedConnectionString = value;
        }
    }

    [DataMember]
    public string OriginalConnectionString
    {
        get
        {
            // Equals compares this value, so two items with no original value set are compared by
            // their current connection strings.
            return ConnectionStringOrDefault(originalConnectionString);
        }
        set
        {
            originalConnectionString = value;
        }
    }

    [DataMember]
    public string Alias
    {
        get
        {
            return alias;
        }
        set
        {
            alias = value;
        }
    }

    [DataMember]
    public ModelTypeVm Type
    {
        get
        {
            // The getter returns null when no configuration matches. Otherwise it builds a new
            // object on each read, and a permission is granted only when every bit of the config's
            // ModelSourceFlag is set in the allowed flags.
            var config = ModelSourceConfig.GetModelTypeConfiguration(ConnectionString);
            if (config == null)
            {
                return null;
            }
            var allowedModelSourcesForWrite = SessionFileManager.GetAllowedModelSourcesForWrite();
            var allowedModelSourcesForRead = SessionFileManager.GetAllowedModelSourcesForRead();
            return new ModelTypeVm
            {
                Id = config.Id,
                Title = config.Title,
                ProviderName = config.ProviderName,
                VisibleInUI = config.VisibleInUI,
                IsReadAllowed = allowedModelSourcesForRead.HasFlag(config.ModelSourceFlag),
                IsWriteAllowed = allowedModelSourcesForWrite.HasFlag(config.ModelSourceFlag)
            };
        }
    }
    public bool Equals(IConfigurationItem other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        // The connection strings are compared ordinally and case-sensitively.
        return string.Equals(GetComparableProvider(ProviderName), GetComparableProvider(other.ProviderName))
               && string.Equals(OriginalConnectionString, other.OriginalConnectionString);
    }

    private string GetComparableProvider(string providerOrSchema)
    {
        if (providerOrSchema == null)
        {
            return null;
        }

        providerOrSchema = providerOrSchema.Trim();

        if (!providerOrSchema.EndsWith("://"))
        {
            providerOrSchema += "://";
        }

        return providerOrSchema;
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        // The runtime types must match exactly here, while the IConfigurationItem overload has no
        // such check.
        if (obj.GetType() != this.GetType())
        {
            return false;
        }
        return Equals((IConfigurationItem)obj);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Every instance returns the same hash, so items that are equal always share a hash code.
        return 0;
    }

    public static bool operator ==(ConfigurationItem left, ConfigurationItem right)
    {
        // object.Equals returns true when both are null and false when only one is. Otherwise it
        // calls the Equals(object) override.
        return Equals(left, right);
    }

    public static bool operator !=(ConfigurationItem left, ConfigurationItem right)
    {
        return !Equals(left, right);
    }

    /// <summary>
    /// Like Details, this is sent by data contract but left out of XML output.
    /// </summary>
    [DataMember]
    [XmlIgnore]
    public bool Forbidden
    {
        get
        {
            return forbidden;
        }
        set
        {
            forbidden = value;
        }
    }
}
