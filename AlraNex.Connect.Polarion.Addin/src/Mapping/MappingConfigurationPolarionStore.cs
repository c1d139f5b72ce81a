/*
 * Reads and writes the Polarion part of a package's mapping configuration as tagged values on the
 * package element. When saving, the base store first writes the shared settings, and then the
 * document, collection, revision, role and flag tags are added. When loading, the base is asked
 * first for a configuration built from the config tag. Only when it returns none is a
 * configuration built from the individual tags, and the two flags are parsed with bool.TryParse.
 * Two further checks decide whether a package mapping counts as valid and whether the
 * import/export dialog is offered.
 */
using System.IO;
using System.Xml.Linq;
using Flurl.Util;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using NLog;

namespace AlraNex.Connect.Polarion.Addin.Mapping;

public class MappingConfigurationPolarionStore(
    IAppHelperService appHelperService,
    IPathProviderService pathProviderService,
    IServiceProvider serviceProvider)
    : MappingConfigurationStore<string, PackageConfigurationPolarion>(
        appHelperService, pathProviderService, serviceProvider)
{
    /// <summary>
    /// These are the fallback texts passed when the two flag tags are read on load. They are in the
    /// form bool.TryParse accepts, so a missing tag gives false for loading referenced items and
    /// true for resolving the parent role.
    /// </summary>
    private const string DefaultLoadReferenced = "False";
    private const string DefaultResolveParentRole = "True";
    private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

    public override void SaveConfigurationToPackage(PackageConfigurationPolarion packageConfig)
    {
        // The base call writes the shared settings first, and the Polarion tags below then go onto
        // the same package element.
        base.SaveConfigurationToPackage(packageConfig);

        EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
            packageConfig.PackageElement, EaConnectorTagName.document, packageConfig.DocumentId);
        // An empty collection is written only over a collection tag already on the package, which
        // is cleared; a package without one gets no collection tag.
        if (!string.IsNullOrEmpty(packageConfig.Collection))
        {
            EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
                packageConfig.PackageElement, EaConnectorTagName.collection, packageConfig.Collection);
        }
        else if (EaTaggedValueHelper.GetTaggedValue(packageConfig.PackageElement, EaConnectorTagName.collection) != null)
        {
            EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
                packageConfig.PackageElement, EaConnectorTagName.collection, "");
        }
        // Revision, role and both flags are written whatever their values, even when empty. The
        // flags are stored as invariant text such as "True", which bool.TryParse reads back on
        // load.
        EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
            packageConfig.PackageElement, EaConnectorTagName.revision, packageConfig.DocumentRevision);
        EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
            packageConfig.PackageElement, EaConnectorTagName.defaultParentRole, packageConfig.DefaultRoleId);
        EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
            packageConfig.PackageElement, EaConnectorTagName.resolveParentRole,
            packageConfig.ResolveRoleId.ToInvariantString());
        EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository,
            packageConfig.PackageElement, EaConnectorTagName.loadReferenced,
            packageConfig.LoadReferencedItems.ToInvariantString());
    }

    public override PackageConfigurationPolarion CreatePackageConfiguration(Element packageElement, string selectedPackageGuid)
    {
        return new PackageConfigurationPolarion(packageElement, selectedPackageGuid);
    }

    public override PackageConfigurationPolarion LoadConfigurationFromPackage(string selectedPackageGuid, Element elementOfPackage, Direction direction = Direction.None, bool isDiagramOnlyExport = false)
    {
        Logger.Debug($"Load configuration from package '{elementOfPackage.Name}' ({elementOfPackage.Guid}).");

        // All tags are read before the base call. When that call returns a configuration early,
        // these values are not used.
        var projectTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaTaggedValueHelper.ProjectTagName);
        var documentTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.document);
        var revisionTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.revision);
        var collectionTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.collection);
        var defaultRoleTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.defaultParentRole);
        var resolveRoleTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.resolveParentRole);
        var loadReferencedTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.loadReferenced);
        var lastSyncTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaTaggedValueHelper.LastSyncTagName);

        var configurationTaggedValue = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaTaggedValueHelper.ConfigTagName);

        var mappingString = "";
        var configName = "";
        // direction, mappingString and configName go by reference, so the values the base call
        // leaves in direction and mappingString flow into the configuration built below.
        // configName is not read afterwards.
        var configuration = ConfigurationFromPackage(selectedPackageGuid, elementOfPackage, ref direction,
            configurationTaggedValue, ref mappingString, ref configName, isDiagramOnlyExport);
        if (configuration != null)
            return configuration;

        // The second argument of each read is the fallback used for that tag. A package with no
        // tags gets a null project, an empty document, collection and revision, and the role
        // "parent".
        var packageConfig = new PackageConfigurationPolarion(elementOfPackage, selectedPackageGuid)
        {
            Direction = direction,
            MappingString = mappingString,
            ProjectId = EaTaggedValueHelper.GetStringFromTaggedValue(projectTaggedValue, null),
            DocumentId = EaTaggedValueHelper.GetStringFromTaggedValue(documentTaggedValue, ""),
            Collection = EaTaggedValueHelper.GetStringFromTaggedValue(collectionTaggedValue, ""),
            DocumentRevision = EaTaggedValueHelper.GetStringFromTaggedValue(revisionTaggedValue, ""),
            DefaultRoleId = EaTaggedValueHelper.GetStringFromTaggedValue(defaultRoleTaggedValue, "parent"),
            LastSync = EaTaggedValueHelper.GetLongFromTaggedValue(lastSyncTaggedValue),
        };

        // If the tag text does not parse as a bool, for example "yes", the assignment is skipped
        // and the property keeps its initializer, true here and false for loaded references.
        if (bool.TryParse(EaTaggedValueHelper.GetStringFromTaggedValue(resolveRoleTaggedValue, DefaultResolveParentRole), out var resolveRoleId))
            packageConfig.ResolveRoleId = resolveRoleId;

        if (bool.TryParse(EaTaggedValueHelper.GetStringFromTaggedValue(loadReferencedTaggedValue, DefaultLoadReferenced), out var loadReferenced))
            packageConfig.LoadReferencedItems = loadReferenced;

        // The mapping XML is parsed and serialised again only when debug logging is on. With
        // formatting disabled, the whole mapping is logged on a single line.
        if (Logger.IsDebugEnabled)
        {
            var prettyMappingConfig = XElement.Parse(packageConfig.MappingString);
            using var stringWriter = new StringWriter();
            prettyMappingConfig.Save(stringWriter, SaveOptions.DisableFormatting);
            var mappingConfig = stringWriter.ToString();
            Logger.Debug($"Configuration={mappingConfig}");
            Logger.Debug($"{EaTaggedValueHelper.ProjectTagName}={packageConfig.ProjectId}");
            Logger.Debug($"{EaConnectorTagName.document}={packageConfig.DocumentId}");
            Logger.Debug($"{EaConnectorTagName.collection}={packageConfig.Collection}");
            Logger.Debug($"{EaTaggedValueHelper.DirectionTagName}={packageConfig.Direction}");
            Logger.Debug($"{EaTaggedValueHelper.LastSyncTagName}={packageConfig.LastSync}");
            Logger.Debug($"{EaConnectorTagName.loadReferenced}={packageConfig.LoadReferencedItems}");
            
        }

        return packageConfig;
    }
    
    protected override bool IsValidPackageConfiguration(Element eaPackageElementWithMapping)
    {
        if (eaPackageElementWithMapping == null)
            return false;

        return !EaTaggedValueHelper.DoesPackageHaveDirection(eaPackageElementWithMapping) ||
               !EaTaggedValueHelper.DoesPackageHaveProjectId(eaPackageElementWithMapping) ||
               !EaTaggedValueHelper.DoesPackageHaveTag(eaPackageElementWithMapping, EaConnectorTagName.document);
    }

    /// <summary>
    /// The dialog is requested only for a non-null package that carries the collection key. No
    /// other tag affects the result.
    /// </summary>
    protected override bool ShowImportExportDialog(Element eaPackageElementWithMapping)
    {
        if (eaPackageElementWithMapping == null)
            return false;

        return EaTaggedValueHelper.DoesPackageHaveCollectionKey(eaPackageElementWithMapping);
    }
}
