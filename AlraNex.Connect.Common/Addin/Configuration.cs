// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): a package's connector configuration, kept as tagged values on the
// package element.
using System.Globalization;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;

namespace AlraNex.Connect.Common.Addin
{
    /// <summary>Direction of a sync; None, Default, Unknown and Ask mean "as the package's tag says".</summary>
    public enum Direction
    {
        None,
        Default,
        Unknown,
        Ask,
        /// <summary>Import: server to EA.</summary>
        ToEa,
        /// <summary>Export: EA to server.</summary>
        FromEa,
        ToAlraNex = FromEa,
    }

    /// <summary>Where the settings shown in a configuration dialog come from.</summary>
    public enum PackageSettingStatus
    {
        NoDefaultSetting,
        Default,
        Inherited,
        Initialized,
        /// <summary>Written by an older add-in version (document stored as "space/document").</summary>
        Old,
    }

    /// <summary>Reads and writes the connector's tagged values of a package element.</summary>
    public static class EaTaggedValueHelper
    {
        public const string ProjectTagName = EaConnectorTagName.projectId;
        public const string DirectionTagName = "direction";
        public const string ConfigTagName = "configuration";
        public const string LastSyncTagName = "lastSync";
        /// <summary>EA keeps long values in the notes and "&lt;memo&gt;" as value.</summary>
        private const string MemoValue = "<memo>";

        public static TaggedValue? GetTaggedValue(Element? element, string tagName) =>
            element?.TaggedValues?.FirstOrDefault(t => string.Equals(t.Name, tagName, StringComparison.OrdinalIgnoreCase));

        public static string? GetStringFromTaggedValue(this TaggedValue? taggedValue, string? defaultValue = null)
        {
            if (taggedValue == null)
                return defaultValue;
            return taggedValue.Value == MemoValue ? taggedValue.Notes ?? defaultValue : taggedValue.Value ?? defaultValue;
        }

        public static long GetLongFromTaggedValue(TaggedValue? taggedValue, long defaultValue = 0) =>
            long.TryParse(GetStringFromTaggedValue(taggedValue), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : defaultValue;

        /// <summary>Writes the tag to EA and to the element object in hand.</summary>
        public static void AddOrUpdateTaggedValue(IExtendedRepository repository, Element element, string tagName, string? value, string? notes = null)
        {
            repository.Update.TaggedValue(element, tagName, value ?? string.Empty, notes);
            TaggedValue? tag = GetTaggedValue(element, tagName);
            if (tag == null)
                element.AddTaggedValues(new[] { tag = new TaggedValue { Name = tagName } });
            tag.Value = value ?? string.Empty;
            if (notes != null)
                tag.Notes = notes;
        }

        public static bool TryGetDirectionFromTaggedValue(Element element, ref Direction direction)
        {
            if (!Enum.TryParse(GetStringFromTaggedValue(GetTaggedValue(element, DirectionTagName)), out Direction tagged) || tagged is not (Direction.ToEa or Direction.FromEa))
                return false;
            direction = tagged;
            return true;
        }

        public static bool DoesPackageHaveTag(Element element, string tagName) => !string.IsNullOrEmpty(GetStringFromTaggedValue(GetTaggedValue(element, tagName)));

        public static bool DoesPackageHaveDirection(Element element)
        {
            Direction direction = Direction.None;
            return TryGetDirectionFromTaggedValue(element, ref direction);
        }

        public static bool DoesPackageHaveProjectId(Element element) => DoesPackageHaveTag(element, ProjectTagName);

        public static bool DoesPackageHaveCollectionKey(Element element) => DoesPackageHaveTag(element, EaConnectorTagName.collection);
    }
}

namespace AlraNex.Connect.Common.Addin.Configuration
{
    /// <summary>The connector configuration of one synchronized package.</summary>
    public class PackageConfiguration(Element packageElement, string selectedPackageGuid)
    {
        public Element PackageElement { get; } = packageElement;
        public string PackageGuid { get; } = selectedPackageGuid;
        public Direction Direction { get; set; }
        public string MappingString { get; set; } = string.Empty;
        public string? ProjectId { get; set; }
        /// <summary>Unix time (seconds) of the last sync.</summary>
        public long LastSync { get; set; }

        /// <summary>The server id of the package's location (project, document, set).</summary>
        public virtual string? GetExternalId() => ProjectId;
    }

