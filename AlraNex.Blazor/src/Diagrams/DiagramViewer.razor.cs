/*
 * Renders a diagram panel with a title bar, a sync-mode toggle group, an optional disclaimer
 * banner and one to three SvgViewer children for the Base, Left and Right branches. After the
 * first render it registers itself with the JavaScript SvgViewer module through a
 * DotNetObjectReference, subscribes to load, refresh, reset, highlight and center events on the
 * BlazorAppContext services, and resets the viewers. Load events fan out to the captured child
 * viewers, while highlight and clear requests go straight to JavaScript for each branch.
 * JavaScript calls back through the JSInvokable methods for the sync setting, element clicks and
 * pop-out state.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json.Linq;                
using AlraNex.Backend.DataContracts.Interfaces;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Diagrams
{
	public class DiagramViewer : ComponentBase, IDisposable
	{
		[Parameter] public BlazorAppContext BlazorAppContext { get; set; }

		[Inject] private ILogger<DiagramViewer> logger { get; set; }

		[Inject] private IJSRuntime JS { get; set; }

		/// <summary>
		/// Removes exactly the eight handlers added in PerformFirstRenderActions; each event
		/// delegate holds a reference to this instance, so without this the services would keep
		/// calling handlers on a disposed component. Disposing objRef stops JavaScript from calling
		/// back into it.
		/// </summary>
		void IDisposable.Dispose() // This is needed because of circular reference, which is not handled with default IDisposable
		{
			BlazorAppContext.LoadService.OnLoadDiagramViewer -= OnLoadDiagramViewer;
			BlazorAppContext.LoadService.OnReloadDiagramViewer -= OnReloadDiagramViewer;
			BlazorAppContext.RefreshService.OnRefreshAll -= OnRerender;
			BlazorAppContext.RefreshService.OnRefreshDiagramViewer -= OnRerender;
			BlazorAppContext.RefreshService.OnResetAll -= OnResetAll;
			BlazorAppContext.DiagramService.OnHighlight -= OnHighlight;
			BlazorAppContext.DiagramService.OnClearHighlight -= OnClearHighlight;
			BlazorAppContext.DiagramService.OnCenterElement -= OnCenterElement;
			BlazorAppContext = null;
			IsPopOutOpened = null;
			objRef?.Dispose();
			objRef = null;
			diagramTitle = null;
			syncByDisplayValues = null;
		}

		/// <summary>
		/// Fixed order for every per-branch loop; the loops visit all three branches even when
		/// fewer viewers are rendered, so they rely on null checks or on catching the JavaScript
		/// failure.
		/// </summary>
		private Branch[] branches = [Branch.Base, Branch.Left, Branch.Right];
		/// <summary>
		/// Placeholder until PerformFirstRenderActions replaces it with the stored setting.
		/// </summary>
		private AlraNexConstants.SyncBy diagramSync = AlraNexConstants.SyncBy.PanAndZoom;
		/// <summary>
		/// Filled by the component reference captures in BuildRenderTree; the loops check each
		/// entry for null before using it.
		/// </summary>
		TinyKeyValueList<SvgViewer> svgViewers = new (3);
		/// <summary>
		/// The same instance is passed to every SvgViewer and is updated by SetPopOutWindowState
		/// when JavaScript reports a window change.
		/// </summary>
		TinyKeyValueList<bool> IsPopOutOpened = new (3);
		/// <summary>
		/// Starts true so the full banner does not appear before the stored setting is read after
		/// the first render; while true only the small info icon shows.
		/// </summary>
		private bool isDiagramDisclaimerHidden = true;

		/// <summary>
		/// Created on first render and handed to the JavaScript init call so script can reach the
		/// JSInvokable methods.
		/// </summary>
		private DotNetObjectReference<DiagramViewer> objRef;

		/// <summary>
		/// Last non-blank title, kept so the title bar keeps its previous text when the current
		/// selection yields no title.
		/// </summary>
		private string diagramTitle;

		/// <summary>
		/// Sequence numbers are fixed literals per position, which the renderer needs to diff
		/// frames correctly; keep them unique and unchanged when editing.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "diagrams");
			builder.AddAttribute(2, "class", "ui-layout-center " + GetColumnClass());

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "panel");

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "panel-heading text-center diagrams-title-bar");
			if (IsDiagramConflicted())
			{
				builder.AddMarkupContent(7, "<span class=\"conflicts conflicts-icon\" title=\"This diagram is conflicted\"><i class=\"bi bi-exclamation-diamond-fill\"></i></span>");
			}
			// The icon appears only when the selection has an impacted diagram and the service can
			// find it.
			if (BlazorAppContext.Selected.HasImpactedDiagram())
			{
				var selectedDiagram = GetSelectedDiagram();
				if (selectedDiagram != null)
				{
					builder.OpenElement(8, "img");
					builder.AddAttribute(9, "style", "vertical-align: text-bottom;");
					builder.AddAttribute(10, "width", "16");
					builder.AddAttribute(11, "src", "_content/AlraNex.Blazor/" + selectedDiagram.IconPath);
					builder.AddAttribute(12, "class", "me-1");
					builder.AddAttribute(13, "title", selectedDiagram.IconClass);
					builder.CloseElement();
				}
			}

			builder.OpenElement(14, "span");
			builder.AddAttribute(15, "title", GetDiagramTitle());
			// A blank title gets the "empty" class and the placeholder text instead.
			builder.AddAttribute(16, "class", String.IsNullOrWhiteSpace(GetDiagramTitle()) ? "empty" : "");
			builder.AddContent(17, String.IsNullOrWhiteSpace(GetDiagramTitle()) ? "(nothing selected)" : GetDiagramTitle());
			builder.CloseElement();

			if (isDiagramDisclaimerHidden)
			{
				builder.AddMarkupContent(18, "<span id=\"disclaimer_info\" title=\"Diagram visualization may differ from your modeling tool\">&nbsp;<i class=\"bi bi-info-circle darkgray\"></i></span>");
			}

			builder.OpenElement(19, "div");
			builder.AddAttribute(20, "id", "sync_mode");
			builder.OpenComponent<TelerikButtonGroup>(21);
			builder.AddComponentParameter(22, "SelectionMode", ButtonGroupSelectionMode.Single);
			builder.AddAttribute(23, "ChildContent", (RenderFragment)(groupBuilder =>
			{
				// One toggle button per enum member, labelled by (int)choice in
				// syncByDisplayValues; the foreach variable is fresh on each pass, so each click
				// lambda keeps its own choice.
				foreach (AlraNexConstants.SyncBy choice in Enum.GetValues(typeof(AlraNexConstants.SyncBy)))
				{
					groupBuilder.OpenComponent<ButtonGroupToggleButton>(24);
					groupBuilder.AddComponentParameter(25, "Selected", diagramSync == choice);
					groupBuilder.AddComponentParameter(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SyncBy(choice)));
					groupBuilder.AddComponentParameter(27, "Id", "sync_diagram_by_" + choice.ToString());
					groupBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(buttonBuilder =>
					{
						buttonBuilder.AddContent(29, syncByDisplayValues[(int)choice]);
					}));
					groupBuilder.CloseComponent();
				}
			}));
			builder.CloseComponent();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();

			// Full banner when not dismissed; its close button persists the dismissal through
			// DismissDisclaimer.
			if (!isDiagramDisclaimerHidden)
			{
				builder.OpenElement(30, "div");
				builder.AddAttribute(31, "class", "disclaimer alert alert-warning show");
				builder.AddAttribute(32, "role", "alert");
				builder.AddMarkupContent(33, "<i class=\"bi bi-info-circle\"></i>\n\t\t\t");
				builder.AddMarkupContent(34, "<strong>Info!</strong> Diagram visualization may differ from your modeling tool.\n\t\t\t");
				builder.OpenElement(35, "button");
				builder.AddAttribute(36, "type", "button");
				builder.AddAttribute(37, "class", "btn-close float-right");
				builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DismissDisclaimer));
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenElement(39, "div");
			builder.AddAttribute(40, "id", "svg_viewer_group");
			// Height depends on whether the banner is shown; see CssRuleForGroupHeight.
			builder.AddAttribute(41, "style", CssRuleForGroupHeight);

			// Base is always rendered, Left unless ShowOnlyBranchA is set, and Right only when
			// Left is rendered and the session is in merge mode, matching GetColumnClass.
			builder.OpenComponent<SvgViewer>(42);
			builder.AddComponentParameter(43, "Branch", Branch.Base);
			builder.AddComponentParameter(44, "BlazorAppContext", BlazorAppContext);
			builder.AddComponentParameter(45, "IsPopoutOpened", IsPopOutOpened);
			builder.AddComponentParameter(46, "IsDiagramDisclaimerHidden", isDiagramDisclaimerHidden);
			builder.AddComponentReferenceCapture(47, value => svgViewers[Branch.Base] = (SvgViewer)value);
			builder.CloseComponent();

			if (!BlazorAppContext.Context.ShowOnlyBranchA)
			{
				builder.OpenComponent<SvgViewer>(48);
				builder.AddComponentParameter(49, "Branch", Branch.Left);
				builder.AddComponentParameter(50, "BlazorAppContext", BlazorAppContext);
				builder.AddComponentParameter(51, "IsPopoutOpened", IsPopOutOpened);
				builder.AddComponentParameter(52, "IsDiagramDisclaimerHidden", isDiagramDisclaimerHidden);
				builder.AddComponentReferenceCapture(53, value => svgViewers[Branch.Left] = (SvgViewer)value);
				builder.CloseComponent();

				if (IsMergeMode())
				{
					builder.OpenComponent<SvgViewer>(54);
					builder.AddComponentParameter(55, "Branch", Branch.Right);
					builder.AddComponentParameter(56, "BlazorAppContext", BlazorAppContext);
					builder.AddComponentParameter(57, "IsPopoutOpened", IsPopOutOpened);
					builder.AddComponentParameter(58, "IsDiagramDisclaimerHidden", isDiagramDisclaimerHidden);
					builder.AddComponentReferenceCapture(59, value => svgViewers[Branch.Right] = (SvgViewer)value);
					builder.CloseComponent();
				}
			}

			builder.CloseElement();
			builder.CloseElement();
		}

        protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender)
			{
				await PerformFirstRenderActions();
			}
			await base.OnAfterRenderAsync(firstRender);
		}

		/// <summary>
		/// Order matters: JavaScript init comes first, but a failure is only logged, so
		/// subscriptions still happen. Reset runs after render, when reference captures have filled
		/// svgViewers. The stored settings are read last, and StateHasChanged is needed because
		/// field changes made after a render do not trigger a new one.
		/// </summary>
		private async Task PerformFirstRenderActions()
		{
			objRef = DotNetObjectReference.Create(this);
			try
			{
				await JS.InvokeAsync<string>($"AlraNex.SvgViewer.init", objRef);
			}
			catch (Exception ex)
			{
				logger.LogWarning(ex, ex.Message);
			}

			BlazorAppContext.LoadService.OnLoadDiagramViewer += OnLoadDiagramViewer;
			BlazorAppContext.LoadService.OnReloadDiagramViewer += OnReloadDiagramViewer;
			BlazorAppContext.RefreshService.OnRefreshAll += OnRerender;
			BlazorAppContext.RefreshService.OnRefreshDiagramViewer += OnRerender;
			BlazorAppContext.RefreshService.OnResetAll += OnResetAll;
			BlazorAppContext.DiagramService.OnHighlight += OnHighlight;
			BlazorAppContext.DiagramService.OnClearHighlight += OnClearHighlight;
			BlazorAppContext.DiagramService.OnCenterElement += OnCenterElement;

			await Reset();

			isDiagramDisclaimerHidden = BlazorAppContext.SettingsService.Get<bool>("isDiagramDisclaimerHidden");
			diagramSync = BlazorAppContext.DiagramService.GetSyncBySetting();

			StateHasChanged();
		}

		/// <summary>
		/// Loads the given diagram and sub-element into every branch without forcing.
		/// </summary>
		private async void OnLoadDiagramViewer(object sender, (string Guid, string SubElementGuid) args)
		{
			await Load(args.Item1, args.Item2);
		}

		/// <summary>
		/// Reloads the current selection with force set, limited to one branch or all branches when
		/// branch is null.
		/// </summary>
		private async void OnReloadDiagramViewer(object sender, Branch? branch)
		{
			await Load(BlazorAppContext.Selected.ImpactedDiagram, BlazorAppContext.Selected.DiagramElement, branch, true);
		}

		/// <summary>
		/// InvokeAsync marshals onto the renderer's context, since the event may be raised from
		/// elsewhere.
		/// </summary>
		private void OnRerender(object sender, EventArgs args)
		{
			InvokeAsync(StateHasChanged);
		}

		private async void OnResetAll(object sender, EventArgs args)
		{
			await Reset();
		}

		/// <summary>
		/// A blank guid is ignored; each branch is called separately, so a failure for one branch,
		/// such as Right in two-column mode, is logged and the loop continues.
		/// </summary>
		private async void OnHighlight(object sender, string guid)
		{
			if (!String.IsNullOrWhiteSpace(guid))
			{
				foreach (Branch branch in branches)
				{
					try
					{
						await JS.InvokeVoidAsync("AlraNex.SvgViewer.highlightElement", Utils.Normalize(branch), guid);
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}
				}
			}
		}

		private async void OnClearHighlight(object sender, EventArgs args)
		{
			foreach (Branch branch in branches)
			{
				try
				{
					await JS.InvokeVoidAsync("AlraNex.SvgViewer.clearHighlight", Utils.Normalize(branch));
				}
				catch (Exception ex)
				{
					logger.LogWarning(ex, ex.Message);
				}
			}
		}

		/// <summary>
		/// Only viewers that were captured are asked to center.
		/// </summary>
		private async void OnCenterElement(object sender, EventArgs args)
		{
			foreach (Branch branch in branches)
			{
				if (svgViewers[branch] != null)
				{
					await svgViewers[branch].CenterElement("", false, false);
				}
			}
		}

		/// <summary>
		/// For each captured viewer, resets it and then refreshes its JavaScript side; a failure is
		/// logged per branch, then the whole component re-renders.
		/// </summary>
		private async Task Reset()
		{
			foreach (var branch in branches)
			{
				if (svgViewers[branch] != null)
				{
					try
					{
						await svgViewers[branch].Reset();
						await JS.InvokeVoidAsync("AlraNex.SvgViewer.refreshSvgViewer", Utils.Normalize(branch));
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}
				}
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// With branch null every branch loads; with branch Left, Base and Right are skipped.
		/// Errors are logged by message only and do not stop the other branches.
		/// </summary>
		public async Task Load(string diagramGuid, string subElementGuid, Branch? branch = default, bool force = false)
		{
			foreach (Branch b in branches)
			{
				if (branch.HasValue) { if (branch != b) continue; }

				if (svgViewers[b] != null)
				{
					try
					{
						await svgViewers[b].Load(diagramGuid, subElementGuid, force);
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Called from JavaScript; returns the enum member name as text.
		/// </summary>
		[JSInvokable]
		public string GetSyncBySetting()
		{
			return BlazorAppContext.DiagramService.GetSyncBySetting().ToString();
		}
		
		/// <summary>
		/// Forwards the click with the current selection to DiagramService, then notifies every
		/// captured viewer.
		/// </summary>
		[JSInvokable]
		public async Task ElementClicked(string branch, string guid, string diagramObject)
		{
			await BlazorAppContext.DiagramService.OnElementClicked(BlazorAppContext.Selected, guid, diagramObject);

			foreach (var item in svgViewers)
			{
				item.Value?.OnElementClicked();
			}
		}
		
		/// <summary>
		/// Enum.TryParse with a Type is case-sensitive, so a name that does not match a Branch
		/// member exactly is ignored.
		/// </summary>
		[JSInvokable]
		public void SetPopOutWindowState(string branchString, bool isOpen)
		{
			if (Enum.TryParse(typeof(Branch),branchString, out var branchOut))
			{
				if (branchOut is Branch branch)
				{
					IsPopOutOpened[branch] = isOpen;
					StateHasChanged();
				}
			}
		}

		/// <summary>
		/// No explicit re-render is needed because the click EventCallback targets this component;
		/// the stored flag is read again on the next first render.
		/// </summary>
		private void DismissDisclaimer()
		{
			isDiagramDisclaimerHidden = true;
			BlazorAppContext.SettingsService.Put("isDiagramDisclaimerHidden", isDiagramDisclaimerHidden);
        }

		/// <summary>
		/// True only when the selected impacted diagram is found among the changed diagrams and is
		/// flagged as conflicted.
		/// </summary>
		private bool IsDiagramConflicted()
		{
			if (BlazorAppContext.Selected.HasImpactedDiagram())
			{
				var changedDiagram = BlazorAppContext.Context.GetChangedDiagrams().Where(d => d.Guid == BlazorAppContext.Selected.ImpactedDiagram).FirstOrDefault();
				if (changedDiagram !=null)
				{
					return changedDiagram.ElementConflicted;
				}
			}

			return false;
		}

		/// <summary>
		/// A tree-node title overrides the impacted-diagram title when both exist. For example,
		/// after a diagram titled X is shown, a selection with no title still returns X because
		/// blank results never overwrite the cached field.
		/// </summary>
		private string GetDiagramTitle()
		{
			// by default use selected node
			string diagramTitle = "";
			if (BlazorAppContext.Selected.HasImpactedDiagram())
			{
				diagramTitle = BlazorAppContext.DiagramService.GetDiagramTitle(BlazorAppContext.Selected.ImpactedDiagram);
			}
			if (BlazorAppContext.Selected.HasTreeNode())
			{
				diagramTitle = BlazorAppContext.DiagramService.GetDiagramTitle(BlazorAppContext.Selected.TreeNode.Id);
			}
			if (!String.IsNullOrWhiteSpace(diagramTitle))
			{
				this.diagramTitle = diagramTitle;
			}

			return this.diagramTitle;
		}

		#region Private Methods
		/// <summary>
		/// Fetched anew on every access, so IsMergeMode may query it up to three times.
		/// </summary>
		private IAlraNexSession Session
		{
			get { return this.BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext(); }
		}

		private bool IsMergeMode()
		{
			return this.Session != null && this.Session.UIConfiguration != null && this.Session.UIConfiguration.Perspective == PerspectiveEnum.Merge;
		}

		/// <summary>
		/// The click EventCallback re-renders the buttons with the new selection.
		/// </summary>
		private void SyncBy(AlraNexConstants.SyncBy choice)
		{
			diagramSync = choice;
			BlazorAppContext.SettingsService.Put("syncBy", choice.ToString());
		}

		/// <summary>
		/// Mirrors how many viewers BuildRenderTree renders: one, two, or three in merge mode.
		/// </summary>
		private string GetColumnClass()
		{
			if (this.BlazorAppContext.Context.ShowOnlyBranchA)
			{
				return "one-column";
			}
			else if (!IsMergeMode())
			{
				return "two-columns";
			}
			return "three-columns";
		}

		/// <summary>
		/// May return null; BuildRenderTree checks for it before drawing the icon.
		/// </summary>
		private IChangeVm GetSelectedDiagram()
		{
			return this.BlazorAppContext.DiagramService.GetDiagram(this.BlazorAppContext.Selected.ImpactedDiagram);
		}
		#endregion

		/// <summary>
		/// Indexed by (int)SyncBy, so entry 0 labels the first enum member, entry 1 the second, and
		/// so on. Keep this order and count in step with AlraNexConstants.SyncBy.
		/// </summary>
		string[] syncByDisplayValues = new string[]
		{
									"By Pan and Zoom",
									"By Selected Element",
									"No Sync"
		};

		/// <summary>
		/// Reserves 28px for the title bar alone, or 59px when the banner is also shown.
		/// </summary>
		private string CssRuleForGroupHeight
		{
			get
			{
				return isDiagramDisclaimerHidden ? "height: calc(100% - 28px);" : "height: calc(100% - 59px);";
			}
		}
	}
}
