#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Connector.Logging;
#endif
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Reader;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Extensions;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;

using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Exceptions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ObjectStore;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.MetaInfo;
#endif
using MelteBex.WeltaTro.Contracts.ModelReaders;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.ModelWriters;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.Reference;
#endif

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
#if OTHER_VERSION // WorkItem.WorkItemRelationships is a class (009), not a namespace
using AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem.WorkItemRelationships;
#else
using static AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem.WorkItemRelationships;
#endif
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Common.Connector.Contract;


namespace AlraNex.Connect.Polarion.WeltaTro.Adapter
{
    public class Reader : ApiReader<string>, IModelReader
    {
        private readonly ISyncIssueResolver<string>? _issueResolver;
        private readonly IPolarionRestApiSetting _polarionSettings;

        public override ModelMetadata Metadata => new("Polarion", $"{_polarionSettings.ExternalId}, {_polarionSettings.DocumentSetting?.LocationDocument}", true);
        
        public Reader(IApiConnector<string> apiConnector, string rootEAGuid, IPolarionRestApiSetting polarionSettings, ISyncIssueResolver<string>? issueResolver = null, CancellationToken cancellationToken = default) : base(apiConnector, rootEAGuid, cancellationToken)
        {
            _polarionSettings = polarionSettings;
            this._issueResolver = issueResolver;
        }
        
        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            using (_initLock.Lock(_cancellationToken))
            {
                if (!_isInitialized)
                {
                    var pStartConnect = _apiConnector.LoadAllData(this._rootEaGuid, maxConcurrent: 3, cancellationToken: this._cancellationToken);
                    // The key of the obsolete-items container is set before any CreateObject call,
                    // since CreateObject compares each key against it to flag that container.
                    _polarionSettings.ObsoleteItemsServerUri = FindObsoleteItemsItem()?.Key ?? "";
                    // When a document is configured and no container was found, a fixed name is
                    // used in its place, so ObsoleteItemsServerUri is never left empty in that
                    // case.
                    if (_polarionSettings.DocumentSetting.IsConfigured && string.IsNullOrEmpty(_polarionSettings.ObsoleteItemsServerUri) )
                    {
                        _polarionSettings.ObsoleteItemsServerUri = "RecylceBin";
                    }
                    _cancellationToken.ThrowIfCancellationRequested();
                    this.MapRootItem(_rootEaGuid);
                    pStartConnect?.StepDone();
                    // Item2 is the running ordinal for top-level elements and starts at 1; Item1
                    // is never read in this method.
                    var pWeltaTro = (1, 1);

                    // A search across the whole tree at unlimited depth; any item that already
                    // carries the root GUID causes a PackageElementException, because the root
                    // GUID must belong to the project alone.
                    var queryResult = _apiConnector.RootItem.SearchItemInTree(this._rootEaGuid, uint.MaxValue);


                    if (queryResult is not null)
                    {
                        throw new PackageElementException(queryResult.Key, this._rootEaGuid);
                    }

                    // Items in the recycle bin are skipped here; the SearchAndMapAllItemApi call
                    // below still registers their ids so that references to them can resolve.
                    IEnumerable<RestPolarionItem> packageElements = _rootItem.Children.OfType<RestPolarionItem>().Where(d => d.IsInRecycleBin == false).OrderBy(d => d.SortValue);

                    foreach (var packageElement in packageElements)
                    {
                        // MapCategory must run before CreateObject, because CreateObject writes
                        // SortValue into the "Ordinal" property.
                        MapCategory(pWeltaTro.Item2, packageElement);
                        CreateObject(packageElement);
                        pWeltaTro.Item2++;
                        _cancellationToken.ThrowIfCancellationRequested();
                    }

                    // Only recycle-bin children are mapped here, so their ids are known before
                    // CreateReferences resolves the collected references.
                    SearchAndMapAllItemApi(_rootItem.Children);
                    pStartConnect?.StepDone();
                    // References are built only after every object is mapped, so lookups by
                    // external id find GUIDs for items that appear later in the tree.
                    CreateReferences();
                    pStartConnect?.StepDone();


                    // The flag is set only once every step has finished; a cancellation or
                    // exception leaves it false, and the next call loads everything again.
                    _isInitialized = true;
                }
            }

