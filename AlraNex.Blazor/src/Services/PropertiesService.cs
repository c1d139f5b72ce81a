/*
 * Builds the property-viewer model for one selected element and runs the edit cycle for merged
 * values. Load asks the diff controller for the element's change info. For the element, its
 * optional diagram representation and each connector end, one tree-controller call supplies the A,
 * B and merged property and tagged-value lists, which become rows grouped by section and by
 * profile; merge entries from the property merge controller then add merge state, editability and
 * merge-button visibility. Post-processing marks sections, drops duplicate documentation rows and
 * fills per-branch element details. StartEditingMergeValue, ApplyEditingMergeValue and
 * CancelEditingMergeValue open, store and discard a user-supplied merged value.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Blazor.Models.PropertyViewer;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Utils;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using System.Web;

namespace AlraNex.Blazor.Services;

public class PropertiesService
{
	private readonly ILogger logger;
	/// <summary>
	/// Static, so it is shared by every instance and keyed only by canonical id: a show or hide
	/// choice made for one row applies to every row with that id, in any element.
	/// </summary>
	private static readonly ConcurrentDictionary<string, TinyKeyValueList<bool>> _isSecondaryValueShown = [];
	private readonly BlazorAppContext blazorAppContext;
	/// <summary>
	/// Diff states meaning the element or property is absent in a branch; used to block taking a
	/// value over from a branch where it does not exist and to hide merge buttons.
	/// </summary>
	private static readonly DiffState[] _notExistingDiffStates = [DiffState.Removed, DiffState.Nonexistent];
	/// <summary>
	/// Order matches the tree arrays built in LoadPropertiesByGuid and LoadTaggedValueProperties:
	/// list index 0 maps to A, 1 to B and 2 to Merged.
	/// </summary>
	private static readonly Branch[] _branches = [Branch.A, Branch.B, Branch.Merged];
	private static readonly Branch[] _branchesAB = [Branch.A, Branch.B];
	private static readonly string _tabMarkup = "<span class=\"tab\"></span>";
	/// <summary>
	/// Tagged-value names are split at the last occurrence, so "EA Specifics
	/// 1.0::Operation::MethodExpression" gives profile "EA Specifics 1.0::Operation" and tag
	/// "MethodExpression".
	/// </summary>
	private static readonly string _profileNameDelimiter = "::";
	private static readonly string _displayNameForTvsWithoutProfile = "Orphaned Tagged Values";
	/// <summary>
	/// Matched against TaggedValue.Id.Id in IsTvEditable; tagged values listed here never get an
	/// editable merged value.
	/// </summary>
	private static readonly string[] _nonEditableTvs = ["EA Specifics 1.0::Classifier", "EA Specifics 1.0::t_document::BinContent"];
	/// <summary>
	/// Canonical ids whose rows get DisplayAsSourceCode during PostProcessProperties.
	/// </summary>
	private static readonly string[] _propertiesWithSourceCode = ["Property_MyUmlExtCode", "TaggedValue_EA Specifics 1.0::Operation::MethodExpression"];
	/// <summary>
	/// Keyed by property or tag Name. For plain properties, a merged value can only be editable if
	/// the name is present here. GetUserControlInfo returns the entry to pick the editor control,
	/// and AffectsTrees makes ApplyEditingMergeValue also refresh the tree viewer.
	/// </summary>
	private static readonly Dictionary<string, MetaInfo> _metaInfos = new()
	{
		{ "Author", new MetaInfo { Type=UserControlType.Text, AllowEdit = true } },
		{ "IsActive", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true } },
		{ "IsAbstract", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true } },
		{ "Code", new MetaInfo { Type=UserControlType.MultilineText, AllowEdit = true} },
		{ "MethodExpression", new MetaInfo { Type=UserControlType.MultilineText, AllowEdit = true} },
		{ "Documentation", new MetaInfo { Type=UserControlType.MultilineText, AllowEdit = true} },
		{ "Name", new MetaInfo { Type=UserControlType.Text, AllowEdit = true, AffectsOtherProperties = true, AffectsTrees = true } },
		{ "Visibility", new MetaInfo { Type=UserControlType.Enum, AllowEdit = true, EnumValues = ["None", "Public", "Private", "Protected", "Internal", "ProtectedInternal", "Package"] } },
		{ "Alias", new MetaInfo { Type=UserControlType.Text, AllowEdit = true } },
		{ "FileName", new MetaInfo { Type=UserControlType.Text, AllowEdit = true } },
		{ "Phase", new MetaInfo { Type=UserControlType.Text, AllowEdit = true } },
		{ "Pos", new MetaInfo { Type=UserControlType.Integer } },
		{ "Version", new MetaInfo { Type=UserControlType.Text, AllowEdit = true } },
		{ "HighlightImports", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true } },
		{ "IsLocked", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true} },
		{ "Orientation", new MetaInfo { Type=UserControlType.Enum, AllowEdit = true, EnumValues = ["Portrait", "Landscape"] } },
		{ "Scale", new MetaInfo { Type=UserControlType.Integer, AllowEdit = true} },
		{ "ShowDetails", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true} },
		{ "ShowPrivate", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true} },
		{ "ShowProtected", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true} },
		{ "ShowPublic", new MetaInfo { Type=UserControlType.Flag, AllowEdit = true} },
		{ "CreatedDate", new MetaInfo { Type=UserControlType.Text } },
		{ "ModifiedDate", new MetaInfo { Type=UserControlType.Text } },
		{ "StrContent", new MetaInfo { Type=UserControlType.MultilineText, AllowEdit = true} },
	};

	public PropertiesService(BlazorAppContext blazorAppContext)
	{
		this.blazorAppContext = blazorAppContext;
		logger = blazorAppContext.CreateLogger<PropertiesService>();
	}

	/// <summary>
	/// Returns without filling anything when the backend reports no element list. Any exception is
	/// logged as a warning and swallowed, so the element may be left with only the groups that had
	/// loaded before the failure.
	/// </summary>
	public async Task Load(IAlraNexSession session, PropertyViewerElement element, IChangeVm diagramRepresentation, bool ignoreLargeValues=true)
	{
		try
		{
			var getElementInfoRequest = new CommandRequest
			{
				Command = new MultiElementCommand { Keys = [element.Guid], NoQuery = true}
			};
			GetElementInfoResponse elementInfosResponse = blazorAppContext.DiffController.GetElementInfo(getElementInfoRequest);
			if (elementInfosResponse.Elements != null)
			{
				// Only the first returned change info is used, since the request names a single
				// guid.
				IChangeVm? elementInfo = elementInfosResponse.Elements.FirstOrDefault();
				element.ElementInfo = elementInfo;
				// Reset here so a previous selection's unmodified flag does not carry over when
				// this element has change info.
				element.IsUnmodifiedElementSelected = false;

				if (elementInfo != null)
				{
					// The group name doubles as the expansion-state key, so expansion is
					// remembered per group kind, not per element.
					await LoadPropertyGroup(element, element.Guid, ignoreLargeValues, GroupNames.Element, GroupNames.Element, SectionNames.Element);

					if (diagramRepresentation != null)
					{
						// Every diagram representation and connector end uses the same group name
						// and key, so all groups of one kind share one expansion state.
						await LoadPropertyGroup(element, diagramRepresentation.Guid, ignoreLargeValues, GroupNames.DiagramRepresentation, GroupNames.DiagramRepresentation, SectionNames.DiagramRepresentation, SectionNames.DiagramRepresentation);
					}

					if (elementInfo is ChangedElementsVm changedElementsElementInfo)
					{
						HashSet<string> connectorEndGuids = changedElementsElementInfo.ConnectorEnds;
						foreach (string connectorEndGuid in connectorEndGuids)
						{
							await LoadPropertyGroup(element, connectorEndGuid, ignoreLargeValues, GroupNames.ConnectorEnds, GroupNames.ConnectorEnds, SectionNames.ConnectorEnds, SectionNames.ConnectorEnds);
						}
					}
					// Must run after every group has been added, because section flags,
					// first-in-section markers and the merge-column label are computed across all
					// loaded groups.
					FinishLoading(session, element);
				}
				else
				{
					// No change info means the element is unmodified: A and B each get a single
					// "Unchanged" entry, and no property groups are loaded.
					List<DiffState> diffStates = [DiffState.Unchanged];
					element.IsUnmodifiedElementSelected = true;
					foreach (Branch branch in _branchesAB)
					{
						element.ElementDetails[branch] = new ElementDetail
						{
							DiffStates = diffStates.Select(diffState => new ElementBranchDetails
							{
								Id = 0,
								CssClass = diffState.ToString().ToLower(),
								DisplayValue = diffState.ToString()
							})
						};
					}
				}
			}
		}
		catch (Exception e)
		{
			logger.LogWarning(e, e.Message);
		}
	}

	private void FinishLoading(IAlraNexSession session, PropertyViewerElement element)
	{
		PostProcess(session, element);
	}

	/// <summary>
	/// Order matters: sections are initialised from the group flags first, then rows are adjusted,
	/// and the element details are filled last because the merge-column label reads every row's
	/// merge state.
	/// </summary>
	private void PostProcess(IAlraNexSession session, PropertyViewerElement element)
	{
		InitializeSections(element.Sections, element.PropertyGroups);
		PostProcessProperties(element.PropertyGroups);
		LoadElementDetails(session, element);
	}

	private void LoadElementDetails(IAlraNexSession session, PropertyViewerElement element)
	{
		// Moved counts when either A or B carries DiffState.Moved in the element's own diff
		// states.
		element.IsElementMoved = HasDiffStateIn(GetDiffStatesArrayFromElementInfo(element.ElementInfo), [DiffState.Moved], _branchesAB);
		if (element.IsElementMoved)
		{
			Dictionary<Branch, MovedInfo?>? movedInfo = blazorAppContext.DiffController.GetMovedInfo(element.ElementInfo.Guid);

			// SetElementDetails replaces each branch's ElementDetail with a fresh one whose
			// MovedInfo is null, so it has to run before the moved info is attached below.
			SetElementDetails(session, element);

			if (movedInfo != null)
			{
				foreach (Branch branch in _branchesAB)
				{
					if (movedInfo.ContainsKey(branch))
					{
						MovedInfo? movedInfoBranch = movedInfo[branch];
						if (movedInfoBranch != null)
						{
							element.ElementDetails[branch].MovedInfo = movedInfoBranch;
						}
					}
				}
			}
		}
		else
		{
			SetElementDetails(session, element);
		}
	}

	/// <summary>
	/// A branch whose diff-state text is blank keeps whatever ElementDetail it already had. The
	/// Merged entry is always rewritten, even when ElementInfo is null.
	/// </summary>
	private static void SetElementDetails(IAlraNexSession session, PropertyViewerElement element)
	{
		if (element.ElementInfo != null)
		{
			var numberOfDiffStates = 1;
			foreach (var branch in _branchesAB)
			{
				var diffStatesStr = (branch == Branch.B ? element.ElementInfo.BranchBDiffState : element.ElementInfo.BranchADiffState).ToString();
				if (!string.IsNullOrWhiteSpace(diffStatesStr))
				{
					// The diff state's text is split at commas, so text holding several
					// comma-separated names yields one detail entry per name.
					var diffStates = diffStatesStr.Split(",");
					numberOfDiffStates = Math.Max(numberOfDiffStates, diffStates.Length);
					if (element.IsElementMoved)
					{
						// don't show DiffState.Moved when the element is in the moved list already
						diffStates = [.. diffStates.Where(diffState => diffState != DiffState.Moved.ToString())];
					}
					// Captured by the lazy Select below, so ids are assigned in order (0, 1, 2,
					// ...) as the sequence is enumerated.
					var id = 0;
					element.ElementDetails[branch] = new ElementDetail()
					{
						MovedInfo = null,
						DiffStates = diffStates.Select(diffState => new ElementBranchDetails
						{
							Id = id++,
							CssClass = diffState.ToString().ToLower(),
							DisplayValue = diffState
								.Replace(DiffState.SubElementModified.ToString(), "Child modified")
								.Replace(DiffState.Nonexistent.ToString(), "Doesn't exist")
								.Trim()
						})
					};
				}
			}
		}
		element.ElementDetails[Branch.Merged] = new ElementDetail()
		{
			DisplayValue = GetDisplayValueForMergeColumnInElementDetails(session, element)
		};
	}

	/// <summary>
	/// Produces the merge-column label. Any UserSupplied row returns "User Supplied" immediately.
	/// Otherwise rows taken from A or B set flags; for example, one row using A and another using B
	/// gives "AliasA + AliasB", with "A" and "B" as fallbacks when the session or alias is null. No
	/// source found gives "Unknown".
	/// </summary>
	private static string GetDisplayValueForMergeColumnInElementDetails(IAlraNexSession session, PropertyViewerElement element)
	{
		var collectsFromA = false;
		var collectsFromB = false;
		foreach (var group in element.PropertyGroups)
		{
			foreach (var property in group.Properties)
			{
				// A conflict without an override counts as drawing from both sides; the break
				// leaves only the current group.
				if (property.UserOverride == MergeState.Unknown.ToString() && property.IsConflicted)
				{
					collectsFromA = true;
					collectsFromB = true;
					break;
				}

				var someMergeState = GetEffectiveMergeState(property);
				if (someMergeState == MergeState.UserSupplied)
				{
					return "User Supplied";
				}

				collectsFromA = collectsFromA || someMergeState == MergeState.UseA;
				collectsFromB = collectsFromB || someMergeState == MergeState.UseB;
			}
			// Once both sides are found, scanning stops, so a UserSupplied row in a later group
			// does not change the label.
			if (collectsFromA && collectsFromB)
			{
				break;
			}
		}
		if (collectsFromA && collectsFromB)
		{
			return $"{session?.AliasA ?? "A"} + {session?.AliasB ?? "B"}";
		}
		else if (collectsFromA)
		{
			return $"{session?.AliasA ?? "A"}";
		}
		else if (collectsFromB)
		{
			return $"{session?.AliasB ?? "B"}";
		}
		return "Unknown";
	}

	/// <summary>
	/// Groups are matched to a section by SectionId. The first match in list order becomes
	/// first-in-section. The section's change, set and conflict flags are OR-ed with their existing
	/// values, so they can be raised here but never cleared.
	/// </summary>
	private static void InitializeSections(ConcurrentDictionary<string, Section> sections, List<PropertyGroup> propertyGroups)
	{
		foreach (Section section in sections.Values)
		{
			PropertyGroup[] sectionPropertyGroups = [.. propertyGroups.Where(g => g.SectionId == section.Id)];

			foreach (PropertyGroup propertyGroup in sectionPropertyGroups)
			{
				propertyGroup.IsFirstInSection = false;
			}
			if (sectionPropertyGroups.Any())
			{
				sectionPropertyGroups.First().IsFirstInSection = true;
			}

			section.HasChangedProperties = section.HasChangedProperties || sectionPropertyGroups.Where(g => g.HasChangedProperties).Any();
			section.HasSetProperties = section.HasSetProperties || sectionPropertyGroups.Where(g => g.HasSetProperties).Any();
			section.HasConflictedProperties = section.HasConflictedProperties || sectionPropertyGroups.Where(g => g.HasConflictedProperties).Any();
		}
	}

	/// <summary>
	/// Either documentation id sets the flag, and every Property_Body row is then filtered out of
	/// that group. Rows listed in _propertiesWithSourceCode are marked for source-code display
	/// whatever else the group holds.
	/// </summary>
	private static void PostProcessProperties(List<PropertyGroup> propertyGroups)
	{
		foreach (PropertyGroup propertyGroup in propertyGroups)
		{
			var containsDocumentation = false;
			foreach (PropertyViewerRow property in propertyGroup.Properties)
			{
				if (!containsDocumentation)
				{
					if (property.CanonicalId == "Property_Body" || property.CanonicalId == "Property_MyUmlDocumentation")
					{
						containsDocumentation = true;
					}
				}
				if (_propertiesWithSourceCode.Contains(property.CanonicalId))
				{
					property.DisplayAsSourceCode = true;
				}
			}

			if (containsDocumentation)
			{
				// Replaces the row list with a lazy filtered sequence over the previous list.
				propertyGroup.Properties = propertyGroup.Properties.Where(p => p.CanonicalId != "Property_Body");
			}
		}
	}

	/// <summary>
	/// One TreesProperties call per guid feeds both the plain-property group and the tagged-value
	/// groups. The plain group is added first, followed by one group per profile. The "_Properties"
	/// and "_TaggedValues" suffixes keep their expansion states apart.
	/// </summary>
	private async Task LoadPropertyGroup(PropertyViewerElement element, string guid, bool ignoreLargeValues, string groupName, string expansionStateKey, string sectionId, string? sectionName = null)
	{
		var clientPostCommand = new ClientPostCommand
		{
			Elements = [guid],
			IgnoreLargeValues = ignoreLargeValues,
			ElementsQuery = element.ImpactedElements.FilterQuery,
			DiagramsQuery = element.ImpactedDiagrams.FilterQuery,
		};

		TreePropertiesResponse rawBackendResponse = blazorAppContext.TreeController.TreesProperties(clientPostCommand);
		// Creates the section on first use; later calls for the same id keep the first section and
		// its name (null for the element section, which passes no name).
		if (!element.Sections.ContainsKey(sectionId))
		{
			element.Sections.TryAdd(sectionId, new Section { Id = sectionId, Name = sectionName });
		}
		PropertyGroup propertyGroup = new()
		{
			Guid = guid,
			Name = groupName,
			Properties = await LoadPropertiesByGuid(element, guid, rawBackendResponse),
			SectionId = sectionId,
			ExpansionStateKey = expansionStateKey + "_Properties",
		};
		propertyGroup.IsExpanded = element.IsExpanded(propertyGroup);
		element.PropertyGroups.Add(propertyGroup);

		List<PropertyGroup> tvGroups = await LoadTaggedValueProperties(rawBackendResponse, element, guid, expansionStateKey + "_TaggedValues", sectionId);
		foreach (PropertyGroup tvGroup in tvGroups)
		{
			element.PropertyGroups.Add(tvGroup);
		}
	}

	/// <summary>
	/// Folds the A, B and merged lists into one row per canonical id. Rows are returned in
	/// first-seen order: A entries, then B-only, then merged-only. After the per-branch values are
	/// filled, merge entries add override, merge state, editability and button visibility. Also
	/// raises the element's HasProperties, HasSetProperties and HasChangedProperties flags.
	/// </summary>
	private async Task<IEnumerable<PropertyViewerRow>> LoadPropertiesByGuid(PropertyViewerElement element, string guid, TreePropertiesResponse rawBackendResponse)
	{
		var result = new List<PropertyViewerRow>();
		var asMap = new Dictionary<string, PropertyViewerRow>();
		List<PropertyDiffVm>[] treePropertiesArray = [rawBackendResponse.TreeA, rawBackendResponse.TreeB, rawBackendResponse.TreeMerged];
		var treeIndex = 0;
		foreach (List<PropertyDiffVm> treeProperties in treePropertiesArray)
		{
			foreach (PropertyDiffVm propertyDiffVm in treeProperties)
			{
				Branch branch = _branches[treeIndex];
				string cid = propertyDiffVm.Id.CanonicalId;
				PropertyViewerRow property;
				if (asMap.ContainsKey(cid))
				{
					property = asMap[cid];
				}
				else
				{
					// The merge hand is looked up by property name, while rows are keyed by
					// canonical id.
					bool isMergeHandShown = rawBackendResponse.IdsToShowMergeHandFor?.Contains(propertyDiffVm.Name) ?? false;
					bool hasSecondaryMergeValueShown = HasSecondaryValueShown(Branch.Merged, cid);
					property = new Property()
					{
						Name = propertyDiffVm.Name,
						Id = propertyDiffVm.Id,
						CanonicalId = cid,
						IsMergeHandShown = isMergeHandShown,
						HasSecondaryMergeValueShown = hasSecondaryMergeValueShown,
						Guid = guid,
					};
					result.Add(property);
				}

				// A diff state that does not parse leaves DiffState's default value.
				_ = Enum.TryParse(propertyDiffVm.DiffState, out DiffState diffState);
				if (branch == Branch.Merged)
				{
					property.SetValue(branch, propertyDiffVm.Value, EscapeHtml(propertyDiffVm.Value));
				}
				else
				{
					// Unchanged and Added values are shown escaped. Any other state is rendered as
					// a diff against BaseValue, which can call into JavaScript.
					property.SetValue(branch, propertyDiffVm.Value, diffState == DiffState.Unchanged || diffState == DiffState.Added ? EscapeHtml(propertyDiffVm.Value) : await DecorateWithDiffStyle(propertyDiffVm.BaseValue, propertyDiffVm.Value));
				}

				if (HasHtmlPreview(property.CanonicalId))
				{
					property.SetHtmlPreviewValue(branch, propertyDiffVm.Value, propertyDiffVm.HtmlPreviewValue);
				}

				property.DiffStates[branch] = diffState;
				property.Tooltips[branch] = GetDiffStateToolTip(diffState);
				element.HasProperties = true;
				if (propertyDiffVm.IsSet)
				{
					property.IsSet = true;
					element.HasSetProperties = true;
				}

				asMap[cid] = property;
			}
			treeIndex++;
		}

		foreach (PropertyViewerRow property in asMap.Values)
		{
			DiffState aDiffState = property.DiffStates[Branch.A];
			DiffState bDiffState = property.DiffStates[Branch.B];

			// A row is changed when either branch is in a state other than Unchanged or Added.
			if (AreBranchesModified(aDiffState, bDiffState))
			{
				// Only one changed property is enough for the element(or diagram) to be modified
				property.IsChanged = true;
				element.HasChangedProperties = true;
			}
		}

		IEnumerable<PropertyMergeEntryVm> entries = blazorAppContext.PropertyMergeController.GetProperties(guid, [PropertyType.Property]);

		// this loop is specific for diagrams
		if (!entries.Any())
		{
			foreach (KeyValuePair<string, PropertyViewerRow> pair in asMap)
			{
				if (pair.Value.HasHtmlPreview())
				{
					foreach (Branch branch in _branches)
					{
						string text = pair.Value.PrimaryValues[branch].RawValue;
						if (!string.IsNullOrWhiteSpace(text))
						{
							string html = blazorAppContext.PropertyMergeController.ConvertEaTextToHtml(
								new PropertyMergeController.EaTextConversion() { EaText = text });
							pair.Value.SecondaryValues[branch].DisplayValue = SanitizeHtml(html);
						}
					}
				}
			}
		}
		else
		{
			foreach (PropertyMergeEntryVm entry in entries)
			{
				// The entry data is copied onto the row once per branch pass; only the per-branch
				// display value differs between passes.
				foreach (Branch branch in _branches)
				{
					PropertyViewerRow property;
					if (asMap.ContainsKey(entry.Id.CanonicalId))
					{
						property = asMap[entry.Id.CanonicalId];
					}
					else
					{
						continue;
					}

					if (property != null)
					{
						property.ParentElementInfo = entry.ParentElementInfo;
						property.UserOverride = entry.UserOverride;
						property.MergeState = entry.MergeState;

						// HtmlEncode passes null through, so this pattern skips branches whose
						// entry value is null and keeps the row's earlier display value.
						if (EscapeHtml(entry.Values[branch]) is string mergeValueHtml)
						{
							property.PrimaryValues[branch].DisplayValue = branch == Branch.Merged ? mergeValueHtml : await DecorateWithDiffStyle(entry.Values.Base, entry.Values[branch]);
						}

						bool isMergeValueEditable = _metaInfos.ContainsKey(property.Name);

						// True when any plain-property merge entry has this row's name.
						bool isCheckInBranch = entries.Any(e => e.Id.PropertyName == property.Name);
						MergeState userOverride = GetUserOverride(property);
						TinyKeyValueList<DiffState> diffStates = GetDiffStatesArrayFromElementInfo(element.ElementInfo);
						// Editable only if the name has MetaInfo, a matching merge entry exists,
						// and the current override does not take the value from a branch where the
						// element itself is Removed or Nonexistent.
						property.IsMergeValueEditable = isMergeValueEditable
														&& isCheckInBranch
														&& PreventTakeOverOfNonExistinInA(userOverride, diffStates)
														&& PreventTakeOverOfNonExistinInB(userOverride, diffStates);

						_ = Enum.TryParse(entry.MergeState, out MergeState mergeState);
						property.IsConflicted = mergeState == MergeState.Conflicted;

						UpdateMergeButtonVisibilitiesFor(property, diffStates, element.ElementInfo);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Groups tagged values by profile, creating one PropertyGroup per profile in first-seen order,
	/// with unprofiled tags under _displayNameForTvsWithoutProfile. Within a profile, rows are
	/// merged by canonical id across A, B and Merged. Merge entries then add conflict state, custom
	/// merged values and notes, button visibility and editability.
	/// </summary>
	private async Task<List<PropertyGroup>> LoadTaggedValueProperties(TreePropertiesResponse rawBackendResponse, PropertyViewerElement element, string guid, string expansionStateKey, string sectionId)
	{
		Dictionary<string, List<PropertyViewerRow>> profileGroups = [];
		var tvGroups = new List<PropertyGroup>();
		var profileNames = new List<string>();
		List<TaggedValueDiffVm>[] profilesArray = [rawBackendResponse.TreeATv, rawBackendResponse.TreeBTv, rawBackendResponse.TreeMergedTv];
		var branchId = 0;
		foreach (List<TaggedValueDiffVm> profile in profilesArray)
		{
			// Position within the current branch list; HasTvNotesInAnyBranch reads the same
			// position in all three lists.
			var index = 0;
			foreach (TaggedValueDiffVm tvDiffVm in profile)
			{
				string name = tvDiffVm.Name;
				string idString = tvDiffVm.IdString;
				string cId = tvDiffVm.CanonicalId;
				var profileName = "";
				var tagName = "";
				if (name.Contains(_profileNameDelimiter))
				{
					int delimiterIndex = name.LastIndexOf(_profileNameDelimiter);
					profileName = name[..delimiterIndex];
					tagName = name[(delimiterIndex + _profileNameDelimiter.Length)..];
				}
				else
				{
					profileName = _displayNameForTvsWithoutProfile;
					tagName = name;
				}
				if (!profileGroups.ContainsKey(profileName))
				{
					_ = profileGroups.TryAdd(profileName, []);
					profileNames.Add(profileName);
				}

				if (profileGroups[profileName].FirstOrDefault(p => p.CanonicalId == cId) is not TaggedValue tv)
				{
					bool isMergeHandShown = rawBackendResponse.IdsToShowMergeHandFor?.Contains(tvDiffVm.IdString) ?? false;
					string? canonicalId = tvDiffVm.CanonicalId;
					bool hasSecondaryMergeValueShown = HasSecondaryValueShown(Branch.Merged, canonicalId);
					tv = new TaggedValue
					{
						Name = tagName,
						Id = tvDiffVm.Id,
						CanonicalId = canonicalId,
						IsMergeHandShown = isMergeHandShown,
						HasSecondaryMergeValueShown = hasSecondaryMergeValueShown
					};
					// Evaluated only when the row is created, from the position where the tag
					// first appears.
					tv.HasNotes(HasTvNotesInAnyBranch(rawBackendResponse, index));
					profileGroups[profileName] ??= [];
					profileGroups[profileName].Add(tv);
				}
				Branch branch = _branches[branchId];
				_ = Enum.TryParse(tvDiffVm.DiffState, out DiffState diffState);
				tv.DiffStates[branch] = diffState;
				tv.Tooltips[branch] = GetDiffStateToolTip(diffState);

				if (branch == Branch.Merged)
				{
					tv.SetValue(branch, tvDiffVm.Value, EscapeHtml(tvDiffVm.Value));
				}
				else
				{
					tv.SetValue(branch, tvDiffVm.Value, diffState == DiffState.Unchanged || diffState == DiffState.Added ? EscapeHtml(tvDiffVm.Value) : await DecorateWithDiffStyle(tvDiffVm.BaseValue, tvDiffVm.Value));
				}

				if (tvDiffVm.IsSet)
				{
					tv.IsSet = true;
					element.HasSetProperties = true;
				}

				// An HTML preview takes precedence; when a row has a preview, its notes are not
				// set here.
				if (HasHtmlPreview(tvDiffVm.CanonicalId))
				{
					tv.SetHtmlPreviewValue(branch, tvDiffVm.Value, tvDiffVm.HtmlPreviewValue);
				}
				else if (!string.IsNullOrWhiteSpace(tvDiffVm.TvNotes))
				{
					if (branch == Branch.Merged)
					{
						tv.SetNotes(branch, tvDiffVm.TvNotes, EscapeHtml(tvDiffVm.TvNotes));
					}
					else
					{
						tv.SetNotes(branch, tvDiffVm.TvNotes, diffState == DiffState.Unchanged || diffState == DiffState.Added ? EscapeHtml(tvDiffVm.TvNotes) : await DecorateWithDiffStyle(tvDiffVm.TvBaseNotes, tvDiffVm.TvNotes));
					}
				}
				index++;
			}
			branchId++;
		}

		// When the element is Removed or Nonexistent in B, both merge buttons are hidden for every
		// tagged value below.
		var elementDoesntExist = HasDiffStateIn(GetDiffStatesArrayFromElementInfo(element.ElementInfo), _notExistingDiffStates, [Branch.B]);

		IEnumerable<PropertyMergeEntryVm> entries = blazorAppContext.PropertyMergeController.GetProperties(guid, [PropertyType.TaggedValue]);
		foreach (var profileName in profileNames)
		{
			foreach (PropertyViewerRow property in profileGroups[profileName])
			{
				if (property is TaggedValue tv)
				{
					DiffState aDiffState = tv.DiffStates[Branch.A];
					DiffState bDiffState = tv.DiffStates[Branch.B];

					PropertyMergeEntryVm? entry = entries.Where(e => e.Id.CanonicalId == tv.CanonicalId)?.FirstOrDefault();

					tv.IsChanged = AreBranchesModified(aDiffState, bDiffState);

					if (tv.IsChanged)
					{
						element.HasChangedProperties = true;
					}

					if (entry != null)
					{
						tv.IsConflicted = entry.MergeState == MergeState.Conflicted.ToString();
						tv.ParentElementInfo = entry.ParentElementInfo;
						tv.UserOverride = entry.UserOverride;

						UpdateMergeButtonVisibilitiesFor(tv, tv.DiffStates, element.ElementInfo);

						tv.IsMergeButtonVisible[Branch.A] &= !elementDoesntExist;
						tv.IsMergeButtonVisible[Branch.B] &= !elementDoesntExist;

						// A stored custom value replaces the merged cell filled from the merged
						// tree.
						if (entry.CustomValue != null)
						{
							tv.SetValue(Branch.Merged, entry.CustomValue, EscapeHtml(entry.CustomValue));
						}
						if (entry.CustomNotesValue != null && tv.HasNotes())
						{
							tv.SetNotes(Branch.Merged, entry.CustomNotesValue, EscapeHtml(entry.CustomNotesValue));
						}
					}
					else
					{
						tv.IsMergeButtonVisible[Branch.A] = false;
						tv.IsMergeButtonVisible[Branch.B] = false;
					}

					bool isMergeValueEditable = _metaInfos.ContainsKey(tv.Name);
					MergeState effectiveMergeState = GetUserOverride(tv);
					// A tag without MetaInfo passes the first test. A tag with MetaInfo needs
					// AllowEdit (for example "Code" does, "Pos" does not set it). The tag must
					// also be outside _nonEditableTvs, have a merge entry, and pass both
					// non-existing-branch checks.
					tv.IsMergeValueEditable = (!isMergeValueEditable || GetUserControlInfo(tv).AllowEdit)
												&& IsTvEditable(tv)
												&& entry != null
												&& PreventTakeOverOfNonExistinInA(effectiveMergeState, tv.DiffStates)
												&& PreventTakeOverOfNonExistinInB(effectiveMergeState, tv.DiffStates);
				}
			}

			var group = new PropertyGroup
			{
				Guid = guid,
				Name = profileName,
				Properties = profileGroups[profileName],
				ExpansionStateKey = expansionStateKey,
				SectionId = sectionId,
			};
			group.IsExpanded = element.IsExpanded(group);

			tvGroups.Add(group);
		}

		return tvGroups;
	}

	/// <summary>
	/// False only when the override takes the value from A while A's state is Removed or
	/// Nonexistent; for example, UseA with A Nonexistent gives false, and UseB gives true.
	/// </summary>
	private static bool PreventTakeOverOfNonExistinInA(MergeState userOverride, TinyKeyValueList<DiffState> diffStates)
	{
		return !(userOverride == MergeState.UseA && HasDiffStateIn(diffStates, _notExistingDiffStates, [Branch.A]));
	}

	private static bool PreventTakeOverOfNonExistinInB(MergeState userOverride, TinyKeyValueList<DiffState> diffStates)
	{
		return !(userOverride == MergeState.UseB && HasDiffStateIn(diffStates, _notExistingDiffStates, [Branch.B]));
	}

	/// <summary>
	/// True if any listed state appears in any listed branch; every pair is checked with no early
	/// exit.
	/// </summary>
	private static bool HasDiffStateIn(TinyKeyValueList<DiffState> diffStates, DiffState[] diffStatesToSearchFor, Branch[] branchesToSearchIn)
	{
		var result = false;
		foreach (DiffState diffStateToSearchFor in diffStatesToSearchFor)
		{
			foreach (Branch branch in branchesToSearchIn)
			{
				result |= diffStates[branch] == diffStateToSearchFor;
			}
		}
		return result;
	}

	private static bool IsTvEditable(TaggedValue tv)
	{
		return !_nonEditableTvs.Contains(tv.Id.Id);
	}

	/// <summary>
	/// Falls back to a read-only control: multiline when the row has notes and its secondary merged
	/// value is shown, plain text otherwise.
	/// </summary>
	public static MetaInfo GetUserControlInfo(PropertyViewerRow propertyOrTv)
	{
		if (_metaInfos.ContainsKey(propertyOrTv.Name))
		{
			return _metaInfos[propertyOrTv.Name];
		}
		return new MetaInfo
		{
			Type = propertyOrTv.HasNotes() && propertyOrTv.HasSecondaryMergeValueShown ? UserControlType.MultilineText : UserControlType.Text,
			AllowEdit = false,
			AffectsOtherProperties = false,
		};
	}

	/// <summary>
	/// Reads the parent element's merge info rather than the row's own. A non-Unknown user override
	/// wins over the merge state. A string that fails to parse leaves the enum's default value.
	/// </summary>
	private static MergeState GetUserOverride(PropertyViewerRow property)
	{
		if (property?.ParentElementInfo is not ParentElementInfo info)
		{
			return MergeState.Unknown;
		}

		_ = Enum.TryParse(info.MergeState, out MergeState mergeState);
		_ = Enum.TryParse(info.UserOverride, out MergeState userOverride);

		return userOverride == MergeState.Unknown ? mergeState : userOverride;
	}

	/// <summary>
	/// Conflicted and any other unlisted state are shown by their enum name.
	/// </summary>
	public static string GetMergeValueSource(PropertyViewerRow property)
	{
		MergeState someMergeState = GetEffectiveMergeState(property);
		return someMergeState switch
		{
			MergeState.UseA => "A",
			MergeState.UseB => "B",
			MergeState.UserSupplied => "User Supplied",
			MergeState.Unknown => "",
			_ => someMergeState.ToString(),
		};
	}

	/// <summary>
	/// The A button shows when the row is user supplied or not already taken from A. The current
	/// override must also not take from B while B lacks the value, and the element must exist in A;
	/// the B button mirrors this. Properties that return early keep their previous visibility.
	/// </summary>
	private static void UpdateMergeButtonVisibilitiesFor(PropertyViewerRow property, TinyKeyValueList<DiffState> diffStates, IChangeVm? elementInfo)
	{
		// skip properties without a property namespace
		if (property is Property && property.Id != null && string.IsNullOrWhiteSpace(property.Id.PropertyNamespace))
		{
			return;
		}

		MergeState userOverride = GetUserOverride(property);
		TinyKeyValueList<DiffState> diffStatesFromElementInfo = GetDiffStatesArrayFromElementInfo(elementInfo);
		MergeState effectiveMergeState = GetEffectiveMergeState(property);

		var isMergeButtonVisibleForA = (property.UserOverride == MergeState.UserSupplied.ToString() || effectiveMergeState != MergeState.UseA)
										&& PreventTakeOverOfNonExistinInB(userOverride, diffStates)
										&& !HasDiffStateIn(diffStatesFromElementInfo, _notExistingDiffStates, [Branch.A]);
		var isMergeButtonVisibleForB = (property.UserOverride == MergeState.UserSupplied.ToString() || effectiveMergeState != MergeState.UseB)
										&& PreventTakeOverOfNonExistinInA(userOverride, diffStates)
										&& !HasDiffStateIn(diffStatesFromElementInfo, _notExistingDiffStates, [Branch.B]);

		property.IsMergeButtonVisible[Branch.A] = isMergeButtonVisibleForA;
		property.IsMergeButtonVisible[Branch.B] = isMergeButtonVisibleForB;
	}

	/// <summary>
	/// Waits synchronously on the impacted service's task and returns the first change info, or
	/// null when none comes back.
	/// </summary>
	public IChangeVm? GetElementInfoByGuid(QueryMode mode, string? parentGuid, params string[] guids)
	{
		var impactedVm = new Models.Impacted.ImpactedVm(blazorAppContext) { Mode = mode, FilterString = "" };
		ChangedVmsResponse response = blazorAppContext.ImpactedService.GetElementInfoByGuid(impactedVm, 1, parentGuid, guids).Result;
		return !response.ChangeVms.Any() ? null : response.ChangeVms[0];
	}

	/// <summary>
	/// Combines the row's own override and state, falling back to the parent element's values. For
	/// example, a row reporting Conflicted whose parent carries UserOverride "UseA" yields UseA.
	/// </summary>
	public static MergeState GetEffectiveMergeState(PropertyViewerRow property)
	{
		MergeState mergeState = GetMergeState(property.UserOverride, property.MergeState);

		// for some reason MergeState.Conflicted does not get set on the property.MergeState
		// workaround is to check the TaggedValue ParentElement which has this information
		if (mergeState == MergeState.Unknown || mergeState == MergeState.Conflicted)
		{
			ParentElementInfo? parentElement = property.ParentElementInfo;
			if (parentElement is not null)
			{
				mergeState = GetMergeState(parentElement.UserOverride, parentElement.MergeState);
			}
		}

		return mergeState;
	}

	/// <summary>
	/// Unparseable strings leave the enum's default value before precedence is applied.
	/// </summary>
	public static MergeState GetMergeState(string userOverrideString, string mergeStateString)
	{
		_ = Enum.TryParse(userOverrideString, out MergeState userOverride);
		_ = Enum.TryParse(mergeStateString, out MergeState mergeState);
		return GetMergeState(userOverride, mergeState);
	}

	/// <summary>
	/// Override first, then merge state: (UseB, UseA) gives UseB, and (Unknown, UseA) gives UseA.
	/// </summary>
	public static MergeState GetMergeState(MergeState userOverride, MergeState mergeState)
	{
		if (IsKnownMergeState(userOverride))
		{
			return userOverride;
		}
		if (IsKnownMergeState(mergeState))
		{
			return mergeState;
		}
		return MergeState.Unknown;
	}

	public static bool IsKnownMergeState(MergeState mergeState)
	{
		return mergeState != MergeState.Unknown;
	}

	/// <summary>
	/// For example, (Unchanged, Modified) gives true and (Added, Unchanged) gives false.
	/// </summary>
	public static bool AreBranchesModified(DiffState aDiffState, DiffState bDiffState)
	{
		// Also covers the case in which the property is set in A and removed in B
		return (aDiffState != DiffState.Unchanged && aDiffState != DiffState.Added) || (bDiffState != DiffState.Unchanged && bDiffState != DiffState.Added);
	}

	public static bool HasHtmlPreview(string cid)
	{
		return PropertiesUtil.GetPropertiesWithHtmlPreview().Contains(cid);
	}

	public static string GetDiffStateToolTip(DiffState diffState)
	{
		return diffState switch
		{
			DiffState.Nonexistent => "Doesn't Exist",
			DiffState.SubElementModified => "Child Modified",
			_ => diffState.ToString(),
		};
	}

	private static TinyKeyValueList<DiffState> GetDiffStatesArrayFromElementInfo(IChangeVm? elementInfo)
	{
		// When elementInfo is null, neither branch entry is assigned, so callers see whatever the
		// list returns for unset keys.
		var elementDiffStates = new TinyKeyValueList<DiffState>(2);
		if (elementInfo != null)
		{
			elementDiffStates[Branch.A] = elementInfo.BranchADiffState;
			elementDiffStates[Branch.B] = elementInfo.BranchBDiffState;
		}
		return elementDiffStates;
	}

	/// <summary>
	/// Assumes the same tagged value sits at position i in all three lists; out-of-range positions
	/// count as having no notes.
	/// </summary>
	private static bool HasTvNotesInAnyBranch(TreePropertiesResponse rawBackendResponse, int i)
	{
		if (i < rawBackendResponse.TreeATv.Count && !string.IsNullOrWhiteSpace(rawBackendResponse.TreeATv[i].TvNotes))
		{
			return true;
		}
		if (i < rawBackendResponse.TreeBTv.Count && !string.IsNullOrWhiteSpace(rawBackendResponse.TreeBTv[i].TvNotes))
		{
			return true;
		}
		return i < rawBackendResponse.TreeMergedTv.Count && !string.IsNullOrWhiteSpace(rawBackendResponse.TreeMergedTv[i].TvNotes);
	}


	/// <summary>
	/// With no stored choice, the secondary view is shown exactly when the id has an HTML preview;
	/// once a choice is stored, it wins per branch.
	/// </summary>
	public static bool HasSecondaryValueShown(Branch branch, string canonicalId)
	{
		return !_isSecondaryValueShown.ContainsKey(canonicalId) && HasHtmlPreview(canonicalId) || _isSecondaryValueShown.ContainsKey(canonicalId) && _isSecondaryValueShown[canonicalId][branch];
	}

	/// <summary>
	/// A null argument flips the merged branch's current view. The chosen value is then written for
	/// all three branches, in the static map and on this row.
	/// </summary>
	public static void ToggleSecondaryValue(PropertyViewerRow property, Branch branch, bool? shallShowSecondaryValue = null)
	{
		if (!shallShowSecondaryValue.HasValue || !shallShowSecondaryValue.HasValue)
		{
			// If not explicitly set, toggle the SecondaryValue
			shallShowSecondaryValue = !HasSecondaryValueShown(branch, property.CanonicalId);
		}


		if (!_isSecondaryValueShown.ContainsKey(property.CanonicalId))
		{
			_isSecondaryValueShown[property.CanonicalId] = new TinyKeyValueList<bool>(3);
		}

		foreach (Branch b in _branches)
		{
			_isSecondaryValueShown[property.CanonicalId][b] = shallShowSecondaryValue.Value;
		}

		property.HasSecondaryMergeValueShown = shallShowSecondaryValue.Value;
	}

	/// <summary>
	/// Only tab replacement is applied here.
	/// </summary>
	private string SanitizeHtml(string text)
	{
		return FixTabs(text);
	}

	private static bool IsXmlWithMultipleRoots(string text)
	{
		var regex = new Regex(@"<\s*\/\s*[^>]+>");

		// multiple roots are an inconsistency if xml is serialized with the MyUML document libary so i calculate this number especially for this case
		int roots = regex.Matches(text).Count;
		return roots > 1;
	}

	private string FixTabs(string text)
	{
		if (!string.IsNullOrWhiteSpace(text))
		{
			// Replaces "<ntab />", a real tab character and a literal backslash followed by t with
			// the tab span.
			text = Regex.Replace(text, "<ntab \\/>|\\t|\\\\t|\t", _tabMarkup);
		}
		return text;
	}

	private string EscapeHtml(string value)
	{
		return HttpUtility.HtmlEncode(value);
	}

	/// <summary>
	/// Identical values (null treated as empty) are returned escaped. An added value is wrapped in
	/// ins, for example "" to "x" gives "&lt;ins&gt;x&lt;/ins&gt;", and a removed one in del.
	/// Otherwise both values are entity-decoded and diffed by the JavaScript function, whose markup
	/// is returned as is; a JS failure is logged and yields the escaped new value without diff
	/// markup.
	/// </summary>
	private async Task<string> DecorateWithDiffStyle(string oldValue, string newValue)
	{
		if ((oldValue ?? "") == (newValue ?? ""))
		{
			return EscapeHtml(newValue);
		}

		if (string.IsNullOrEmpty(oldValue) && !string.IsNullOrEmpty(newValue))
		{
			return $"<ins>{EscapeHtml(newValue)}</ins>";
		}

		if (!string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue))
		{
			return $"<del>{EscapeHtml(oldValue)}</del>";
		}

		oldValue = DecodeHtmlEntities(oldValue);
		newValue = DecodeHtmlEntities(newValue);

		try
		{
			return await blazorAppContext.JS.InvokeAsync<string>("AlraNex.TextDiff.decorateWithDiffStyle", oldValue, newValue);
		}
		catch (Exception e)
		{
			logger.LogWarning(e, e.Message);
		}

		return EscapeHtml(newValue);
	}

	private string DecodeHtmlEntities(string value)
	{
		// Only the greater-than and less-than entities are decoded.
		return string.IsNullOrWhiteSpace(value) ? value : value.Replace("&gt;", ">").Replace("&lt;", "<");
	}

	/// <summary>
	/// Toggles editing for the merged column only. The current merged value is parsed into the
	/// typed field for Flag, Decimal and Integer; a parse failure leaves that field as it was.
	/// Multiline text has its angle brackets entity-encoded here, which ApplyEditingMergeValue
	/// reverses.
	/// </summary>
	public static void StartEditingMergeValue(PropertyViewerRow property, Branch branch)
	{
		if (branch != Branch.Merged)
		{
			// only the merged branch can be edited
			return;
		}

		if (!property.IsMergeValueEditable)
		{
			return;
		}

		if (property.IsMergeValueEditable)
		{
			var editableModifiedValue = property.GetEditableMergeValue();
			property.UserControlInfo = GetUserControlInfo(property);
			property.IsEditingMergeValue = !property.IsEditingMergeValue;

			switch (property.UserControlInfo.Type)
			{
				case UserControlType.Flag:
					if (bool.TryParse(editableModifiedValue, out bool flagValue))
					{
						property.CustomValueBool = flagValue;
					}
					break;
				case UserControlType.Decimal:
					if (float.TryParse(editableModifiedValue, out float decimalValue))
					{
						property.CustomValueFloat = decimalValue;
					}
					break;
				case UserControlType.Integer:
					if (int.TryParse(editableModifiedValue, out int integerValue))
					{
						property.CustomValueInt = integerValue;
					}
					break;
				case UserControlType.MultilineText:
					editableModifiedValue = editableModifiedValue.Replace(">", "&gt;").Replace("<", "&lt;");
					break;
			}
			property.SetCustomMergeValue(editableModifiedValue);
		}
	}

	/// <summary>
	/// An unchanged value just cancels editing. Otherwise the typed field is turned back into text
	/// (flags as "true" or "false") and stored on the matching merge entry as UserSupplied. The
	/// merged cells are then updated and the viewers refreshed.
	/// </summary>
	public void ApplyEditingMergeValue(PropertyViewerRow property, PropertyGroup propertyGroup)
	{
		if (!property.IsCustomMergeValueDirty(property.UserControlInfo.Type))
		{
			CancelEditingMergeValue(property);
			return;
		}

		switch (property.UserControlInfo.Type)
		{
			case UserControlType.Flag:
				property.CustomValue = property.CustomValueBool.ToString().ToLower();
				break;
			case UserControlType.Integer:
				property.CustomValue = property.CustomValueInt.ToString();
				break;
			case UserControlType.Decimal:
				property.CustomValue = property.CustomValueFloat.ToString();
				break;
			case UserControlType.MultilineText:
				property.CustomValue = property.CustomValue.Replace("&gt;", ">").Replace("&lt;", "<");
				break;
		}
		property.SetCustomMergeValue(property.CustomValue);

		IEnumerable<PropertyMergeEntryVm> entries = blazorAppContext.PropertyMergeController.GetProperties(propertyGroup.Guid, [PropertyType.Property, PropertyType.TaggedValue]);
		PropertyMergeEntryVm? entry = entries.Where(entry => entry.Id.CanonicalId == property.CanonicalId).FirstOrDefault();
		if (entry != null)
		{
			entry.UserOverride = MergeState.UserSupplied.ToString();
			entry.CustomValue = property.GetCustomValue();
			if (property.HasNotes())
			{
				// The cast assumes any row reporting notes is a TaggedValue; non-breaking spaces
				// from the editor become plain spaces.
				entry.CustomNotesValue = ((TaggedValue)property).GetCustomNotesValue().Replace("\u00a0", " ");
			}

			blazorAppContext.PropertyMergeController.SetPropertyMergeCandidate(propertyGroup.Guid, entry);

			// update the UI
			property.SetCustomMergeValue(property.CustomValue);
			// HTML-preview rows get raw, escaped and converted preview values; other rows update
			// whichever merged cell, primary or secondary, is currently shown, creating it when
			// null.
			if (property.HasHtmlPreview())
			{
				property.PrimaryValues[Branch.Merged].RawValue = property.CustomValue;
				property.PrimaryValues[Branch.Merged].DisplayValue = EscapeHtml(property.CustomValue);
				property.SecondaryValues[Branch.Merged].DisplayValue = SanitizeHtml(PropertiesUtil.EaText2Html(property.CustomValue));
			}
			else
			{
				string unescaped = property.CustomValue;
				var escaped = EscapeHtml(unescaped);
				if (property.HasSecondaryMergeValueShown)
				{
					if (property.SecondaryValues[Branch.Merged] == null)
					{
						property.SecondaryValues[Branch.Merged] = new PropertyViewerCell { RawValue = unescaped, DisplayValue = escaped };
					}
					else
					{
						property.SecondaryValues[Branch.Merged].RawValue = unescaped;
						property.SecondaryValues[Branch.Merged].DisplayValue = escaped;
					}
				}
				else
				{
					if (property.PrimaryValues[Branch.Merged] == null)
					{
						property.PrimaryValues[Branch.Merged] = new PropertyViewerCell { RawValue = unescaped, DisplayValue = escaped };
					}
					else
					{
						property.PrimaryValues[Branch.Merged].RawValue = unescaped;
						property.PrimaryValues[Branch.Merged].DisplayValue = escaped;
					}
				}
			}

			property.UserOverride = MergeState.UserSupplied.ToString();
			property.IsEditingMergeValue = false;
			property.IsMergeHandShown = true;
			blazorAppContext.Context.SetHasUserChanges();
			blazorAppContext.RefreshService.RefreshPropertyViewer();
			blazorAppContext.RefreshService.RefreshDiagramViewer();
			// Among the MetaInfo entries, only "Name" sets AffectsTrees, so a name change also
			// refreshes the tree viewer.
			if (property.UserControlInfo.AffectsTrees)
			{
				blazorAppContext.RefreshService.RefreshTreeViewer();
			}
		}
	}

	/// <summary>
	/// Restores the editor's value from whichever merged cell is shown, using an empty string when
	/// that cell is null.
	/// </summary>
	public static void CancelEditingMergeValue(PropertyViewerRow property)
	{
		if (HasSecondaryValueShown(Branch.Merged, property.CanonicalId))
		{
			property.SetCustomMergeValue(property.SecondaryValues[Branch.Merged] == null ? "" : property.SecondaryValues[Branch.Merged].RawValue);
		}
		else
		{
			property.SetCustomMergeValue(property.PrimaryValues[Branch.Merged] == null ? "" : property.PrimaryValues[Branch.Merged].RawValue);
		}

		property.IsEditingMergeValue = false;
	}

	/// <summary>
	/// Display names that also serve as the expansion-state key prefix for each group kind.
	/// </summary>
	private class GroupNames
	{
		public const string Element = "Element Properties";
		public const string DiagramRepresentation = "Diagram Representation Properties";
		public const string ConnectorEnds = "Connector End Properties";
	}

	/// <summary>
	/// Used both as section ids and as section display names, except for the element section, which
	/// is created without a name.
	/// </summary>
	private class SectionNames
	{
		public const string Element = "Element";
		public const string DiagramRepresentation = "Diagram Representation";
		public const string ConnectorEnds = "Connector End";
	}
}
