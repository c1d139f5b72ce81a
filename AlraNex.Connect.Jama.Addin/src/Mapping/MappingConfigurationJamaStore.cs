/*
 * Stores and reads the Jama mapping configuration of an EA package as tagged values on the package
 * element, on top of the shared mapping store. Saving lets the base class write the common tags
 * first and then adds or updates the component id and set id tags. Loading first lets the base
 * class try to build the configuration; only when that yields null does it assemble one from the
 * project, set, component and last sync tags it read beforehand. Validation looks at the
 * direction, the project id and a component id tag that must parse as a positive integer.
 */
using System;
using System.IO;

using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Connector.Contract;

using MelteBex.Components.EAAddinFramework.Contracts.Types;

using NLog;

namespace AlraNex.Connect.Jama.Addin.Mapping;

public class MappingConfigurationJamaStore(
    IAppHelperService appHelperService,
    IPathProviderService pathProviderService,
    IServiceProvider serviceProvider)
    : MappingConfigurationStore<int, PackageConfigurationJama>(
        appHelperService, pathProviderService, serviceProvider)
{
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public override void SaveConfigurationToPackage(PackageConfigurationJama packageConfig)
    {
        // The base class writes the shared configuration tags before the two Jama-specific tags
        // are written to the same package element.
        base.SaveConfigurationToPackage(packageConfig);

        // Written through the repository of the app helper service, so
        // LoadConfigurationFromPackage and DoesPackageHaveComponent can read the value back from
        // the package element.
        EaTaggedValueHelper.AddOrUpdateTaggedValue(
            _appHelperService.EaRepository,
            packageConfig.PackageElement,
            EaConnectorTagName.componentId, packageConfig.ComponentId);

        EaTaggedValueHelper.AddOrUpdateTaggedValue(
            _appHelperService.EaRepository,
            packageConfig.PackageElement,
            EaConnectorTagName.setId, packageConfig.SetId);

        // The guard means the interpolated strings are only built when debug logging is switched
        // on.
        if (_logger.IsDebugEnabled)
        {
            _logger.Debug($"{EaConnectorTagName.componentId}={packageConfig.ComponentId}");
            _logger.Debug($"{EaConnectorTagName.setId}={packageConfig.SetId}");
        }
    }

    /// <summary>
    /// The base store uses this to get a Jama-typed configuration, whose ComponentId and SetId
    /// start as empty strings.
    /// </summary>
    public override PackageConfigurationJama CreatePackageConfiguration(Element packageElement, string selectedPackageGuid)
    {
        return new PackageConfigurationJama(packageElement, selectedPackageGuid);
    }

    public override PackageConfigurationJama? LoadConfigurationFromPackage(string selectedPackageGuid, Element elementOfPackage,
       Direction direction = Direction.None, bool isDiagramOnlyExport = false)
    {
        _logger.Debug(
            $"Load configuration from package '{elementOfPackage.Name}' ({elementOfPackage.Guid}).");

        // All tags are read before the base call so the fallback below can use them; any of them
        // may be null when the package lacks that tag.
        var projectTag = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaTaggedValueHelper.ProjectTagName);
        var setTag = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.setId);
        var componentTag = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaConnectorTagName.componentId);
        var lastSyncTag = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaTaggedValueHelper.LastSyncTagName);
        var mappingStringTag = EaTaggedValueHelper.GetTaggedValue(elementOfPackage, EaTaggedValueHelper.ConfigTagName);

        var result = string.Empty;
        var mappingString = string.Empty;

        // The base method may change direction and fill mappingString and result through the refs.
        // A non-null return means it built the configuration itself, and the tags read above are
        // then not used.
        var config = ConfigurationFromPackage(selectedPackageGuid, elementOfPackage, ref direction, mappingStringTag, ref mappingString, ref result, isDiagramOnlyExport);

        if (config != null)
        {
            return config;
        }

        // Missing tags give a null project id, an empty set id, an empty component id and a last
        // sync of 0.
        PackageConfigurationJama packageConfig = new(elementOfPackage, selectedPackageGuid)
        {
            Direction = direction,
            MappingString = mappingString,
            ProjectId =EaTaggedValueHelper.GetStringFromTaggedValue(projectTag, null),
            SetId = EaTaggedValueHelper.GetStringFromTaggedValue(setTag, string.Empty),
            ComponentId = EaTaggedValueHelper.GetStringFromTaggedValue(componentTag, string.Empty),
            LastSync = EaTaggedValueHelper.GetLongFromTaggedValue(lastSyncTag, 0)
        };

        if (_logger.IsDebugEnabled)
        {
            using var sw = new StringWriter();
            // The mapping XML is parsed and saved again without formatting so that it is logged on
            // a single line.
            var x = System.Xml.Linq.XElement.Parse(packageConfig.MappingString);
            x.Save(sw, System.Xml.Linq.SaveOptions.DisableFormatting);
            _logger.Debug($"Configuration={sw.ToString()}");
            _logger.Debug($"{EaTaggedValueHelper.ProjectTagName}={packageConfig.ProjectId}");
            _logger.Debug($"{EaConnectorTagName.setId}={packageConfig.SetId}");
            _logger.Debug($"{EaTaggedValueHelper.DirectionTagName}={packageConfig.Direction}");
            _logger.Debug($"{EaTaggedValueHelper.LastSyncTagName}={packageConfig.LastSync}");
        }

        return packageConfig;
    }

    /// <summary>
    /// A null element is rejected outright; otherwise the result combines the direction, project id
    /// and component checks.
    /// </summary>
    protected override bool IsValidPackageConfiguration(Element? eaPackageElementWithMapping)
    {
        if (eaPackageElementWithMapping == null)
        {
            return false;
        }

        return !EaTaggedValueHelper.DoesPackageHaveDirection(eaPackageElementWithMapping)
               || !EaTaggedValueHelper.DoesPackageHaveProjectId(eaPackageElementWithMapping) ||
               !DoesPackageHaveComponent(eaPackageElementWithMapping);
    }

    /// <summary>
    /// Example: a componentId tag of "42" returns true, while "0", "-3", "abc", a blank value or a
    /// missing tag return false.
    /// </summary>
    private bool DoesPackageHaveComponent(Element eaPackageElementWithMapping)
    {
        var tag = EaTaggedValueHelper.GetTaggedValue(eaPackageElementWithMapping, EaConnectorTagName.componentId);

        if (tag == null)
        {
            return false;
        }

        var componentId = EaTaggedValueHelper.GetStringFromTaggedValue(
            tag, string.Empty);

        if (string.IsNullOrWhiteSpace(componentId))
        {
            return false;
        }

        // TryParse fails on text that is not a number and on numbers outside the int range, so
        // both count as no component.
        var idParsed = int.TryParse(componentId, out var id);

        if (idParsed == false)
        {
            return false;
        }

        return id > 0;
    }
}
