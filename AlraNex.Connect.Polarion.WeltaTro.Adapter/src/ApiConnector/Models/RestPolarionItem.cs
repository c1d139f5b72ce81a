using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Extensions;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.IconRendering;
#endif
using AlraNex.Connect.Polarion.Components.Models;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
#if OTHER_VERSION // WorkItem is a class (009), not a namespace
using AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem;
#else
using static AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using NLog;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
	[DebuggerDisplay("Id: {Id}, Key: {Key}, Identifier: {Identifier.Id}, Parent: {Parent}")]
	public class RestPolarionItem : ItemBase<string>, IRestPolarionItem
	{
		public const string DEFAULT_PARENT_LINKROLE_ID = "parent";

		private HashSet<KeyWorkItem> _parentKeys;

		protected static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

		private List<ItemKey> _branchedFromStack;

		private string _sortValue;

		private IPolarionApiConnector _apiConnector;

		private static JsonSerializerOptions _serializerOptions = new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
			IgnoreReadOnlyProperties = true,
			UnmappedMemberHandling = System.Text.Json.Serialization.JsonUnmappedMemberHandling.Skip,
		};

		private string _parentLinkRoleId;

		private KeyWorkItem _key;

		private RestPolarionItemType _itemType;

		private KeyWorkItem _polarionKey;

		private KeyDocument _attachedToDocument;

		private WorkItemHyperlinks[] _hyperlinks;

		private string _revision;

		private IUser<string> _lockedBy;

		private bool _isLocked;

		private bool _isInRecycleBin;

		public RestPolarionItem(string projectId, string baseUrl, IPolarionApiConnector apiConnector, string parentLinkRoleId = DEFAULT_PARENT_LINKROLE_ID) : base(projectId, baseUrl)
		{
			_parentKeys = new HashSet<KeyWorkItem>();
			_branchedFromStack = new List<ItemKey>();
			_rootId = projectId;
			_apiConnector = apiConnector;
			_sortValue = string.Empty;
			_key = (KeyWorkItem)string.Empty;
			_parentLinkRoleId = parentLinkRoleId;
		}

		public override string ApiType => "workitems";

		public override string Key => (string)_key;

		public KeyWorkItem PolarionKey { get => _polarionKey; private set => _polarionKey = value; }

		public override string Name
		{
			get
			{
				if (_itemFieldValues.TryGetValue("title", out var itemFieldValue))
				{
					return itemFieldValue.Value as string ?? string.Empty;
				}

				return string.Empty;
			}
		}

		public override string SortValue => _sortValue;

		public void SetSortValue(string sortValue) => _sortValue = sortValue;

		/// <summary>
		/// Children are keyed by Key; adding a different instance with an existing key replaces the
		/// old one, and re-adding the same instance changes nothing.
		/// </summary>
		public override void AddChild(IItem<string> item)
		{
			lock (_lockChildren)
			{
				if (_childrenById.TryGetValue(((IItem<string>)item).Key, out var existingItem))
				{
					if (!ReferenceEquals(existingItem, item))
					{
						_childrenById[((IItem<string>)item).Key] = item;
					}
				}
				else
				{
					_childrenById.Add(((IItem<string>)item).Key, item);
				}
			}
		}

		/// <summary>
		/// Values whose name is not a server field of the item type are dropped without notice. A
		/// repeated name replaces the earlier value.
		/// </summary>
		public override void AddFieldValue(string name, object value)
		{
			ItemFieldValue<string> itemFieldValue = new ItemFieldValue<string>
			{
				Name = name,
				Value = value,
			};
			if (((IItem<string>)this).ItemType.TryGetFieldByServerName(name, out var itemField))
			{
				itemFieldValue.ItemTypeField = itemField;
				_itemFieldValues[name] = itemFieldValue;
			}
		}

		/// <summary>
		/// Only lookup fields are handled. An empty or unknown value still stores an entry with a
		/// null Value, clearing any previous one.
		/// </summary>
		private void SetLookupValue(IItemField<string> field, string value)
		{
			if (field is RestPolarionLookupField restPolarionLookupField)
			{
				ItemFieldValue<string> itemFieldValue = new ItemFieldValue<string>
				{
					Name = field.Name,
				};
				if (!string.IsNullOrEmpty(value) && restPolarionLookupField.TryGetValue(value, out var lookupValue))
				{
					itemFieldValue.Value = lookupValue;
				}

				itemFieldValue.ItemTypeField = field;
				_itemFieldValues[field.Name] = itemFieldValue;
			}
		}

		/// <summary>
		/// Unknown or empty option ids are skipped, so the stored array can be shorter than the
		/// input or empty.
		/// </summary>
		private void SetLookupValues(IItemField<string> field, List<string> values)
		{
			if (field is RestPolarionLookupField restPolarionLookupField)
			{
				ItemFieldValue<string> itemFieldValue = new ItemFieldValue<string>
				{
					Name = field.Name,
				};
				List<ILookupValue<string, EnumOption>> list = new List<ILookupValue<string, EnumOption>>();
				foreach (string item in values)
				{
					if (!string.IsNullOrEmpty(item) && restPolarionLookupField.TryGetValue(item, out var lookupValue))
					{
						list.Add(lookupValue);
					}
				}

				itemFieldValue.Value = list.ToArray();
				itemFieldValue.ItemTypeField = field;
				_itemFieldValues[field.Name] = itemFieldValue;
			}
		}

		public KeyDocument AttachedToDocument { get => _attachedToDocument; private set => _attachedToDocument = value; }

		public WorkItemHyperlinks[] Hyperlinks { get => _hyperlinks; private set => _hyperlinks = value; }

		public string ProjectId => _rootId;

		public string Revision { get => _revision; set => _revision = value; }

		public IUser<string> LockedBy { get => _lockedBy; set => _lockedBy = value; }

		public bool IsLocked { get => _isLocked; set => _isLocked = value; }

		public IEnumerable<string> ParentKeys => _parentKeys.Select((KeyWorkItem x) => (string)x);

		public IEnumerable<ItemKey> BranchedFromStack => _branchedFromStack;

		public bool IsBranched => _branchedFromStack.Any();

		public bool IsInRecycleBin { get => _isInRecycleBin; set => _isInRecycleBin = value; }

		/// <summary>
		/// The identifier is refreshed before use because field values or the branch stack may have
		/// changed since the last read. An override is taken only when its Id is non-empty; an
		/// empty final Id throws, since an intermediate object cannot be matched without one.
		/// </summary>
		public override IntermediateObjectBuilder CreateIntermediateObjectBuilder(Identifier overrideIdentifier = null)
		{
			UpdateIdentifier();
			Identifier identifier = (string.IsNullOrEmpty(overrideIdentifier?.Id) ? _identifier : overrideIdentifier);
			if (string.IsNullOrEmpty(identifier.Id))
			{
				_logger.Error("CreateIntermediateObjectBuilder() - 'Ea_guid' identifier must not be empty - " + ((IItemApi<string>)ItemType).Key + "-item: " + Key);
				throw new ApiConnectorException("'Ea_guid' must not be empty - " + ((IItemApi<string>)ItemType).Key + "-item: " + Key);
			}
			IntermediateObjectBuilder intermediateObjectBuilder = new IntermediateObjectBuilder(identifier);
			intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag("PolarionType", ((IItemApi<string>)ItemType).Key);
			intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag("polarion_id", base.Uri);
			intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag("ea_guid", identifier.Id);
			intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag("id", base.Id.ToString());
			intermediateObjectBuilder.MetaInfo.SetOriginatesFromEa(_originatesFromEa);
			intermediateObjectBuilder.AddOrUpdateProperty("description", "POLARION", base.Description);
			intermediateObjectBuilder.AddOrUpdateProperty("uri", "POLARION", base.Uri);
			intermediateObjectBuilder.AddOrUpdateProperty("author", "POLARION", ((IItemApi<string>)CreatedBy).Id);
			return intermediateObjectBuilder;
		}

		/// <summary>
		/// Fills this item from one REST work item. The type must be resolved before the field
		/// loops, because both loops look up fields through _itemType; a missing type id throws.
		/// The identifier is rebuilt at the end so that ea_guid and any branch path read here are
		/// taken into account.
		/// </summary>
		public async Task ReadRestFieldValuesAsync(WorkItem apiWorkItem, IPolarionRestClient polarionRestClient, uint? maxDiagramWidth, CancellationToken token = default(CancellationToken))
		{
			// Items of the connector's root project keep the plain id; items of other projects get
			// the project prefix, e.g. project "P2" and id "R-7" give "P2|R-7", so ids from
			// several projects stay distinct.
			if (((IApiConnector<string>)_apiConnector).RootId.Equals(_rootId))
			{
				Id = apiWorkItem.Attributes.Id;
			}
			else
			{
				Id = _rootId + "|" + apiWorkItem.Attributes.Id;
			}

			SetUri(apiWorkItem.Key);
			_key = apiWorkItem.Key;
			PolarionKey = _key;
			CreatedBy = (IUser<string>)PolarionUserDirectory.GetOrAddUser(apiWorkItem.Relationships.Author?.Data?.Id);
			CreatedOn = apiWorkItem.Attributes.Created;
			ModifiedOn = apiWorkItem.Attributes.Updated;
			AttachedToDocument = (KeyDocument)apiWorkItem.Relationships.Module.Data.Id;
			Hyperlinks = apiWorkItem.Attributes.Hyperlinks;
			EaHyperlink = apiWorkItem.Attributes.Hyperlinks?.FirstOrDefault((WorkItemHyperlinks x) => EALinkGenerator.IsEaHyperlink(x.Uri))?.Uri;
			Revision = apiWorkItem.Revision;
			if (!string.IsNullOrEmpty(apiWorkItem.Attributes.Type))
			{
				ItemType = await _apiConnector.GetOrAddItemTypeByIdAsync(PolarionKey.ProjectId, apiWorkItem.Attributes.Type, token);
				_itemType = (RestPolarionItemType)ItemType;
			}
			else
			{
				throw new ApiConnectorException("Polarion webApiWorkitem.type.id-property is null or empty.");
			}

			// The attachment references on the work item are replaced by the full attachment list,
			// fetched only when at least one reference exists, so the description parser below
			// sees complete attachment data.
			if (apiWorkItem.Relationships.Attachments.Data.Any())
			{
				OperationResultList<AttachmentItem> operationResultList = await polarionRestClient.GetAttachmentsByWorkItemAsync(apiWorkItem.Key, token);
				apiWorkItem.Relationships.Attachments.Data = operationResultList.Items.ToArray();
			}

			PolarionDescriptionParser polarionDescriptionParser = new PolarionDescriptionParser(apiWorkItem, maxDiagramWidth);
			Description = polarionDescriptionParser.DescriptionText;
			((IApiConnector<string>)_apiConnector).AddDescriptionParsersByExternalId((string)apiWorkItem.Key, (IDescriptionParser)polarionDescriptionParser);
			foreach (IItemField<string> field in _itemType.Fields)
			{
				token.ThrowIfCancellationRequested();
				// Only custom fields are read in this loop; native fields are handled by the
				// NativeField loop below.
				if (!(field is IPolarionRestCustomField polarionRestCustomField))
				{
					continue;
				}

				// A custom field may arrive either as a plain attribute value or as a relationship
				// entry; the branches below check both, preferring the attribute when both are
				// present.
				bool hasCustomValue = apiWorkItem.Attributes.CustomFields.TryGetValue(((IItemApi<string>)field).Id, out var value);
				bool hasRelationship = apiWorkItem.Relationships.AdditionalData.ContainsKey(((IItemApi<string>)field).Id);
				switch (field.FieldType)
				{
					case FieldDataTypes.Unknown:
						break;
					case FieldDataTypes.Integer:
						{
							// An absent value falls back to the field's default, which may itself
							// be null.
							int? intValue = ((value.ValueKind != JsonValueKind.Undefined) ? new int?(value.GetInt32()) : (int?)(polarionRestCustomField?.DefaultValue));
							AddFieldValue(((IItemApi<string>)field).Key, intValue);
							break;
						}
					case FieldDataTypes.Float:
						{
							double? doubleValue = ((value.ValueKind != JsonValueKind.Undefined) ? new double?(value.GetDouble()) : (double?)(polarionRestCustomField?.DefaultValue));
							AddFieldValue(((IItemApi<string>)field).Key, doubleValue);
							break;
						}
					case FieldDataTypes.Lookup:
						// This lookup case stores an entry even when nothing is set, so the field
						// value always exists with a null lookup.
						if (!hasCustomValue && !hasRelationship)
						{
							SetLookupValue(field, (string)null);
							break;
						}

						if (hasCustomValue)
						{
							string lookupId = ((value.ValueKind != JsonValueKind.Undefined) ? value.GetString() : (string)(polarionRestCustomField?.DefaultValue));
							if (lookupId != null)
							{
								SetLookupValue(field, lookupId);
							}
							else
							{
								SetLookupValue(field, (string)null);
							}
						}
						else if (hasRelationship)
						{
							string relatedId = apiWorkItem.Relationships.AdditionalData[((IItemApi<string>)field).Id]["data"]?["id"]?.GetValue<string>();
							if (!string.IsNullOrEmpty(relatedId))
							{
								// Relationship ids may be multipart keys; only the item-id part
								// matches the lookup options.
								if (KeyUtility.IsMultipartKey(relatedId))
								{
									string itemId = KeyUtility.ExtractPartFromKey(IdPart.Second, relatedId);
									SetLookupValue(field, itemId);
								}
								else
								{
									SetLookupValue(field, relatedId);
								}
							}
							else
							{
								SetLookupValue(field, (string)null);
							}
						}

						break;
					case FieldDataTypes.LookupList:
						{
							List<string> list = new List<string>();
							if (!hasCustomValue && !hasRelationship)
							{
								// With neither attribute nor relationship, the default option
								// becomes the single selected value, if one is defined.
								if (polarionRestCustomField?.DefaultValue is EnumOption { Id: var id })
								{
									list.Add(id);
								}
							}
							else if (hasCustomValue)
							{
								if (value.ValueKind == JsonValueKind.Array)
								{
									foreach (JsonElement current in value.EnumerateArray())
									{
										list.Add(current.GetString());
									}
								}
								else if (polarionRestCustomField?.DefaultValue is EnumOption { Id: var defaultOptionId })
								{
									list.Add(defaultOptionId);
								}
							}
							else if (hasRelationship)
							{
								JsonArray jsonArray = apiWorkItem.Relationships.AdditionalData[((IItemApi<string>)field).Id]["data"]?.AsArray();
								if (jsonArray != null)
								{
									foreach (JsonNode relatedEntry in jsonArray)
									{
										string relatedKey = relatedEntry["id"].ToString();
										if (relatedKey != null)
										{
											// Relationship ids carry a prefix before the first
											// "/"; the option id is the rest. Without a "/",
											// IndexOf returns -1 and the whole id is kept.
											string optionId = relatedKey.Substring(relatedKey.IndexOf("/") + 1);
											list.Add(optionId);
										}
									}
								}
							}

							SetLookupValues(field, list);
							break;
						}
					case FieldDataTypes.Datetime:
						{
							if (value.ValueKind == JsonValueKind.Undefined)
							{
								AddFieldValue(((IItemApi<string>)field).Key, (polarionRestCustomField != null && polarionRestCustomField.DefaultValue != null) ? (DateTime?)polarionRestCustomField.DefaultValue : null);
								break;
							}

							string dateTimeString = value.GetString();
							// The original string is stored, not the parsed DateTime; unparsable
							// text leaves the field unset.
							if (DateTime.TryParse(dateTimeString, out var _))
							{
								AddFieldValue(((IItemApi<string>)field).Key, dateTimeString);
							}

							break;
						}
					case FieldDataTypes.Date:
						{
							if (value.ValueKind == JsonValueKind.Undefined)
							{
								if (polarionRestCustomField != null && polarionRestCustomField.DefaultValue != null)
								{
									object defaultValue = polarionRestCustomField.DefaultValue;
									if (defaultValue is string defaultText)
									{
										if (DateOnly.TryParse(defaultText, CultureInfo.InvariantCulture, out var parsedDefault))
										{
											// A default may be a string, DateTime or DateOnly;
											// each is reduced to year, month and day. Any other
											// default type stores nothing.
											AddFieldValue(((IItemApi<string>)field).Key, new DateOnly(parsedDefault.Year, parsedDefault.Month, parsedDefault.Day));
										}

										break;
									}

									if (defaultValue is DateTime defaultDateTime)
									{
										DateTime defaultDate = defaultDateTime.Date;
										AddFieldValue(((IItemApi<string>)field).Key, new DateOnly(defaultDate.Year, defaultDate.Month, defaultDate.Day));
										break;
									}

									if (defaultValue is DateOnly defaultDateOnly)
									{
										AddFieldValue(((IItemApi<string>)field).Key, new DateOnly(defaultDateOnly.Year, defaultDateOnly.Month, defaultDateOnly.Day));
										break;
									}

									break;
								}

								AddFieldValue(((IItemApi<string>)field).Key, (object)null);
							}
							else if (DateOnly.TryParse(value.GetString(), out var result))
							{
								AddFieldValue(((IItemApi<string>)field).Key, result);
							}

							break;
						}
					case FieldDataTypes.Time:
						{
							if (value.ValueKind == JsonValueKind.Undefined)
							{
								// Only a DateTime default is turned into a time; seconds are kept
								// and fractions dropped.
								if (polarionRestCustomField?.DefaultValue is DateTime defaultTime)
								{
									AddFieldValue(((IItemApi<string>)field).Key, new TimeOnly(defaultTime.Hour, defaultTime.Minute, defaultTime.Second));
								}
								else
								{
									AddFieldValue(((IItemApi<string>)field).Key, (object)null);
								}
							}
							else if (TimeOnly.TryParse(value.GetString(), out var timeResult))
							{
								AddFieldValue(((IItemApi<string>)field).Key, timeResult);
							}

							break;
						}
					case FieldDataTypes.Boolean:
						{
							bool? boolValue = ((value.ValueKind != JsonValueKind.Undefined) ? new bool?(value.GetBoolean()) : (bool?)(polarionRestCustomField?.DefaultValue));
							// A missing value with no usable bool default ends up as true.
							if (!boolValue.HasValue)
							{
								if (polarionRestCustomField.DefaultValue != null)
								{
									boolValue = polarionRestCustomField.DefaultValue as bool?;
								}

								if (!boolValue.HasValue)
								{
									boolValue = true;
								}
							}

							AddFieldValue(((IItemApi<string>)field).Key, boolValue ?? true);
							break;
						}
					case FieldDataTypes.Xhtml:
						{
							if (value.ValueKind == JsonValueKind.Undefined)
							{
								break;
							}

							Description description = JsonSerializer.Deserialize<Description>(value, _serializerOptions);
							// HTML text is converted to formatted plain text; other content types
							// are stored as they are.
							AddFieldValue(((IItemApi<string>)field).Key, (description.Type == HtmlContent.HTML_CONTENT_TYPE) ? description.Value.HtmlToFormattedText() : description.Value);
							break;
						}
					default:
						{
							// Relationship fields read the "data" node: an object yields its id,
							// an array yields ids joined by commas, e.g. "A-1,A-2". A missing data
							// node skips the field entirely.
							if (polarionRestCustomField.FieldSubType == PolarionFieldSubType.RelationShip)
							{
								JsonValueKind? valueKind = apiWorkItem.Relationships.AdditionalData[((IItemApi<string>)field).Id]?["data"]?.GetValueKind();
								if (!valueKind.HasValue)
								{
									continue;
								}

								switch (valueKind.Value)
								{
									case JsonValueKind.Object:
										{
											string relatedId = apiWorkItem.Relationships.AdditionalData[((IItemApi<string>)field).Id]["data"]?.AsObject()["id"]?.ToString() ?? string.Empty;
											AddFieldValue(((IItemApi<string>)field).Key, relatedId);
											break;
										}
									case JsonValueKind.Array:
										{
											StringBuilder stringBuilder = new StringBuilder();
											JsonArray relatedArray = apiWorkItem.Relationships.AdditionalData[((IItemApi<string>)field).Id]["data"]?.AsArray();
											if (relatedArray != null)
											{
												foreach (JsonNode relatedNode in relatedArray)
												{
													string relatedId = relatedNode["id"]?.ToString();
													if (relatedId != null)
													{
														if (stringBuilder.Length > 0)
														{
															stringBuilder.Append(",");
														}

														stringBuilder.Append(relatedId);
													}
												}
											}

											AddFieldValue(((IItemApi<string>)field).Key, stringBuilder.ToString());
											break;
										}
								}
							}
							else if (value.ValueKind == JsonValueKind.Object)
							{
								Description objectDescription = JsonSerializer.Deserialize<Description>(value, _serializerOptions);
								AddFieldValue(((IItemApi<string>)field).Key, objectDescription.Value);
							}
							else
							{
								string stringValue = ((value.ValueKind != JsonValueKind.Undefined) ? value.GetString() : (string)(polarionRestCustomField?.DefaultValue));
								AddFieldValue(((IItemApi<string>)field).Key, stringValue);
							}

							break;
						}
				}
			}

			// Every NativeField member must appear in this switch or be skipped as absent from the
			// item type; an unhandled member that the type defines throws NotSupportedException.
			NativeField[] values = Enum.GetValues<NativeField>();
			foreach (NativeField nativeField in values)
			{
				token.ThrowIfCancellationRequested();
				string name = Enum.GetName(nativeField);
				if (!_itemType.TryGetFieldByServerName(name, out var nativeItemField))
				{
					continue;
				}

				switch (nativeField)
				{
					// These native fields are recognised but deliberately store no value.
#if OTHER_VERSION // NativeField of another version: the built one (002) names the server's fields in lower case and has none of these
					case NativeField.AttachedTo:
					case NativeField.DueDate:
					case NativeField.Planned:
					case NativeField.ProductId:
					case NativeField.Rating:
					case NativeField.RecurringPattern:
					case NativeField.Url:
#else
					case NativeField.module:
					case NativeField.dueDate:
					case NativeField.planningConstraints:
					case NativeField.type:
					case NativeField.description:
					case NativeField.outlineNumber:
					case NativeField.hyperlinks:
#endif
						break;
					case NativeField.assignee:
						AddFieldValue(name, apiWorkItem.Relationships.Assignee.Data?.FirstOrDefault()?.Id ?? string.Empty);
						break;
					case NativeField.author:
						AddFieldValue(name, apiWorkItem.Relationships.Author.Data.Id);
						break;
					case NativeField.categories:
						AddFieldValue(name, apiWorkItem.Relationships.Categories);
						break;
					case NativeField.comments:
						AddFieldValue(name, apiWorkItem.Comments);
						break;
					case NativeField.created:
						AddFieldValue(name, apiWorkItem.Attributes.Created);
						break;
					case NativeField.id:
						AddFieldValue(name, apiWorkItem.Attributes.Id);
						break;
					case NativeField.initialEstimate:
						AddFieldValue(name, apiWorkItem.Attributes.InitialEstimate);
						break;
					case NativeField.plannedEnd:
						AddFieldValue(name, apiWorkItem.Attributes.PlannedEnd);
						break;
					case NativeField.plannedStart:
						AddFieldValue(name, apiWorkItem.Attributes.PlannedStart);
						break;
					case NativeField.remainingEstimate:
						AddFieldValue(name, apiWorkItem.Attributes.RemainingEstimate);
						break;
					case NativeField.project:
						AddFieldValue(name, apiWorkItem.Relationships.Project);
						break;
					case NativeField.timeSpent:
						AddFieldValue(name, apiWorkItem.Attributes.TimeSpent);
						break;
					case NativeField.title:
						AddFieldValue(name, apiWorkItem.Attributes.Title);
						break;
					case NativeField.updated:
						AddFieldValue(name, apiWorkItem.Attributes.Updated);
						break;
					// These native fields are stored with a null value so the field entry exists.
#if OTHER_VERSION // NativeField of another version: the built one (002) names the server's fields in lower case and has none of these
					case NativeField.Approvals:
					case NativeField.DueDateNotificationStatus:
					case NativeField.Watch:
#else
					case NativeField.attachments:
					case NativeField.linkedWorkItems:
					case NativeField.timePoint:
#endif
						AddFieldValue(name, (object)null);
						break;
					case NativeField.priority:
						SetLookupValue(nativeItemField, apiWorkItem.Attributes.Priority);
						break;
					case NativeField.resolution:
						SetLookupValue(nativeItemField, apiWorkItem.Attributes.Resolution);
						break;
					case NativeField.severity:
						SetLookupValue(nativeItemField, apiWorkItem.Attributes.Severity);
						break;
					case NativeField.status:
						SetLookupValue(nativeItemField, apiWorkItem.Attributes.Status);
						break;
					default:
						throw new NotSupportedException("Field '" + name + "' is not handled");
				}
			}

			// Sorting uses the outline number when present and falls back to the title.
			SetSortValue(apiWorkItem.Attributes.OutlineNumber ?? apiWorkItem.Attributes.Title);
			if (apiWorkItem.Relationships.LinkedWorkItems?.Data != null)
			{
				WorkitemLink[] links = apiWorkItem.Relationships.LinkedWorkItems?.Data;
				foreach (WorkitemLink workitemLink in links)
				{
					// A "branched_from" link replaces the whole branch path with the root path
					// looked up for its target. A failed lookup throws, so a partially known
					// branch never produces an identity.
					if (workitemLink.Link.Role == "branched_from")
					{
						_branchedFromStack.Clear();
						OperationResultList<ItemKey> branchRootResult = await polarionRestClient.LookupBranchRootPathAsync(workitemLink.Link.Target.ProjectId, workitemLink.Link.Target.ItemId);
						if (branchRootResult.IsSuccess)
						{
							_branchedFromStack.AddRange(branchRootResult.Items);
							continue;
						}

						throw new ApiConnectorException("Error looking up branch root for item id " + Id + ": " + branchRootResult.ErrorMessage);
					}

					// Links in the configured parent role become parent keys rather than
					// relations; all other roles become non-hierarchical relations.
					if (workitemLink.Link.Role.Equals(_parentLinkRoleId))
					{
						_parentKeys.Add(workitemLink.Link.Target);
						continue;
					}

					RestPolarionRelation restPolarionRelation = new RestPolarionRelation(workitemLink.Link.Source, workitemLink.Link.Target, false, workitemLink.Link.Role);
					AddRelation(restPolarionRelation);
				}
			}

			UpdateIdentifier();
		}

		private void SetUri(KeyWorkItem key)
		{
			// This URI is also the input of the derived GUID, so changing its format changes the
			// identity of every item without ea_guid.
			base.Uri = "subterra:data-service:objects:/default/" + key.ProjectId + "${WorkItem}" + key.ItemId;
		}

		/// <summary>
		/// The identity comes from the item's own "ea_guid" field when it holds a non-empty string,
		/// and the item is then marked as coming from the design model. Otherwise a GUID is derived
		/// from the URI, so the same project and item id always give the same identifier across
		/// reads.
		/// </summary>
		protected override Identifier UpdateIdentifier()
		{
			if (TryGetFieldValue("ea_guid", out var itemFieldValue))
			{
				if (itemFieldValue.Value is string text && !string.IsNullOrEmpty(text))
				{
					_originatesFromEa = true;
					_identifier = Identifier.Create(text);
					return _identifier;
				}
			}

			// A branched item takes its URI from the last entry of the branch root path, so every
			// branch of one item maps to the same derived GUID and merges with the same design
			// element. This overwrites Uri itself, not just the identity.
			if (_branchedFromStack.Any<ItemKey>())
			{
				SetUri((KeyWorkItem)_branchedFromStack.Last().Key);
			}

			_identifier = Identifier.Create(GuidGenerator.GetGuid(Uri));
			return _identifier;
		}

		/// <summary>
		/// Resolves parent keys and relation ends against the loaded items. An item with no parent
		/// link is placed under the project, and a parent key not found among the loaded items also
		/// falls back to the project. Returns false when there is more than one parent, after all
		/// parents have still been set.
		/// </summary>
		public bool SetItemIdValues(IItem<string> project, IReadOnlyDictionary<string, IItem<string>> itemsByKey)
		{
			if (!_parentKeys.Any())
			{
				_parentKeys.Add((KeyWorkItem)((IItemApi<string>)project).Key);
			}

			foreach (KeyWorkItem parentKey in _parentKeys)
			{
				if (itemsByKey.TryGetValue((string)parentKey, out var value))
				{
					SetParent(value);
				}
				else
				{
					SetParent(project);
				}
			}

			foreach (IItemRelation<string> relation in Relations)
			{
				if (itemsByKey.TryGetValue(relation.SourceKey, out var sourceItem))
				{
					relation.Source = sourceItem;
				}

				if (itemsByKey.TryGetValue(relation.TargetKey, out var targetItem))
				{
					relation.Target = targetItem;
				}
			}

			if (_parentKeys.Count > 1)
			{
				_logger.Warn($"WorkItem {base.Id} has multiple parents ({string.Join(",", (IEnumerable<KeyWorkItem>)_parentKeys)})");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Replaces all parent keys with exactly one, used to settle items that have several
		/// parents.
		/// </summary>
		internal void SetSingleParent(RestPolarionItem parent)
		{
			_parentKeys.Clear();
			_parentKeys.Add((KeyWorkItem)parent.Key);
		}
	}
}
