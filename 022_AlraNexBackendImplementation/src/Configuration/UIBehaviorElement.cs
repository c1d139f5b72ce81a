using System.Configuration;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.Implementation.Configuration;

// ReSharper disable once InconsistentNaming
public class UIBehaviorElement : ConfigurationElement
{
    /// <summary>
    /// Without the attribute the menu button stays disabled; the cast is safe because the default
    /// supplies a bool.
    /// </summary>
    [ConfigurationProperty("enableMenuButtonChangeReport", IsRequired = false, DefaultValue = false)]
    public bool EnableMenuButtonChangeReport
    {
        get => (bool)this["enableMenuButtonChangeReport"];
        set => this["enableMenuButtonChangeReport"] = value;
    }

    /// <summary>
    /// When the attribute is absent, reporting starts at the Utility category; the property default
    /// keeps the cast in the getter from ever seeing null.
    /// </summary>
    [ConfigurationProperty("minimumReportedIntegrityViolationCategory", IsRequired = false,
        DefaultValue = ErrorHandling.Category.Utility)]
    public ErrorHandling.Category MinimumReportedIntegrityViolationCategory
    {
        get => (ErrorHandling.Category)this["minimumReportedIntegrityViolationCategory"];
        set => this["minimumReportedIntegrityViolationCategory"] = value;
    }
}
