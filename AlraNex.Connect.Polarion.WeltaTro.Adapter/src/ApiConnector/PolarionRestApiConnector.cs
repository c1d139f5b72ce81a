#if OTHER_VERSION // namespace exists nowhere
using CodeGenerator.Polarion;
#endif
using HtmlAgilityPack;
using AlraNex.Connect.Common;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.Extension;
using AlraNex.Connect.Common.Filters;
using AlraNex.Connect.Common.Threading;
#endif
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Polarion.Components.RestApi.ModuleTypes;
using AlraNex.Connect.Polarion.Components.RestApi.Queries;
using AlraNex.Connect.Polarion.Components.RestApi.WorkItems;
using AlraNex.Connect.Polarion.Components.Shared.Extensions;
#endif
#if OTHER_VERSION // WorkItem is a class (009), not a namespace
using AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem;
#else
using static AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem;
#endif
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.Exceptions;
#endif
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using Nito.AsyncEx;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.Models;
using System.Buffers;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.AccessManager.Exception;
using AlraNex.Connect.Polarion.Components.RestApi.Exceptions;
using AlraNex.Connect.Polarion.Components.RestApi.Tests;
#endif
using System.Linq;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
{
    private const string WhyCantIDeleteAlranexUrl = "https://help.example/Polarion/frequently-asked-questions/#why-does-my-document-export-fail-with-message-cannot-load-document";
    private const string DuplicateEaGuidsUrl = "https://help.example/Polarion/frequently-asked-questions/#what-to-do-if-duplicate-ea-guids-are-found";
    private const string HtmlContentType = "text/html";

    private readonly IPolarionRestClient _polarionRestClient;
    private readonly IPolarionRestApiSetting _polarionSetting;
    private readonly IRestPolarionSortAndHierarchyService _polarionRestSortAndHierarchyService;
    private readonly ItemPostContainer _postItems;
    private readonly ItemPatchContainer _patchItems;
    private RestDocumentHierarchy _documentHierarchy;
    private PolarionRestTypeBuilder _polarionTypeBuilder;

    private readonly bool ShowMessagesInAdapter = true;

    private readonly HashSet<KeyWorkItem> _redirectedWorkItemIds = [];
#if OTHER_VERSION // left out (README): LockProvider<> exists nowhere and nothing built uses _lockProvider
    private readonly LockProvider<string> _lockProvider = new();
#endif
    private readonly AsyncLock _exportLock = new();

    public PolarionRestApiConnector(
        IPolarionRestApiSetting polarionSettings,
        IAuthenticationProvider restAuthProvider,
        IExtendedProgressBarScope? progressBar = null,
        IMessageWriter? messageWriter = null)
        : this(
            polarionSettings,
            restAuthProvider,
            polarionSettings.DocumentSetting,
            polarionSettings.ObsoleteItemsName,
            null,
            false,
            progressBar,
            messageWriter)
    {
    }


    public PolarionRestApiConnector(
        IPolarionRestApiSetting polarionSettings,
        IAuthenticationProvider restAuthProvider,
        bool isExport,
        IExtendedProgressBarScope? progressBar = null,
        IMessageWriter? messageWriter = null)
        : this(
            polarionSettings,
            restAuthProvider,
            polarionSettings.DocumentSetting,
            polarionSettings.ObsoleteItemsName,
            null,
            isExport,
            progressBar,
            messageWriter)
    {
    }

    private PolarionRestApiConnector(
        IPolarionRestApiSetting polarionSettings,
        IAuthenticationProvider restAuthProvider,
        DocumentConfiguration documentConfiguration,
        string obsoleteItemsName,
        PolarionRestApiConnector? apiConnector,
        bool isExport,
        IExtendedProgressBarScope? progressBar,
        IMessageWriter? messageWriter)
        : base(
            polarionSettings,
            restAuthProvider,
            documentConfiguration,
            polarionSettings.ObsoleteItemsName,
            apiConnector,
            isExport,
            progressBar,
            messageWriter)
    {
        _documentHierarchy = null;
        _polarionSetting = polarionSettings;
        _polarionRestClient = new PolarionRestClient(_polarionSetting, restAuthProvider, true, _callLimiter);
        _polarionRestSortAndHierarchyService = new RestPolarionSortAndHierarchyService(
                this,
                _polarionRestClient,
                "Ordinal",
                progressBar);
        _polarionTypeBuilder = new PolarionRestTypeBuilder(_polarionRestClient, _polarionSetting, RootId, _connectorProgress);
        _sortAndHierarchyService = _polarionRestSortAndHierarchyService;

        _postItems = new ItemPostContainer();
        _patchItems = new ItemPatchContainer();
    }

#if OTHER_VERSION // left out (README): needs PolarionOption, DocumentOption, IModuleProperty<>, PolarionRestItemType, the module locations (DocumentProjectLocation, SystemModuleLocation, ProjectModuleLocation, PersonalModuleLocation), PolarionRestTypeBuilder.GetTypeLibraryAsync, _apiConnector; built: GetOrAddItemTypeByIdAsync in PolarionRestApiConnector.Rest.cs
    /// <summary>
    /// Check whether an item type exists on the server and create it if not. Additionally, store the item type in the connector itself.
    /// </summary>
    /// <param name="rootId">The name of the workspace</param>
    /// <param name="itemTypeId">The id of the item type</param>
    public override async Task<IItemType<string>> GetOrAddItemTypeByIdAsync(string rootId, string itemTypeId, CancellationToken token)
    {
        // A call for a different root is forwarded to the parent connector only when this
        // connector reads a project and the parent reads a document, so item types for the
        // document side are cached on the parent and not here.
        if (rootId != RootId &&
            _polarionProjectLocationOpt == PolarionOption.SubterraProject &&
            _apiConnector?._polarionProjectLocationOpt == PolarionOption.SubterraDocument)
        {
            return await _apiConnector.GetOrAddItemTypeByIdAsync(rootId, itemTypeId, token);
        }

        // Item types are cached by id, so each type costs at most one server lookup per connector;
        // a miss that finds nothing on the server returns null and is looked up again on the next
        // call.
        if (!_itemTypesById.TryGetValue(itemTypeId, out IItemType<string>? itemType))
        {
            IModuleProperty<EnumOption>? module = await _polarionTypeBuilder.GetTypeLibraryAsync(rootId, itemTypeId, token);

            if (module is not null)
            {
                PolarionRestItemType itemTypeInfo = new PolarionRestItemType(itemTypeId, rootId, module.Name, module.Extended);
                itemTypeInfo.InitFields<EnumOption>(module,
                    polarionItemTypeField =>
                        IntermediatePropertyTools.GetPolarionNameFromEnumString(polarionItemTypeField.ValueSet.Local) ==
                        IntermediatePropertyTools.FriendlyName);
                _itemTypesById[itemTypeInfo.Id] = itemTypeInfo;
                return itemTypeInfo;
            }
            
            // With no known document location, nothing more is tried and the method returns null
            // for an item type the server does not know.
            if (_documentLocationOpt != DocumentOption.Unknown)
            {
                // Stays empty unless one of the location branches below fills it, so the Contains
                // check further down fails on its own.
                HashSet<string>? existingTypes = new HashSet<string>();
                
                if (_documentLocationOpt == DocumentOption.Workspace)
                {
                    DocumentProjectLocation location =
                        new SystemModuleLocation(rootId, _polarionSetting.DocumentSetting.ModuleFolder, rootId);

                    existingTypes = await _documentHierarchy.GetProjectModuleTypesAsync(location, itemTypeId, token);
                }
                else if (_documentLocationOpt == DocumentOption.ProjectSpace)
                {
                    HashSet<string> projectIds = await _polarionRestClient.GetProjectsAsync(token);

                    // A root that is not one of the server's projects is never searched for module
                    // types, and the result stays empty.
                    if (projectIds.Contains(rootId))
                    {
                        DocumentProjectLocation location =
                            new ProjectModuleLocation(rootId, _polarionSetting.DocumentSetting.ModuleFolder, rootId);

                        existingTypes = await _documentHierarchy.GetProjectModuleTypesAsync(location, itemTypeId, token);

                        // only get module types from document module in project,
                        // only if request for item type was not successful before (if module is null)
                        if (module is null &&
                            !string.IsNullOrEmpty(_configuredProjectDocumentModuleLocation) &&
                            location.DocumentName != _configuredProjectDocumentModuleLocation)
                        {
                            // The configured project document module is searched as a second
                            // location, and its result is added to the first one, so a type found
                            // only in the first module is kept.
                            location = new ProjectModuleLocation(rootId, location.Space, _configuredProjectDocumentModuleLocation);
                            HashSet<string>? configuredTypes = await _documentHierarchy.GetProjectModuleTypesAsync(location, itemTypeId, token);
                            if (configuredTypes != null)
                            {
                                existingTypes ??= new HashSet<string>();
                                existingTypes.UnionWith(configuredTypes);
                            }
                        }
                    }
                }
                else if (_documentLocationOpt == DocumentOption.SpaceName) // Space-Name
                {
                    DocumentProjectLocation location = new PersonalModuleLocation(rootId, _polarionSetting.DocumentSetting.ModuleFolder, rootId);

                    existingTypes = await _documentHierarchy.GetProjectModuleTypesAsync(location, itemTypeId, token);
                }
                else 
                {
                    // Any other location value is a configuration error and stops the lookup
                    // instead of returning null without a word.
                    throw new InvalidOperationException($"Unknown project_location value {_documentLocationOpt}!");
                }

                // A new item type is created only when the type id is among the module types
                // found, so a type id not known to the document hierarchy is never created here.
                if (existingTypes != null && existingTypes.Any() && existingTypes.Contains(itemTypeId))
                {
                    return await CreateItemTypeAsync(rootId, itemTypeId, token);
                }
            }
        } 

        return itemType;
    }
#endif

    /// <summary>
    /// Validate whether the user credentials exist and the user has the right access.
    /// </summary>
    public override async Task<ValidationResult> ValidateCredentialsAsync(CancellationToken token)
    {
#if OTHER_VERSION // the 009 client's GetProjectsAsync returns an OperationResultList, not a HashSet; _polarionProjectLocationOpt, PolarionOption, ProjectLocation and _validProjectLocation exist nowhere
        // Call a stable REST endpoint to validate credentials; on failure this throws AccessManagerException
        HashSet<string>? projects = await _polarionRestClient.GetProjectsAsync(token);

        // If we are on a DOCUMENT project, the root is a document (space/name), not a project.
        // Leave _validProjectLocation as Unknown to allow legacy checks to apply.
        if (_polarionProjectLocationOpt != PolarionOption.SubterraDocument)
        {
            // The project query may return null; treating it as an empty set marks the root as not
            // being a project instead of throwing.
            projects ??= new HashSet<string>();
            _validProjectLocation = projects.Contains(RootId) ? ProjectLocation.IsProject : ProjectLocation.IsNoProject;
        }
#else
        // Call a stable REST endpoint to validate credentials; a refused sign-in reports not connected
        var projects = await _polarionRestClient.GetProjectsAsync(token);
        if (!projects.IsSuccess)
            return new ValidationResult(false, projects.ErrorMessage);
#endif

        return new ValidationResult(true);
    }

#if OTHER_VERSION // repeat of ReadItemsByProjectIdAsync in PolarionRestApiConnector.ReadItemsByProjectId.cs
    protected override async Task ReadItemsByProjectIdAsync(string projectId, string rootEaGuid, CancellationToken cancellationToken)
    {
        // In project mode the root is a project and there is no root document to resolve, so the
        // mapping entry and the document name lookup are skipped.
        if (_polarionProjectLocationOpt != PolarionOption.SubterraProject)
        {
            // used for mapping data
            ItemReferenceCache[ItemRepositoryAccess.GetModuleCacheId(_polarionSetting.RootId, _rootLocationPath)] = projectId;

            // used to determine the location of a linked element outside of a document (in project or personal space)
            NameSpace? documentNameSpace = ModulHelper.GetNameSpaceName(_polarionSetting.RootId);
            string? configuredNameSpace = documentNameSpace?.NameSpaceName;
            // With no name space taken from the root id, the whole root id is used as the document
            // name to look up.
            if (string.IsNullOrEmpty(configuredNameSpace))
            {
                configuredNameSpace = _polarionSetting.RootId;
            }

            DocumentInformation? documentInformation =
                await _polarionRestClient.GetDocumentByNameAsync(projectId, _polarionSetting.DocumentSetting.ModuleFolder, configuredNameSpace, cancellationToken);

            if (documentInformation != null)
            {
                // The document's name on the server replaces the stored location path only when
                // the document is found; otherwise the earlier path stays.
                _rootLocationPath = documentInformation.Name;
            }
        }

        IEnumerable<PolarionRestWorkItem> currentIntermediateWorkItems = await _polarionRestClient
                .GetCurrentWorkItemsAsync(projectId,
                    RootId,
                    _polarionSetting.RevisionFilter,
                    _polarionSetting.DocumentSetting.ModuleFolder,
                    _polarionSetting.DocumentSetting.Relationships,
                    _apiConnector != null, cancellationToken);

        // if this is a component repository, we need the repository as well
        if (_apiConnector != null)
        {
            (_, IModuleProperty<EnumOption> module) = await _polarionRestClient.GetRepositoryLocationAsync(_polarionSetting.RootId, cancellationToken);
            // The component repository gets a synthetic work item keyed by the root id, with the
            // "Repository" item id and the package type, so it is handled like a package among the
            // loaded items.
            IntermediateObjectIdentifier identifier = new IntermediateObjectIdentifier(_polarionSetting.RootId);
            PolarionRestWorkItem componentRepositoryWorkItem = new PolarionRestWorkItem(new WorkItem { Key = new(_polarionSetting.RootId, "Repository") }, identifier);
            componentRepositoryWorkItem.Name = module.Name;
            componentRepositoryWorkItem.TypeReference = module.Id;
            componentRepositoryWorkItem.AdditionalTypeReference = GenericTypes.PackageType;

            // TryAdd keeps an entry that is already present, so loading again does not replace an
            // item that was loaded and possibly changed before.
            _unprocessedWorkItems.TryAdd(identifier, componentRepositoryWorkItem);
        }

        foreach (var currentItem in currentIntermediateWorkItems)
        {
            // Every loaded item is registered with the id mapper before it is queued, so later
            // lookups by id can turn it into a server key.
            _itemIdMapper.AddItem(currentItem.Identifier);
            _unprocessedWorkItems.TryAdd(currentItem.Identifier, currentItem);
        }

        // Cancellation is checked only after all items have been queued; the items read so far
        // stay in the unprocessed set.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.Trace("ReadItemsByProject was canceled.");
            OnCancelledReadingItems(EventArgs.Empty);
            return;
        }

        if (OnReadItemsCompleted == null)
        {
            _logger.Trace("No listener for event OnReadItemsCompleted");
        }
        else
        {
            OnReadItemsCompleted(this, EventArgs.Empty);
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs IPolarionRestClient.GetAllInternalReferenceMapItemFieldAsync, InternalReferenceMapItemFields, Id; nothing built calls it
    private async Task ReadInternalReferenceMapItemFieldsAsync(string projectId, CancellationToken token)
    {
        IEnumerable<string> fields = await _polarionRestClient.GetAllInternalReferenceMapItemFieldAsync(projectId, Id, token);

        foreach (string field in fields)
            base.InternalReferenceMapItemFields.Add(field);
    }
#endif

#if OTHER_VERSION // left out (README): needs ModuleSearchRestRequest, ModuleSearchSortCrit, IPolarionRestClient.GetSearchWorkItemsAsync/ModuleSearchSortOrder, _mappingDataItemKeys; nothing built calls it
    private async Task ReadMappingDataItemKeysAsync(string projectId, string location, CancellationToken token)
    {
        // Backslashes are escaped before quotes, so the backslash added in front of each quote is
        // not doubled again. Example: a\"b becomes a\\\"b.
        string escapedLocation = (location ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
        ModuleSearchRestRequest request = new ModuleSearchRestRequest(projectId, "WorkItem", "configurationServicesLocation:\"" + escapedLocation + "\"", new List<ModuleSearchSortCrit>(_polarionRestClient.ModuleSearchSortOrder));

        foreach (WorkItem item in await _polarionRestClient.GetSearchWorkItemsAsync(request, token))
            _mappingDataItemKeys.Add(item.Key);
    }
#endif

#if OTHER_VERSION // left out (README): needs PolarionRestWorkItem, PolarionRestDocument, FindDocumentAsync, GetUpdatedWorkItemAsync, IItem.HasChanges, IPolarionRestClient.GetCurrentDocumentAsync; nothing built calls it
    private async Task<IItem<string>?> ReloadItemAsync(string id, CancellationToken token)
    {
        IItem<string> item = await LoadItemByIdAsync(id, token);

        // A null item is only logged, and the method returns null for it.
        if (item != null)
        {
            // Items with pending changes are returned as they are; only unchanged items are
            // fetched fresh from the server.
            if (!item.HasChanges)
            {
                if (item is PolarionRestWorkItem workItem)
                {
                    // Cancellation is checked before the key is recorded as redirected, so a
                    // cancelled reload leaves the redirect set as it was.
                    if (token.IsCancellationRequested)
                    {
                        return null;
                    }

                    // The key is recorded before the query, so it stays marked even when the query
                    // then returns no work item.
                    _redirectedWorkItemIds.Add(workItem.Key);
                    WorkItem? updatedWorkItem = await GetUpdatedWorkItemAsync(_polarionSetting.ProjectId, workItem.Key.ItemId, token, true);

                    if (updatedWorkItem == null)
                    {
                        _logger.Warn("No updated workitem returned from query for workItemWithId:" + workItem.Key);
                        return null;
                    }

                    // The refreshed work item keeps the old identifier, so mappings built on that
                    // identifier still match.
                    return new PolarionRestWorkItem(updatedWorkItem, workItem.Identifier);
                }

                if (item is PolarionRestDocument document)
                {
                    (_, DocumentProjectLocation? location) = await FindDocumentAsync(id, token);

                    if (location != null)
                    {
                        item = await _polarionRestClient.GetCurrentDocumentAsync(location, token);
                    }
                    else
                    {
                        _logger.Warn($"No location found for document with id {id}");
                    }

                    // The text box is cleared on the cached document object, while the freshly
                    // loaded document is what gets returned when a location was found.
                    document.TextBox.Content = string.Empty;
                    document.TextBox.Type = string.Empty;
                    return item;
                }
            }
            else
            {
                return item;
            }
        }
        else
        {
            _logger.Warn("No item for id parameter " + id + " returned from program.");
        }

        return default;
    }
#endif

#if OTHER_VERSION // repeat of LoadItemByIdAsync in PolarionRestApiConnector.ItemLoading.cs
    /// <inheritdoc />
    protected override async Task<IItem<string>> LoadItemByIdAsync(string id, CancellationToken token, bool throwException = true)
    {
        // Lookups go through the cache first: unprocessed items, then item types, and only after
        // that the server.
        if (_unprocessedWorkItems.TryGetValue(id, out IItem<string>? item))
            return item;

        if (_itemTypesById.ContainsKey(id))
            return _itemTypesById[id];

        // On export the id is turned into a server key and the item is reloaded from the server
        // instead of being loaded by id.
        if (_isExport)
        {
            KeyWorkItem key = await _itemIdMapper.GetKeyOrEmptyAsync(id, token);

            WarnIfKeyIsUnknown(id, key);

            IItem<string>? reloadedItem = await ReloadItemAsync(key.ItemId, token);
            // The reload can return null, which is passed on to the caller despite the non-null
            // return type.
            return reloadedItem!;
        }

        // Every project API setting other than ExperimentalV3 falls back to the Experimental items
        // API for this lookup.
        ItemsApi? experimentalItemApi = _polarionSetting.ProjectApi is ItemsApi.ExperimentalV3 ? ItemsApi.ExperimentalV3 : ItemsApi.Experimental;

        // Without a revision in the filter, a null revision asks for the current state of the
        // item.
        Nullable<DateTime> revision = !_polarionSetting.RevisionFilter.HasRevision
            ? null
            : _polarionSetting.RevisionFilter.ToRevision;

        PolarionRestWorkItem? polarionRestWorkItem =
            await _polarionRestClient.GetWorkItemByIdAsync(Caching, id, revision, false, experimentalItemApi, token);

        if (polarionRestWorkItem != null)
        {
            _itemIdMapper.AddItem(polarionRestWorkItem.Identifier);
            item = polarionRestWorkItem;
            // The fetched work item is cached under the id it was asked for, so the next lookup of
            // the same id is served from the cache.
            _unprocessedWorkItems[id] = polarionRestWorkItem;
            return item;
        }

        PolarionRestDocument? polarionRestDocument;

        // In project mode documents are addressed by project id; otherwise the document has to be
        // located in the hierarchy first.
        if (ProjectLocation == PolarionOption.SubterraProject)
        {
            polarionRestDocument = await _polarionRestClient.GetDocumentAsync(Caching, _polarionSetting.ProjectId, id, revision, token);
        }
        else
        {
            (_, DocumentProjectLocation? location) = await FindDocumentAsync(id, token);

            if (location != null)
            {
                polarionRestDocument = await _polarionRestClient.GetDocumentAsync(Caching, location, id, revision, token);
            }
            else
            {
                _logger.Warn($"No location found for document with id {id}");
                polarionRestDocument = null;
            }
        }

        if (polarionRestDocument != null)
        {
            item = polarionRestDocument;
            (_documentModuleTitleToId, _documentIdToModuleTitle) = _documentHierarchy.Translations;
            _unprocessedWorkItems[id] = polarionRestDocument;
            return item;
        }

        // With throwException false, a missing id returns null instead of raising
        // KeyNotFoundException.
        if (throwException)
        {
            throw new KeyNotFoundException($"Cannot find id {id} on server {_polarionSetting.ProjectId} - check if the config is correct and user is authorized to read the id.");
        }

        return default;
    }
#endif

#if OTHER_VERSION // repeat of LoadItemByKeyAsync in PolarionRestApiConnector.ItemLoading.cs
    /// <inheritdoc />
    protected override async Task<IItem<string>?> LoadItemByKeyAsync(string key, CancellationToken token)
    {
        if (string.IsNullOrEmpty(key))
            return null;

        WorkItem? workItem;

        // Temporary keys are swapped for the server id when the server knows one; otherwise the
        // temporary key is parsed as it is.
        if (key.Contains("@tmp"))
        {
            key = await _polarionRestClient.GetItemIdByTempItemIdAsync(key, token) ?? key;
        }

        // Only keys that parse and name the work item type are fetched; any other key is logged
        // and gives null.
        if (Keys.TryParse(key, out KeyWorkItem keyWorkItem) && keyWorkItem.Valid == WorkItem.WorkItemType)
        {
            workItem = await _polarionRestClient.GetSingleWorkItemAsync(keyWorkItem, token);
        }
        else
        {
            _logger.Error($"Unable to retrieve workItem for key '{key}'.");
            return null;
        }

        if (IsWorkItemValid(workItem))
        {
            IntermediateObjectIdentifier identifier = new IntermediateObjectIdentifier(workItem.Attributes.Id);
            return new PolarionRestWorkItem(workItem, identifier);
        }

        return null;
    }
#endif

#if OTHER_VERSION // left out (README): needs a base CreateItemTypeAsync, PolarionRestItemType, ModuleProperty<>, ModuleTypeArray, PolarionOption, PolarionRestTypeBuilder.BuildModuleTypeAsync/CreatePolarionTypeAsync, IPolarionRestClient.GetModuleTypeAsync, WriteErrorToHtmlFile; nothing built calls it
    /// <inheritdoc />
    protected override async Task<IItemType<string>?> CreateItemTypeAsync(string rootId, string itemTypeId, CancellationToken token)
    {
        // Plain work item and document types are registered without a server lookup, under the
        // unknown module type.
        if (isWorkItemType(itemTypeId) ||
            isDocumentType(itemTypeId))
        {
            return _itemTypesById[itemTypeId] = new PolarionRestItemType(itemTypeId, rootId, itemTypeId, ModuleTypeArray.UnknownType);
        }

        IModuleProperty<EnumOption>? moduleProperty = await _polarionTypeBuilder.GetTypeLibraryAsync(rootId, itemTypeId, token);

        if (moduleProperty is null)
        {
            // the work item does not exist (yet)
            if (_itemTypesById.TryGetValue(itemTypeId, out IItemType<string>? itemType))
                return itemType;

            if (_polarionProjectLocationOpt != PolarionOption.SubterraProject)
            {
                PolarionRestItemType polarionRestItemType = new PolarionRestItemType(itemTypeId, rootId, itemTypeId, ModuleTypeArray.UnknownType);
                // Cached before the module is built, so lookups for this type during the build
                // find it.
                _itemTypesById[itemTypeId] = polarionRestItemType;

                // The type counts as having a module only when the server returns a module type
                // with a predefined kind; a null response counts as none.
                bool hasModule = (await _polarionRestClient.GetModuleTypeAsync(_polarionSetting.ProjectId, rootId, itemTypeId, token))?.ModulePredefinedKind != null;

                IModuleProperty<EnumOption>? property = await _polarionTypeBuilder.BuildModuleTypeAsync(polarionRestItemType, _documentHierarchy, true, hasModule, token);

                if (property is not null)
                {
                    _itemTypesById[itemTypeId] = polarionRestItemType;
                    return polarionRestItemType;
                }
                else
                {
                    string possibleModuleLocations = _polarionSetting.DocumentSetting.ModuleFolder;
                    if (!string.IsNullOrEmpty(_configuredProjectDocumentModuleLocation))
                    {
                        possibleModuleLocations += $" or {_configuredProjectDocumentModuleLocation}";
                    }

                    // Both guidance texts are logged, because the log cannot tell whether the
                    // project or the workspace location was meant.
                    string projectGuidance = $"Please, check that the type {itemTypeId} is available in the working module hierarchy - {possibleModuleLocations}, or choose proper project_location as a adapter parameter.";
                    string workspaceGuidance = $"Please, check that the type {itemTypeId} is available in the module hierarchy - {_polarionSetting.DocumentSetting.ModuleFolder}.";

                    _logger.Warn(projectGuidance);
                    _logger.Warn(workspaceGuidance);
                }
            }
            // to be sure the id is passed
            moduleProperty = new ModuleProperty<EnumOption>() { Id = itemTypeId };

            // With SkipInvalidElements a temporary type is created and the problem is at most
            // written to the error file; without it the export stops.
            if (SkipInvalidElements)
            {
                if (WriteErrorsProject)
                {
                    await WriteErrorToHtmlFile(
                        $"Element with GUID {itemTypeId} could not be found on server! Creating temporary item! This might lead to unwanted elements and must be checked after export is finished!");
                }
            }
            else
            {
                throw new NullReferenceException($"Element with GUID {itemTypeId} could not be found on server! Maybe deleted or not synced properly? Run backward sync!");
            }
        }

        // Every path that reaches this line, a placeholder one included, overwrites the cached
        // entry with the type the builder creates.
        return _itemTypesById[itemTypeId] = await _polarionTypeBuilder.CreatePolarionTypeAsync(moduleProperty, token);
    }
#endif

    /// <summary>
    /// A work item counts as valid only with a project id, an item id and an attribute id; each
    /// missing part is logged with its own message.
    /// </summary>
    private bool IsWorkItemValid(WorkItem? workItem)
    {
        if (workItem is null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(workItem.Key.ProjectId))
        {
            _logger.Warn("IsWorkItemValid() - workItem.Key.ProjectId is null or empty (" + RootId + ")");
            return false;
        }

        if (string.IsNullOrEmpty(workItem.Key.ItemId))
        {
            _logger.Warn("IsWorkItemValid() - workItem.Key.Id is null or empty (" + RootId + ")");
            return false;
        }

        if (string.IsNullOrEmpty(workItem.Attributes?.Id))
        {
            _logger.Warn($"IsWorkItemValid() - workItem.Attributes.Id is null or empty ({workItem.Key})");
            return false;
        }

        return true;
    }

#if OTHER_VERSION // left out (README): needs ExportFile, PolarionOption, PolarionProperty, ProjectLocation, IPolarionRestClient.GetDocumentHtmlContentAsync/IsXidFieldAvailable, IPolarionRestApiSetting.Language; built: GetLocationDocumentTitle in PolarionRestApiConnector.Rest.cs
    protected override async Task<string?> GetLocationDocumentTitle(string projectId, CancellationToken cancellationToken)
    {
        string title = string.Empty;

        // A missing export file is checked up front, because the title source depends on its
        // export location.
        if (ExportFile is null)
        {
            throw new ArgumentNullException
            ("_exportFile.ExportLocation", "export location is null");
        }

        // In project mode no document title applies, and the empty title is returned.
        if (false.Equals(ProjectLocation == PolarionOption.SubterraProject))
        {
            HtmlDocument? doc =
                    await _polarionRestClient.GetDocumentHtmlContentAsync(projectId, LocationDocumentId, cancellationToken);

            // Text in the document's HTML content wins; the configured export location is used
            // only when that text is empty.
            if (!string.IsNullOrEmpty(doc?.DocumentNode?.InnerText))
            {
                title = doc?.DocumentNode?.InnerText;
            }
            else
            {
                // The title comes from the export location: the root id itself for the name, or
                // the document's number or title attribute read from the server.
                if (true.Equals(ExportFile?.ExportLocation.Equals(LocationDocumentOption.DocumentName)))
                {
                    title = RootId;
                }
                else if (true.Equals(ExportFile?.ExportLocation.Equals(LocationDocumentOption.DocumentNumber)))
                {
                    title = await _projectLocation.FindAttributePropertyValueAsync(PolarionProperty.Number,
                        _polarionSetting.Language, _polarionSetting.ProjectId, RootId,
                        _polarionSetting.DocumentSetting.ModuleFolder, _polarionRestClient.IsXidFieldAvailable,
                        cancellationToken);
                }
                else if (true.Equals(ExportFile?.ExportLocation.Equals(LocationDocumentOption.DocumentTitle)))
                {
                    title = await _projectLocation.FindAttributePropertyValueAsync(PolarionProperty.Title,
                        _polarionSetting.Language, _polarionSetting.ProjectId, RootId,
                        _polarionSetting.DocumentSetting.ModuleFolder, _polarionRestClient.IsXidFieldAvailable,
                        cancellationToken);
                }
                else
                {
                    throw new Exception(@"This is impossible!");
                }
            }
        }

        return title;
    }
#endif

#if OTHER_VERSION // left out (README): needs IPolarionRestClient.GetExternalIdAsync; built: FindItemExternalIdByGuidAsync in PolarionRestApiConnector.Rest.cs
    public override async Task<string?> FindItemExternalIdByGuidAsync(string referenceTargetGuid, CancellationToken token, bool throwException = false)
    {
        string? result = await _polarionRestClient.GetExternalIdAsync(referenceTargetGuid, token);

        return result;
    }
#endif

#if OTHER_VERSION // repeat of GetProjectsAsync in PolarionRestApiConnector.ProjectsAndTypes.cs
    public override async Task<IProject<string>[]> GetProjectsAsync(CancellationToken token = default)
    {
        HashSet<string> projectList = await _polarionRestClient.GetProjectsAsync(token);

        List<IProject<string>> result = new List<IProject<string>>();

        foreach (string project in projectList)
            result.Add(new RestPolarionProject(project));

        return result.ToArray();
    }
#endif

#if OTHER_VERSION // left out (README): needs IPolarionRestClient.GetAllLinkRolesAsync, PolarionOption, ExportedLinkRoles; built: GetAllLinkRolesAsync in PolarionRestApiConnector.Rest.cs
    /// <inheritdoc />
    public override async Task<Result<HashSet<string>>> GetAllLinkRolesAsync(CancellationToken token)
    {
        HashSet<string> links = new HashSet<string>();

        // Link roles are read from the server only in project mode; otherwise only the roles found
        // during export are returned.
        if (_polarionProjectLocationOpt == PolarionOption.SubterraProject)
        {
            links = await _polarionRestClient.GetAllLinkRolesAsync(token);
        }

        // Combine with export-time discovered roles (if any)
        if (ExportedLinkRoles != null && ExportedLinkRoles.Count > 0)
        {
            // Concatenating into a new set removes roles found both on the server and during
            // export.
            links = new HashSet<string>(links.Concat(ExportedLinkRoles));
        }

        return new Result<HashSet<string>>(links);
    }
#endif

#if OTHER_VERSION // repeat of SyncWriteTasksAsync in PolarionRestApiConnector.SyncWriteTasksAsync.cs
    /// <inheritdoc/>
    public override async Task SyncWriteTasksAsync(PreparedWriteTasks preparedTasks, IReaderData<string> readerData, CancellationToken token = default)
    {
        // The set is created before any write runs, so roles can be collected into it during the
        // writes.
        ExportedLinkRoles ??= new HashSet<string>();

        await ExecuteElementWriteTasksAsync(preparedTasks.ElementWriteTasks, readerData, token);

        // The queued post and patch requests are cleared after the element writes, so none of them
        // are sent again in the next sync.
        _postItems.Clear();
        _patchItems.Clear();

        await ExecuteDeleteTasksAsync(preparedTasks.ElementDeleteTasks, token);

        // Missing modules are created only when the export file is known and is not in HTML
        // format; a null export file skips this step.
        if (false.Equals(ExportFile?.IsHtmlFormat))
        {
            string? projectLocationDocument = await GetLocationDocumentTitle(_polarionSetting.ProjectId, token);
            await _documentHierarchy.CreateMissingModulesAsync(DocumentModule.ExportParts, ModuleFolder, projectLocationDocument, token);
        }
    }
#endif

    /// <inheritdoc />
    protected override Task<string> ExecuteCreateTaskAsync(IWriteTask task, IReaderData<string> readerData, CancellationToken token)
    {
        IIntermediateObject intermediate = ((IElementWriteTask)task).IntermediateObject;
        string itemTypeId = task.MetaInfo.GetInfoTag("PolarionType");

        // A task whose item type is not cached is reported as a sync error and queues no request.
        if (!_itemTypesById.TryGetValue(itemTypeId, out IItemType<string>? itemType))
        {
            AddSyncResult(new SyncItemResult<string>(intermediate.Identifier.Id, itemTypeId, $"Item type '{itemTypeId}' not found.", SyncOperation.Add, SyncResult.Error));
            return Task.FromResult(string.Empty);
        }

        // The request is queued here; the property values and the back-link below are added to it
        // after it is queued.
        ItemPostRequest request = _postItems.AddPost(itemType.Id, task.IntermediateObjectGuid.Id, task);

        List<string> syncResults = new List<string>();

        // The key property is left out because the server assigns the work item key.
        SetWorkItemProperties(request, intermediate.PropertyBag.Where(p => p.Name != nameof(NativeField.id)), itemType, syncResults);

        foreach (string result in syncResults)
        {
            AddSyncResult((new SyncItemResult<string>(intermediate.Identifier.Id, itemType.Name, result, SyncOperation.Add, SyncResult.Error)));
        }

        // The ref_ext hyperlink points back to the model element and is added only when a link
        // could be built for its guid.
        string? link = base.EALinkGenerator.BuildEALink(task.IntermediateObjectGuid.Id);

        if (!string.IsNullOrEmpty(link))
        {
            List<WorkItemHyperlinks> hyperlinks = new List<WorkItemHyperlinks>
            {
                new WorkItemHyperlinks()
                {
                    Role = "ref_ext",
                    Uri = link
                }
            };

            request!.AddAttributeValue("hyperlinks", hyperlinks.ToArray());
        }

        // An empty result is returned because the new work item gets its id only after the queued
        // request is sent.
        return Task.FromResult(string.Empty);
    }

    private bool SetWorkItemProperties(ItemRequest request, IEnumerable<IntermediateProperty> properties, IItemType<string> itemType, List<string> syncResults, RestPolarionItem? existingItem = null)
    {
        bool propertyWasSet = true;
        bool changed = false;

        HashSet<IntermediateProperty> changedProperties = new HashSet<IntermediateProperty>();

        foreach (IntermediateProperty property in properties)
        {
            if (NonFieldPropertyNames.Contains(property.Name))
                continue;

            // Only properties whose value was actually set are counted as changed.
            if (true == SetWorkItemProperty(request, property.Name, property.Value, itemType, syncResults, existingItem))
            {
                changedProperties.Add(property);
                changed |= propertyWasSet;
            }
        }

        _logger.Debug($"SetWorkItemProperties({request.Key}) - changed {changedProperties.Count} properties: {string.Join(", ", changedProperties.Select(p=>p.Name))} ");

        return changed;
    }

    private bool SetWorkItemProperty(ItemRequest request, string propertyName, string propertyValue, IItemType<string> itemType, List<string> syncResults, RestPolarionItem? existingItem = null)
    {
        bool result = false;

        if (NonFieldPropertyNames.Contains(propertyName))
            return result;

        // Property names unknown to the item type are logged and skipped instead of failing the
        // whole request.
        if (!itemType.TryGetFieldByServerName(propertyName, out IItemField<string>? itemField))
        {
            _logger.Warn("propertyName '" + propertyName + "' does not exist.");
            return false;
        }

        // Read-only fields are left out of the request without a warning.
        if (itemField.ReadOnly)
        {
            return false;
        }

        _logger.Trace($"update field: id:{request.Key}, field:{propertyName} value:{propertyValue}");
        result = SetFieldValue(request, propertyName, propertyValue, itemField, syncResults, existingItem);

        return result;
    }


}