    /// <summary>
    /// Stores the shared part of a package configuration as tagged values: project, direction and
    /// the mapping (the "configuration" tag: project id as value, mapping XML as notes).
    /// </summary>
    public abstract class MappingConfigurationStore<TId, TPackageConfiguration>(
        IAppHelperService appHelperService,
        IPathProviderService pathProviderService,
        IServiceProvider serviceProvider) : IMappingConfigurationStore<TPackageConfiguration>
        where TPackageConfiguration : PackageConfiguration
    {
        protected readonly IAppHelperService _appHelperService = appHelperService;
        protected readonly IPathProviderService _pathProviderService = pathProviderService;
        protected readonly IServiceProvider _serviceProvider = serviceProvider;

        public virtual void SaveConfigurationToPackage(TPackageConfiguration packageConfig)
        {
            IExtendedRepository repository = _appHelperService.EaRepository;
            EaTaggedValueHelper.AddOrUpdateTaggedValue(repository, packageConfig.PackageElement, EaTaggedValueHelper.ProjectTagName, packageConfig.ProjectId);
            EaTaggedValueHelper.AddOrUpdateTaggedValue(repository, packageConfig.PackageElement, EaTaggedValueHelper.DirectionTagName, packageConfig.Direction.ToString());
            EaTaggedValueHelper.AddOrUpdateTaggedValue(repository, packageConfig.PackageElement, EaTaggedValueHelper.ConfigTagName, packageConfig.ProjectId, packageConfig.MappingString);
        }

        public void UpdateMappingConfiguration(Element packageElement, string mappingString)
        {
            TaggedValue? configTag = EaTaggedValueHelper.GetTaggedValue(packageElement, EaTaggedValueHelper.ConfigTagName);
            EaTaggedValueHelper.AddOrUpdateTaggedValue(_appHelperService.EaRepository, packageElement, EaTaggedValueHelper.ConfigTagName,
                configTag?.Value ?? EaTaggedValueHelper.GetStringFromTaggedValue(EaTaggedValueHelper.GetTaggedValue(packageElement, EaTaggedValueHelper.ProjectTagName)), mappingString);
        }

        public abstract TPackageConfiguration? LoadConfigurationFromPackage(string selectedPackageGuid, Element elementOfPackage, Direction direction = Direction.None, bool isDiagramOnlyExport = false);

        public abstract TPackageConfiguration CreatePackageConfiguration(Element packageElement, string selectedPackageGuid);

        public bool NeedsConfigurationDialog(Element packageElement) => IsValidPackageConfiguration(packageElement) || ShowImportExportDialog(packageElement);

        /// <summary>True when the package lacks part of the connector's configuration.</summary>
        protected abstract bool IsValidPackageConfiguration(Element eaPackageElementWithMapping);

        /// <summary>True when the configuration dialog is shown before each import or export.</summary>
        protected virtual bool ShowImportExportDialog(Element eaPackageElementWithMapping) => false;

        /// <summary>
        /// The shared part of loading: the direction (from the tag unless given), the mapping (the
        /// configuration tag's notes, else the default mapping file of the direction) and the
        /// configuration's name. Null: the caller builds the configuration from the package's tags.
        /// </summary>
        protected TPackageConfiguration? ConfigurationFromPackage(string selectedPackageGuid, Element elementOfPackage, ref Direction direction,
            TaggedValue? configurationTaggedValue, ref string mappingString, ref string configName, bool isDiagramOnlyExport)
        {
            if (direction is Direction.None or Direction.Default or Direction.Unknown or Direction.Ask)
                EaTaggedValueHelper.TryGetDirectionFromTaggedValue(elementOfPackage, ref direction);
            configName = configurationTaggedValue?.Value ?? string.Empty;
            mappingString = configurationTaggedValue?.Notes ?? string.Empty;
            if (string.IsNullOrWhiteSpace(mappingString))
            {
                string mappingFile = direction == Direction.ToEa ? _pathProviderService.ImportMappingFile : _pathProviderService.ExportMappingFile;
                if (File.Exists(mappingFile))
                    mappingString = File.ReadAllText(mappingFile);
                else if (!isDiagramOnlyExport)
                    throw new ConnectorException($"The package '{elementOfPackage.Name}' has no mapping and the default mapping file '{mappingFile}' does not exist.");
            }
            return null;
        }
    }
}
