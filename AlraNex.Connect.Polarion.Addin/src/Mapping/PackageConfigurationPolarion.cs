/*
 * Holds one package's Polarion settings on top of the shared package configuration: document,
 * collection, revision, default role and two flags. The defaults for role, resolve flag and
 * loading referenced items match the store's fallbacks, and the document ID serves as the external
 * ID.
 */
using AlraNex.Connect.Common.Addin.Configuration;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace AlraNex.Connect.Polarion.Addin.Mapping;

public class PackageConfigurationPolarion(Element packageElement, string selectedPackageGuid)
    : PackageConfiguration(packageElement, selectedPackageGuid)
{
    public string DocumentId
    {
        get;
        set;
    }

    public bool LoadReferencedItems
    {
        get;
        set;
    } = false;

    public string Collection { get; set; }
    public string DocumentRevision { get; set; }
    public string DefaultRoleId { get; set; } = "parent";
    public bool ResolveRoleId { get; set; } = true;


    /// <summary>
    /// This returns DocumentId unchanged, so it is null until DocumentId is assigned, and the
    /// store's load gives "" when the document tag is absent.
    /// </summary>
    public override string? GetExternalId()
    {
        return DocumentId;
    }
}
