using System.Collections.Specialized;
using System.Configuration;

namespace AlraNex.EAAddin.Properties;

/// <summary>User-scoped settings of the add-in (stored by ApplicationSettingsBase in the user's profile).</summary>
internal sealed class Settings : ApplicationSettingsBase
{
    public static Settings Default { get; } = (Settings)Synchronized(new Settings());

    /// <summary>Git working directories whose configuration recommendations the user chose to ignore.</summary>
    [UserScopedSetting]
    public StringCollection IgnoredGitConfigs
    {
        get => (StringCollection)this[nameof(IgnoredGitConfigs)];
        set => this[nameof(IgnoredGitConfigs)] = value;
    }
}
