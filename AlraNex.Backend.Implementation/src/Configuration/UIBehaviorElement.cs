using System.Configuration;
using MelteBex.WeltaTro.Contracts;
using ErrorHandling = MelteBex.WeltaTro.Contracts.ErrorHandling;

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
    /// When the attribute is absent, reporting starts at the Fatal category (as in 003 UIBehavior); the property default
    /// keeps the cast in the getter from ever seeing null.
    /// </summary>
    [ConfigurationProperty("minimumReportedIntegrityViolationCategory", IsRequired = false,
        DefaultValue = ErrorHandling.Category.Fatal)]
    public ErrorHandling.Category MinimumReportedIntegrityViolationCategory
    {
        get => (ErrorHandling.Category)this["minimumReportedIntegrityViolationCategory"];
        set => this["minimumReportedIntegrityViolationCategory"] = value;
    }
}
