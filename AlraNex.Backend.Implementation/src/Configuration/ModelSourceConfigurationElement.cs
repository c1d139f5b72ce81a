/*
 * Exposes an optional "options" configuration attribute as a string, using a fixed default when
 * the attribute is absent.
 */
using System.Configuration;

namespace AlraNex.Backend.Implementation.Configuration;

public class ModelSourceConfigurationElement : ConfigurationElement
{
    private const string DefaultOptions = "MS=0"; 

    [ConfigurationProperty("options", IsRequired = false, DefaultValue = DefaultOptions)]
    public string Options
    {
        // The fallback repeats the attribute default, so a null stored value still returns the
        // default.
        get => this["options"]?.ToString() ?? DefaultOptions;
        set => this["options"] = value;
    }
}