            // The root identifier is yielded after the lock is released, so callers enumerating
            // lazily never hold the lock.
            yield return _rootItemIdentifier;
        }


        void MapRootItem(string aGuid)
        {
            _rootItem = _apiConnector.RootItem;
            // Nothing is mapped unless the root is a project, and in that case _rootItemIdentifier
            // is left unset.
            if (_rootItem is RestPolarionProject entity)
            {
                var item = entity.CreateIntermediateObjectBuilder(aGuid);
                _rootItemIdentifier = item.Identifier;

                // The title heading key takes precedence over the project key as the external id
                // of the root.
                if (entity.TitleHeading is not null)
                {
                    MapExternalIdToEaGuid(entity.TitleHeading.Key, item.Identifier.Id);
                }
                else
                {
                    MapExternalIdToEaGuid(_rootItem.Key, item.Identifier.Id);
                }

                item.MetaInfo.AddOrUpdateInfoTag("ea_guid", item.Identifier.Id);

                ModelStore.AddOrUpdate(item.ToIntermediateObject());
            }
        }


        void CreateObject(RestPolarionItem aItemApi)
        {
            var item = aItemApi.CreateIntermediateObjectBuilder(null);
            if (aItemApi.Key == _polarionSettings.ObsoleteItemsServerUri)
            {
                item.MetaInfo.SetObsoleteItemsContainer(true);
            }
            
            MapExternalIdToEaGuid(aItemApi.Key, item.Identifier.Id);

		    if (aItemApi.OriginatesFromEa)
            {
                var eaLink = _apiConnector.EALinkGenerator.BuildEALink(item.Identifier.Id);

                // A null hyperlink counts as empty, so an item that came from the design model
                // with no link is always queued for a link update.
                if ((aItemApi.EaHyperlink ?? "") != eaLink)
                {
                    _apiConnector.AddItemWhichNeedsEalinkUpdate(aItemApi.Key);
                }
            }
            
            if (!string.IsNullOrEmpty(aItemApi.SortValue))
            {
	            AddProperty(item, "Ordinal", aItemApi.SortValue);
            }

            if (aItemApi.FieldValues != null)
            {
                // ea_guid is skipped because it is the identity, not a property; the root instead
                // gets it as an info tag.
                foreach (var fieldValue in aItemApi.FieldValues.Where(c => c.Name != "ea_guid"))
                {
                    switch (fieldValue.ItemTypeField.FieldType)
                    {
                        case FieldDataTypes.Lookup:
                            if (fieldValue.Value is ILookupValue<string, EnumOption> enumValue)
                            {
		                        AddProperty(item, fieldValue.ItemTypeField.Id ,enumValue.Value.Name);
                            }
                            else
                            {
                                AddProperty(item, fieldValue.ItemTypeField.Id, string.Empty);
                            }

                            break;
                        case FieldDataTypes.LookupList:
                            if (fieldValue.Value is IEnumerable<ILookupValue<string, EnumOption>> enumTypeValues
                            && fieldValue.ItemTypeField is RestPolarionLookupField)
                            {
                                var valueList = new List<string>();

                                foreach (var typeValue in enumTypeValues)
                                {
                                    valueList.Add(typeValue.Value.Name);
                                }

                                // Names are sorted before joining so the value does not depend on
                                // server order, e.g. {"b","a"} becomes "a,b".
                                AddProperty(item, fieldValue.Name, string.Join(",", valueList.OrderBy(d => d)));
                            }
                            break;

                        case FieldDataTypes.ItemDateTime:
                            if (fieldValue.Value is DateTime dateTime)
                            {
                                // MinValue, like the default in the DateOnly and TimeOnly cases,
                                // is taken as "no value" and no property is added.
                                if(dateTime != DateTime.MinValue)
                                {
                                    // Milliseconds are removed so the round-trip string stays
                                    // stable, e.g. 12:00:00.345 becomes 12:00:00.0000000.
                                    AddProperty(item, fieldValue.ItemTypeField.Id,
                                        $"{dateTime.AddMilliseconds(-dateTime.Millisecond):o}");
                                }
                            }
                            break;

                        case FieldDataTypes.Date:
                            if (fieldValue.Value is DateOnly dateValue)
                            {
                                if (dateValue != default)
                                {
                                    AddProperty(item, fieldValue.ItemTypeField.Id, $"{dateValue:yyyy-MM-dd}");
                                }
                            }
                            break;
                        case FieldDataTypes.Time:
                            if (fieldValue.Value is TimeOnly timeValue)
                            {
                                if (timeValue != default)
                                {
                                    AddProperty(item, fieldValue.ItemTypeField.Id, $"{timeValue.ToInvariantString()}");
                                }
                            }
                            break;
                        case FieldDataTypes.Xhtml:
	                        // HTML is stored as it is, without AddProperty, so a non-string value
	                        // adds nothing rather than an empty string.
	                        if (fieldValue.Value is string xDoc)
		                        item.AddOrUpdateProperty(fieldValue.ItemTypeField.Id, "POLARION",
			                        xDoc);
                            break;

                        default:
                            if (fieldValue.Value is string defaultValue)
                            {
                                AddProperty(item, fieldValue.ItemTypeField.Id, defaultValue);
                            }
                            else
                            {
                                AddProperty(item, fieldValue.ItemTypeField.Id, fieldValue.Value?.ToInvariantString());
                            }
                            break;

                        case FieldDataTypes.ItemText:
                            if (fieldValue.Value is string value)
                            {
	                            AddProperty(item, fieldValue.ItemTypeField.Id,value);
                            }
                            break;
                        case FieldDataTypes.Unknown:
                            string? objValue = null;

                            switch (fieldValue.Value)
                            {
                                case UserItem user:
                                    objValue = user.Id;
                                    break;
                                case UserItem[] users:
                                    if (users.Length > 0)
                                    {
                                        objValue = string.Join(",", users.Select(u => u.Id));
                                    }

                                    break;
                                case CategoryList categories:
                                    if (categories.Data is not null)
                                    {
                                        // Only ids that contain "/" are kept; the last segment
                                        // gets a capital first letter, e.g. "x/draft" becomes
                                        // "Draft".
                                        objValue = string.Join(",", categories.Data.Where(d => d.Id.Contains("/")).Select(d => d.Id.Split("/").LastOrDefault()?.FirstLetterToUpper()));
                                    }

                                    break;
                                case List<IncludeData<CommentAttributes>> comments:
                                    objValue = string.Join(",", comments.Select(c => c.Attributes?.Text?.Value));
                                    break;
                                case ProjectData project:
                                    objValue = project.Data.Id;
                                    break;
                                case null:
                                    break;
                                default:
                                    // An unknown value type is reported as a warning and also
                                    // stored as text, so the object still has the property and the
                                    // read goes on.
                                    _apiConnector.AddSyncResult(new ReadGeneralResult<string>($"Unhandled value type {(fieldValue.Value).ToString()}", SyncResult.Warning));
                                    objValue = $"Unhandled value type {(fieldValue.Value).ToString()}";
                                    break;
                            }

                            AddProperty(item, fieldValue.ItemTypeField.Id ,objValue);
                            break;
                    }
                }
            }

            // The diagram's modification time is stored so that diagram changes show up when the
            // models are compared.
            if (_apiConnector.TryGetDescriptionParsersByExternalId(aItemApi.Key, out IDescriptionParser dp))
            {
                AddProperty(item, "_DiagramModified",$"{dp.ModifiedUtc:o}");
            }

            ModelStore.AddOrUpdate(item.ToIntermediateObject());

            Reference reference = new()
            {
                Name = "Owner",
                SourceId = aItemApi.Key,
                SourceGuid = aItemApi.Identifier.Id,
                TargetId = aItemApi.Parent.Key,
                TargetGuid = aItemApi.Parent.Identifier.Id,
            };

            _references.Add(reference);

            int ordinal = 1;

            // Ordinals restart at 1 for each parent and follow the filtered, sorted order of its
            // children.
            foreach (var child in aItemApi.Children.OfType<RestPolarionItem>().Where(c => c.IsInRecycleBin == false).OrderBy(c => c.SortValue))
            {
                MapCategory(ordinal, child);
                CreateObject(child);
                ordinal++;
            }

            SearchAndMapAllItemApi(aItemApi.Children);

            // Only relations whose two ends are resolved become references, so the Source and
            // Target identifiers are available.
            foreach (var relation in aItemApi.Relations.Where(c => c.ItemsResolved))
            {
                MapExternalIdToEaGuid(relation.SourceKey, relation.Source.Identifier.Id);

                Reference customReference = new()
                {
                    Name = relation.RelationshipTypeName,
                    SourceId = relation.SourceKey,
                    SourceGuid = relation.Source.Identifier.Id,
                    TargetId = relation.TargetKey,
                    TargetGuid = relation.Target.Identifier.Id
                };

                _references.Add(customReference);
            }
        }

