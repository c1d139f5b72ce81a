/*
 * Renders the table cells of one property row, one `td` per branch (A, B, Merged), hiding columns
 * by perspective. Each cell shows the property name with its diff state, conflict marker,
 * merge-source badge, "Take" button, a raw/preview switch, and either the value or an editing
 * widget for the merged value. Edit state lives on `PropertyViewerRow` and is changed through
 * `PropertiesService`. Handlers that need the browser record a pending row in
 * `showEditorForProperty` or `animateSuccess`. `OnAfterRenderAsync` acts on that row by JS interop
 * once the re-rendered markup is in the DOM, then clears it.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Blazor.Models.PropertyViewer;
using AlraNex.Blazor.Services;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Utils;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Editor;

namespace AlraNex.Blazor.Properties;

public class PropertyRow : ComponentBase, IDisposable
{
	[Inject]
	private ILogger<PropertyRow> logger { get; set; }

	[Inject]
	private IJSRuntime JS { get; set; }

	[Parameter]
	public BlazorAppContext BlazorAppContext { get; set; }

	[Parameter]
	public PropertyViewerRow Property { get; set; }

	[Parameter]
	public PropertyGroup PropertyGroup { get; set; }

	[Parameter]
	public bool IsShownAsConflicted { get; set; }
	/// <summary>
	/// Filled with a tree selector per branch on first render; created with 3, matching those three
	/// entries.
	/// </summary>
	private TinyKeyValueList<string> TreeBranchIds = new TinyKeyValueList<string>(3);
	/// <summary>
	/// Column order of the rendered cells; `BuildRenderTree` emits one `td` per entry that survives
	/// its filters.
	/// </summary>
	private Branch[] branches = new Branch[] { Branch.A, Branch.B, Branch.Merged };

	/// <summary>
	/// Toolbar layout for a Telerik editor: five entries, namely bold/italic/underline, font
	/// colour, bullet/numbered lists, super/subscript, and link/unlink.
	/// </summary>
	private List<IEditorTool> Tools { get; set; } = new List<IEditorTool>()
		{
			new EditorButtonGroup(new ButtonTool[]
				{
					new Bold(),
					new Italic(),
					new Underline()
				}),

			new ForeColor(),

			new EditorButtonGroup(new ButtonTool[]
				{
					new UnorderedList(),
					new OrderedList()
				}),

			new EditorButtonGroup(new ButtonTool[]
				{
					new SuperScript(),
					new SubScript()
				}),

			new EditorButtonGroup(new ButtonTool[]
				{
					new CreateLink(),
					new Unlink()
				})
		};

	/// <summary>
	/// Clears every reference the component holds when Blazor removes it.
	/// </summary>
	void IDisposable.Dispose()
	{
		BlazorAppContext = null;
		Property = null;
		PropertyGroup = null;
		branches = null;
		TreeBranchIds = null;
		animateSuccess = null;
		showEditorForProperty = null;
	}

	/// <summary>
	/// One-shot requests: set by event handlers and consumed (then reset to null) by the next
	/// `OnAfterRenderAsync`.
	/// </summary>
	private PropertyViewerRow animateSuccess;
	private PropertyViewerRow showEditorForProperty;

	/// <summary>
	/// Sequence numbers passed to the builder are fixed per source position and let Blazor diff
	/// renders. Reusing them on each loop pass is fine because every pass emits the same structure;
	/// keep them literal and unique per call site when editing.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		foreach (var branch in this.branches)
		{
			// In the Diff perspective there is no merge result, so the Merged column is dropped.
			if (branch == Branch.Merged && IsDiffMode())
			{
				continue;
			}

			// With both filters active, only the A column is rendered. Example: diff mode plus
			// ShowOnlyBranchA gives a single cell for branch A.
			if (this.BlazorAppContext.Context.ShowOnlyBranchA && (branch == Branch.B || branch == Branch.Merged))
			{
				continue;
			}

			var isMergeBranch = branch == Branch.Merged;
			// Only the merged column shows an editor. While any edit is in progress, the preview
			// switchers of every column in this row are disabled (`isDisabled`).
			var isEditing = isMergeBranch && Property.IsEditingMergeValue;
			var isDisabled = Property.IsEditingMergeValue;
			var isSecondaryValueShown = PropertiesService.HasSecondaryValueShown(branch, Property.CanonicalId);
			var hasSecondaryValue = Property.HasSecondaryValue(branch);
			// Conflict markers appear only on the A/B columns, and only when the row is both
			// conflicted and the parent asks to show it as such.
			var showConflict = Property.IsConflicted && IsShownAsConflicted && !isMergeBranch;

			builder.OpenElement(0, "td");
			// The enum name becomes part of the class, e.g. "branchMerged". `OnAfterRenderAsync`
			// relies on that class to find the merged cell for the success animation.
			builder.AddAttribute(1, "class", "branch" + branch.ToString() + " " + (isMergeBranch && Property.IsEditingMergeValue ? "is-editing" : ""));
			builder.AddAttribute(2, "title", Property.Tooltips[branch]);

			builder.OpenElement(3, "div");
			// Keeps the header visible while editing when notes or an HTML preview add content
			// below it.
			builder.AddAttribute(4, "class", isEditing && (Property.HasNotes() || Property.HasHtmlPreview()) ? "head-sticky" : "");

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "head-left float-left");
			if (showConflict)
			{
				builder.OpenElement(7, "span");
				builder.AddAttribute(8, "class", "conflicts conflicts-icon");
				builder.AddAttribute(9, "title", "This " + (Property is TaggedValue ? "Tagged Value" : "Property") + " is conflicted");
				builder.AddMarkupContent(10, "<i class=\"bi bi-exclamation-diamond-fill\"></i>");
				builder.CloseElement();
			}

			builder.OpenElement(11, "span");
			// The diff state name is lower-cased into a CSS class, so styling depends on the enum
			// member names.
			builder.AddAttribute(12, "class", "name " + Property.DiffStates[branch].ToString().ToLower() + " " + (showConflict ? "conflicted" : ""));
			builder.AddContent(13, Property.Name);
			builder.CloseElement();

			// The badge showing where the merged value came from appears only if some branch
			// offers a Take button.
			if (isMergeBranch && Property.HasAnyVisibleMergeButton())
			{
				builder.OpenElement(14, "span");
				builder.AddAttribute(15, "title", "The source of this value");
				builder.AddAttribute(16, "class", "badge");
				builder.AddContent(17, PropertiesService.GetMergeValueSource(Property));
				builder.CloseElement();
			}

			// Take buttons exist only outside diff mode and for branches the row marks as
			// takeable.
			if (!IsDiffMode() && Property.IsMergeButtonVisible[branch])
			{
				builder.OpenElement(18, "button");
				builder.AddAttribute(19, "class", "useButton");
				builder.AddAttribute(20, "type", "button");
				builder.AddAttribute(21, "title", "Take the change of this property");
				// The `foreach` variable is fresh per iteration, so each button's lambda takes its
				// own column's branch.
				builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TakePropertiesFromBranch(branch, Property, PropertyGroup)));
				builder.AddMarkupContent(23, "\n\t\t\t\t\t\t\tTake\n\t\t\t\t\t\t");
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.AddMarkupContent(24, "\n\n\t\t\t\t\n\t\t\t\t");

			builder.OpenElement(25, "div");
			builder.AddAttribute(26, "class", "head-right position-relative");
			builder.OpenElement(27, "ul");
			builder.AddAttribute(28, "class", "actions float-right");

			if (Property.IsMergeHandShown)
			{
				builder.AddMarkupContent(29, "<li><span class=\"user-hand\" aria-hidden=\"true\" title=\"You have overridden the merge decision for this property\"><i class=\"bi bi-hand-index-thumb\"></i></span></li>");
			}

			// The switcher toggles between the raw value and the secondary (rendered) value. Both
			// the link and the slider toggle it, and the checkbox only reflects the state.
			if (hasSecondaryValue || Property.HasHtmlPreview())
			{
				builder.OpenElement(30, "li");
				builder.OpenElement(31, "div");
				builder.AddAttribute(32, "class", "primary-secondary-value-switcher " + (isDisabled ? "disabled" : ""));

				builder.OpenElement(33, "a");
				builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
				{
					// `isDisabled` is captured at render time, so clicks are ignored while the row
					// is being edited.
					if (!isDisabled)
					{
						PropertiesService.ToggleSecondaryValue(Property, branch, null);
					}
				}));
				builder.AddAttribute(35, "title", "Switch between raw view and (rendered) preview");
				builder.AddAttribute(36, "class", isSecondaryValueShown ? "active" : "");
				builder.AddAttribute(37, "disabled", isDisabled);
				// Falls back to the label "Preview" when the row gives no secondary title.
				builder.AddContent(38, string.IsNullOrWhiteSpace(Property.GetSecondaryTitle()) ? "Preview" : Property.GetSecondaryTitle());
				builder.CloseElement();

				builder.AddMarkupContent(39, "\n\n\t\t\t\t\t\t\t\t\t\n\t\t\t\t\t\t\t\t\t");

				builder.OpenElement(40, "div");
				builder.AddAttribute(41, "class", "switch");
				builder.AddAttribute(42, "title", "Switch between raw view and (rendered) preview");
				builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
				{
					if (!isDisabled)
					{
						PropertiesService.ToggleSecondaryValue(Property, branch, null);
					}
				}));
				builder.OpenElement(44, "input");
				builder.AddAttribute(45, "type", "checkbox");
				builder.AddAttribute(46, "disabled", isDisabled);
				builder.AddAttribute(47, "checked", isSecondaryValueShown);
				builder.CloseElement();
				builder.AddMarkupContent(48, "\n\t\t\t\t\t\t\t\t\t\t<span class=\"slider round\"></span>");
				builder.CloseElement();

				builder.CloseElement();
				builder.CloseElement();
			}

			// The pen icon starts editing; while editing, apply and cancel icons replace it.
			if (isMergeBranch && Property.IsMergeValueEditable)
			{
				builder.OpenElement(49, "li");
				builder.OpenElement(50, "div");
				builder.AddAttribute(51, "class", "edit-buttons");
				if (!Property.IsEditingMergeValue)
				{
					builder.OpenElement(52, "a");
					builder.AddAttribute(53, "class", "action edit-action");
					builder.AddAttribute(54, "title", "Edit Merged Value");
					builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartEditingMergeValue(Property, branch)));
					builder.AddMarkupContent(56, "<i class=\"bi bi-pen\"></i>");
					builder.CloseElement();
				}
				if (Property.IsEditingMergeValue)
				{
					builder.OpenElement(57, "div");

					builder.OpenElement(58, "a");
					builder.AddAttribute(59, "class", "action action-edit-apply");
					builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplyEditingMergeValue(Property, PropertyGroup)));
					builder.AddAttribute(61, "title", "Apply Editing");
					builder.AddMarkupContent(62, "<i class=\"bi bi-check-lg\"></i>");
					builder.CloseElement();

					builder.AddMarkupContent(63, "\n\t\t\t\t\t\t\t\t\t\t\t");

					builder.OpenElement(64, "a");
					builder.AddAttribute(65, "class", "action action-edit-cancel");
					builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CancelEditingMergeValue(Property)));
					builder.AddAttribute(67, "title", "Cancel Editing");
					builder.AddMarkupContent(68, "<i class=\"bi bi-x-lg\"></i>");
					builder.CloseElement();

					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(69, "\n\t\t\t\t<div class=\"clear-both\"></div>");
			builder.CloseElement();

			// The widget shown is picked by the first matching control type, in the order text
			// area, text input, checkbox, drop-down, number.
			if (isEditing)
			{
				builder.OpenElement(70, "div");
				builder.AddAttribute(71, "class", "widget-area");
				builder.AddAttribute(72, "title");
				if (ShowTextArea(Property))
				{
					builder.OpenElement(73, "div");
					builder.AddAttribute(74, "title", hasSecondaryValue ? "Only the raw value is editable" : "Custom Merged Value");
					// The textarea has no binding. `OnAfterRenderAsync` hands it to a JS editor
					// via `showEditor`, and `ApplyEditingMergeValue` reads its content back
					// through `getEditorValue`.
					builder.AddMarkupContent(75, "<textarea rows=\"10\" cols=\"30\" style=\"width:100%;\" aria-label=\"editor\"></textarea>");
					builder.CloseElement();
				}
				else if (ShowTextInput(Property))
				{
					builder.OpenElement(76, "input");
					builder.AddAttribute(77, "placeholder", "Custom Value");
					builder.AddAttribute(78, "class", "form-control user-control");
					// Key events are wired on key-up: Escape cancels and Enter applies (see
					// `handleKeyDown`).
					builder.AddAttribute(79, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => handleKeyDown(Property, PropertyGroup, e)));
					builder.AddAttribute(80, "title", hasSecondaryValue ? "Only the raw value is editable" : "Custom Merge Value");
					// A null culture means the current culture is used to format and parse the
					// bound value.
					builder.AddAttribute(81, "value", BindConverter.FormatValue(Property.CustomValue, (CultureInfo)null));
					// Two-way binding: `onchange` writes back to `CustomValue`, and
					// `SetUpdatesAttributeName` tells the renderer that this handler updates
					// "value".
					builder.AddAttribute(82, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Property.CustomValue = value, Property.CustomValue, (CultureInfo)null));
					builder.SetUpdatesAttributeName("value");
					builder.CloseElement();
				}
				else if (ShowCheckBox(Property))
				{
					builder.OpenElement(83, "div");
					builder.AddAttribute(84, "class", "checkbox");
					builder.OpenElement(85, "label");
					builder.OpenElement(86, "input");
					builder.AddAttribute(87, "type", "checkbox");
					builder.AddAttribute(88, "checked", Property.CustomValueBool);
					builder.AddAttribute(89, "class", "user-control");
					builder.AddAttribute(90, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => handleKeyDown(Property, PropertyGroup, e)));
					builder.AddAttribute(91, "value", BindConverter.FormatValue(Property.CustomValueBool, (CultureInfo)null));
					builder.AddAttribute(92, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => Property.CustomValueBool = value, Property.CustomValueBool, (CultureInfo)null));
					builder.SetUpdatesAttributeName("value");
					builder.CloseElement();
					builder.AddMarkupContent(93, "\n\t\t\t\t\t\t\t\t");
					// Shows the bound flag as lower-case text, "true" or "false", next to the box.
					builder.AddContent(94, Property.CustomValueBool.ToString().ToLower());
					builder.CloseElement();
					builder.CloseElement();
				}
				else if (ShowDropDown(Property))
				{
					builder.OpenElement(95, "select");
					builder.AddAttribute(96, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => handleKeyDown(Property, PropertyGroup, e)));
					builder.AddAttribute(97, "title", "Custom Merged Value");
					builder.AddAttribute(98, "class", "form-control user-control");
					builder.AddAttribute(99, "value", BindConverter.FormatValue(Property.CustomValue, (CultureInfo)null));
					builder.AddAttribute(100, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Property.CustomValue = value, Property.CustomValue, (CultureInfo)null));
					builder.SetUpdatesAttributeName("value");
					// Each option uses the same enum string as value and label, so `CustomValue`
					// receives the displayed text.
					foreach (var enumValue in Property.UserControlInfo.EnumValues)
					{
						builder.OpenElement(101, "option");
						builder.AddAttribute(102, "value", enumValue);
						builder.AddContent(103, enumValue);
						builder.CloseElement();
					}
					builder.CloseElement();
				}
				else if (ShowNumberInput(Property))
				{
					// Decimal gets a 0.1 step bound to a float; every other numeric type gets a 1
					// step bound to an int. Both use the invariant culture so a value like "0.5"
					// parses regardless of locale.
					if (Property.UserControlInfo.Type == UserControlType.Decimal)
					{
						builder.OpenElement(104, "input");
						builder.AddAttribute(105, "type", "number");
						builder.AddAttribute(106, "title", "Custom Merged Value");
						builder.AddAttribute(107, "step", "0.1");
						builder.AddAttribute(108, "class", "form-control user-control");
						builder.AddAttribute(109, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => handleKeyDown(Property, PropertyGroup, e)));
						builder.AddAttribute(110, "value", BindConverter.FormatValue(Property.CustomValueFloat, CultureInfo.InvariantCulture));
						builder.AddAttribute(111, "onchange", EventCallback.Factory.CreateBinder(this, (float value) => Property.CustomValueFloat = value, Property.CustomValueFloat, CultureInfo.InvariantCulture));
						builder.SetUpdatesAttributeName("value");
						builder.CloseElement();
					}
					else
					{
						builder.OpenElement(112, "input");
						builder.AddAttribute(113, "type", "number");
						builder.AddAttribute(114, "title", "Custom Merged Value");
						builder.AddAttribute(115, "step", "1");
						builder.AddAttribute(116, "class", "form-control user-control");
						builder.AddAttribute(117, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => handleKeyDown(Property, PropertyGroup, e)));
						builder.AddAttribute(118, "value", BindConverter.FormatValue(Property.CustomValueInt, CultureInfo.InvariantCulture));
						builder.AddAttribute(119, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => Property.CustomValueInt = value, Property.CustomValueInt, CultureInfo.InvariantCulture));
						builder.SetUpdatesAttributeName("value");
						builder.CloseElement();
					}
				}
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(120, "div");
				// Double-click passes this column's branch to `StartEditingMergeValue`; the hint
				// text is shown only on an editable merged column.
				builder.AddAttribute(121, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartEditingMergeValue(Property, branch)));
				builder.AddAttribute(122, "title", isMergeBranch && Property.IsMergeValueEditable ? "Double-click to Edit" : "");
				// Source-code values are split into numbered lines; otherwise either the secondary
				// or the primary display value is shown as one paragraph.
				builder.AddAttribute(123, "class", "values " + (Property.DisplayAsSourceCode ? "monospace" : ""));
				if (Property.DisplayAsSourceCode)
				{
					var lines = Property.GetLines(branch, isSecondaryValueShown);
					double charWidth = 7.16;
					int padding = 12;
					// The gutter is sized to the digit count of the last line number. Example: 120
					// lines gives 3 digits, 7.16 × 3 = 21.48, rounded up to 22, plus 12 padding =
					// 34 px.
					int lineNumberWidth = (int)Math.Ceiling(charWidth * lines.Length.ToString().Length) + padding;
					int lineNumber = 1;
					foreach (var line in lines)
					{
						builder.OpenElement(124, "div");
						// First and last lines get extra classes; a single line gets both.
						builder.AddAttribute(125, "class", "code-line " + (lineNumber == 1 ? "first-line" : "") + " " + (lineNumber == lines.Length ? "last-line" : ""));
						builder.OpenElement(126, "p");
						builder.AddAttribute(127, "class", "code-line-number");
						builder.AddAttribute(128, "style", "width: " + lineNumberWidth.ToString() + "px;");
						builder.AddContent(129, lineNumber);
						builder.CloseElement();
						builder.AddMarkupContent(130, "\n\t\t\t\t\t\t\t\t");
						builder.OpenElement(131, "p");
						builder.AddAttribute(132, "class", "value");
						builder.AddAttribute(133, "style", "flex: 1;");
						// Each line is emitted as markup, not escaped text, so HTML in the value
						// is rendered.
						builder.AddContent(134, new MarkupString(line));
						builder.CloseElement();
						builder.CloseElement();
						lineNumber++;
					}
				}
				else if (isSecondaryValueShown)
				{
					builder.OpenElement(135, "p");
					builder.AddAttribute(136, "class", "secondary-value");
					builder.AddContent(137, new MarkupString(Property.SecondaryValues[branch].DisplayValue));
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(138, "p");
					builder.AddAttribute(139, "class", "value");
					builder.AddAttribute(140, "style", Property.DisplayAsSourceCode ? "flex: 1;" : "");
					builder.AddContent(141, new MarkupString(Property.PrimaryValues[branch].DisplayValue));
					builder.CloseElement();
				}
				builder.CloseElement();
			}

			builder.CloseElement();
		}
	}

	/// <summary>
	/// Runs after each render so the DOM targeted by the JS calls already contains the row
	/// re-rendered by the triggering handler.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			this.TreeBranchIds[Branch.A] = "#branchATree";
			this.TreeBranchIds[Branch.B] = "#branchBTree";
			this.TreeBranchIds[Branch.Merged] = "#branchMTree";
		}

		if (this.animateSuccess != null)
		{
			try
			{
				// The canonical id is turned into a class name and CSS-escaped. The selector can
				// then find the element with class `property-row-<id>` inside `#property_viewer`.
				var canonicalId = await this.JS.InvokeAsync<string>("AlraNex.Helper.cssEscape", AlraNex.DiffAndMerge.Implementation.Utils.PropertiesUtil.AsValidCssClass(animateSuccess.CanonicalId));
				await this.JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#property_viewer .property-row-" + canonicalId + " .branchMerged", "success");
			}
			catch (Exception e)
			{
				// Interop failures are only logged; the pending request is still cleared below, so
				// it is attempted once.
				this.logger.LogWarning(e, e.Message);
			}
			this.animateSuccess = null;
		}

		if (this.showEditorForProperty != null)
		{
			try
			{
				var canonicalId = await this.JS.InvokeAsync<string>("AlraNex.Helper.cssEscape", AlraNex.DiffAndMerge.Implementation.Utils.PropertiesUtil.AsValidCssClass(showEditorForProperty.CanonicalId));
				// The `:not(.k-raw-content)` filter excludes textareas carrying that class. The
				// current custom value and whether an HTML preview exists are passed to the JS
				// editor.
				await this.JS.InvokeVoidAsync("AlraNex.PropertyViewer.showEditor", "#property_viewer .property-row-" + canonicalId + " textarea:not(.k-raw-content)", showEditorForProperty.CustomValue, showEditorForProperty.HasHtmlPreview());
			}
			catch (Exception e)
			{
				this.logger.LogWarning(e, e.Message);
			}
			this.showEditorForProperty = null;
		}
		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Builds a take command holding just this one id, in the tagged-value list or the property
	/// list depending on the row type. The parent group's Guid is the command's
	/// `ParentElementGuid`.
	/// </summary>
	private void TakePropertiesFromBranch(Branch branch, PropertyViewerRow property, PropertyGroup propertyGroup)
	{
		var takeProperties = new List<string>();
		var takeTaggedValues = new List<string>();
		if (property is TaggedValue)
		{
			takeTaggedValues.Add(property.CanonicalId);
		}
		else
		{
			takeProperties.Add(property.CanonicalId);
		}

		var command = new TakePropertiesCommand()
		{
			Branch = branch,
			Properties = takeProperties,
			TaggedValues = takeTaggedValues,
			ParentElementGuid = propertyGroup.Guid
		};
		// The merge is executed before the viewers are refreshed, so the tree, the property viewer
		// and the merged diagram all load the new state.
		this.BlazorAppContext.PropertyMergeController.TakePropertiesFromBranch(command);
		this.BlazorAppContext.RefreshService.RefreshTreeViewer();
		this.BlazorAppContext.RefreshService.RefreshPropertyViewer();
		this.BlazorAppContext.LoadService.ReloadDiagramViewer(Branch.Merged);
		try
		{
			// This selector uses the raw canonical id, unlike the escaped ids built in
			// `OnAfterRenderAsync`.
			this.JS.InvokeVoidAsync("AlraNex.Helper.animateControl", ".property-row-" + property.CanonicalId + " .branchMerged", "success");
		}
		catch (Exception e)
		{
			this.logger.LogWarning(e, e.Message);
		}
	}

	/// <summary>
	/// Looked up again on every access from the session file manager; it may be null.
	/// </summary>
	private IAlraNexSession Session
	{
		get
		{
			return this.BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext();
		}
	}

	private bool IsDiffMode()
	{
		// Returns false when there is no active session or no UI configuration, so the Merged
		// column and Take buttons are shown in that case.
		return Session != null && Session.UIConfiguration != null && Session.UIConfiguration.Perspective == PerspectiveEnum.Diff;
	}

	/// <summary>
	/// For multiline text, the JS editor is attached only after the next render, once the textarea
	/// exists.
	/// </summary>
	private void StartEditingMergeValue(PropertyViewerRow property, Branch branch)
	{
		PropertiesService.StartEditingMergeValue(property, branch);

		if (property.UserControlInfo?.Type == UserControlType.MultilineText)
		{
			this.showEditorForProperty = property;
		}
	}

	/// <summary>
	/// For multiline text, the value is pulled from the JS editor first. If that read fails, the
	/// warning is logged and the existing `CustomValue` is applied unchanged.
	/// </summary>
	private async Task ApplyEditingMergeValue(PropertyViewerRow property, PropertyGroup propertyGroup)
	{
		if (property.UserControlInfo.Type == UserControlType.MultilineText)
		{
			try
			{
				var canonicalId = await this.JS.InvokeAsync<string>("AlraNex.Helper.cssEscape", AlraNex.DiffAndMerge.Implementation.Utils.PropertiesUtil.AsValidCssClass(property.CanonicalId));
				var newValue = await this.JS.InvokeAsync<string>("AlraNex.PropertyViewer.getEditorValue", "#property_viewer .property-row-" + canonicalId + " textarea");
				property.CustomValue = newValue;
			}
			catch (Exception e)
			{
				this.logger.LogWarning(e, e.Message);
			}
		}

		this.BlazorAppContext.PropertiesService.ApplyEditingMergeValue(property, propertyGroup);
		// Queues the success animation on the merged cell for the next `OnAfterRenderAsync`.
		this.animateSuccess = property;
	}

	private void CancelEditingMergeValue(PropertyViewerRow property)
	{
		PropertiesService.CancelEditingMergeValue(property);
	}

	/// <summary>
	/// These predicates read the `Property` parameter, not their argument; each compares its
	/// `UserControlInfo.Type`.
	/// </summary>
	private bool ShowTextArea(PropertyViewerRow property)
	{
		return Property.UserControlInfo.Type == UserControlType.MultilineText;
	}

	private bool ShowCheckBox(PropertyViewerRow property)
	{
		return Property.UserControlInfo.Type == UserControlType.Flag;
	}

	private bool ShowTextInput(PropertyViewerRow property)
	{
		return Property.UserControlInfo.Type == UserControlType.Text;
	}

	private bool ShowDropDown(PropertyViewerRow property)
	{
		return Property.UserControlInfo.Type == UserControlType.Enum;
	}

	private bool ShowNumberInput(PropertyViewerRow property)
	{
		// Integer and Decimal share this branch; the widget code then splits them by step and
		// value type.
		return Property.UserControlInfo.Type == UserControlType.Integer || Property.UserControlInfo.Type == UserControlType.Decimal;
	}

	private async Task handleKeyDown(PropertyViewerRow property, PropertyGroup propertyGroup, KeyboardEventArgs e)
	{
		// Escape cancels regardless of control type and skips the Enter check.
		if (e.Key == "Escape")
		{
			CancelEditingMergeValue(property);
			return;
		}

		// Enter is left alone in multiline text, where it belongs to the editor content; in every
		// other control it applies the edit.
		if (e.Key == "Enter" && property.UserControlInfo.Type != UserControlType.MultilineText)
		{
			await ApplyEditingMergeValue(property, propertyGroup);
		}
	}
}
