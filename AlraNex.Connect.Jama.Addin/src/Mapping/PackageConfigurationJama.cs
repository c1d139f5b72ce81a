/*
 * Jama-specific package configuration that adds a component id and a set id, both starting as
 * empty strings, to the shared package configuration.
 */
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;

using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace AlraNex.Connect.Jama.Addin.Mapping;

public class PackageConfigurationJama : PackageConfiguration
{
    private string _componentId = string.Empty;
    private string _setId = string.Empty;

    public PackageConfigurationJama(Element packageElement, string selectedPackageGuid) : base(packageElement,
        selectedPackageGuid)
    {
    }

    public string ComponentId
    {
        get => _componentId;
        set => _componentId = value;
    }

    public string SetId
    {
        get => _setId;
        set => _setId = value;
    }

    /// <summary>
    /// The set id serves as the external id, so a configuration whose SetId was never set yields an
    /// empty string.
    /// </summary>
    public override string GetExternalId()
    {
        return SetId;
    }
}