        void CreateReferences()
        {
            _logger.Trace($"FixAndAddReferences()");
            // Sorting by GUIDs makes the order of references deterministic, whatever order the
            // tree walk produced.
            foreach (var reference in _references
                         .OrderBy(c => c.SourceGuid)
                         .ThenBy(c=>c.TargetGuid))
            {
				//The source and/or target artifact may not exist in targeted Enterprise Architect model... 
				IntermediateReference edite =new IntermediateReference(
					source:reference.SourceGuid ?? GetInternalEaGuid(reference.SourceId) ?? CreateGuid(reference.SourceId),
					target: reference.TargetGuid ?? GetInternalEaGuid(reference.TargetId) ?? CreateGuid(reference.TargetId),
					groupName: reference.Name
                );

                ModelStore.AddReference(edite);

                _cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Null values are stored as an empty string so every property has a value.
        /// </summary>
        static void AddProperty(IntermediateObjectBuilder item, string aKey, string? aValue)
		{
			item.AddOrUpdateProperty(aKey,"POLARION", aValue ?? string.Empty);
        }

        /// <summary>
        /// Without a document location, items are numbered by position. With one, the last numeric
        /// part of the existing sort value is kept, e.g. "REQ-1.4" gives "4", and otherwise the
        /// position is used. An empty sort value is left unchanged.
        /// </summary>
        void MapCategory(int aOrdinal, RestPolarionItem aItemApi)
        {
	        if (string.IsNullOrEmpty(_polarionSettings.DocumentSetting.LocationDocument))
	        {
		        aItemApi.SetSortValue(aOrdinal.ToString());
		        return;
	        }
			if (!string.IsNullOrEmpty(aItemApi.SortValue))
            {
                // Split by dash ('-') and get the last part
                string value = aItemApi.SortValue;
                if (value.Contains('-'))
	                value = value.Split('-').LastOrDefault() ?? string.Empty;
                
                // split by dot ('.') and get the last part
                if (value.Contains('.'))
	                value = value.Split('.').LastOrDefault() ?? string.Empty;
                
                // Try to parse the value as an integer and set the sort value to it
                if (int.TryParse(value, out int ordinal))
                {
                    aItemApi.SetSortValue(value);
                }
                else
                {
                    aItemApi.SetSortValue(aOrdinal.ToString());
                }
            }
            
        }

        protected override void MapEaToExternalId(string externalId, string eaGuid)
        {
            if (!string.IsNullOrEmpty(eaGuid) && externalId is not null)
            {
                // One GUID that maps to two different external ids is a duplicate. It throws only
                // when a resolver is present and refuses; with no resolver the later id simply
                // replaces the earlier one.
                if (_eaGuidToExternalIds.TryGetValue(eaGuid, out string? value) && !value.Equals(externalId))
                {
                    if (_issueResolver is not null && !_issueResolver.ContinueOnDuplicateGuids(eaGuid, new[] { externalId, value }))
                    {
                        throw new MalformedModelException($"Duplicate GUID '{eaGuid}' found on following item-ids: {externalId}, {value}");
                    }
                }

                // Both immutable maps are replaced, and the later mapping wins in each direction.
                _externalToEaIds = _externalToEaIds.SetItem(externalId, eaGuid);
                _eaGuidToExternalIds = _eaGuidToExternalIds.SetItem(eaGuid, externalId);
            }
        }

        void SearchAndMapAllItemApi(IEnumerable<IItem<string>> aItemApis)
        {
            foreach (var child in aItemApis.OfType<RestPolarionItem>().Where(c => c.IsInRecycleBin == true))
            {
                MapExternalIdToEaGuid(child.Key, child.Identifier.Id);
            }
        }
    }
}
