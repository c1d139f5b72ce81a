// Stand-in for Telerik UI for Blazor rendering plain HTML: splitter and panes, dialog, window,
// loader container, card, root component and tooltip.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
	/// <summary>A flex div laying its panes out in a row (horizontal) or a column (vertical).</summary>
	public class TelerikSplitter : TelerikComponentBase
	{
		[Parameter] public string Width { get; set; }
		[Parameter] public string Height { get; set; }
		[Parameter] public SplitterOrientation Orientation { get; set; }
		[Parameter] public RenderFragment SplitterPanes { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			var vertical = Orientation == SplitterOrientation.Vertical;
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css(vertical ? "k-splitter k-splitter-vertical" : "k-splitter k-splitter-horizontal"));
			builder.AddAttribute(3, "style", "display:flex;flex-direction:" + (vertical ? "column;" : "row;") + Fields.Size(Width, Height));
			builder.OpenComponent<CascadingValue<TelerikSplitter>>(4);
			builder.AddComponentParameter(5, "Value", this);
			builder.AddComponentParameter(6, "IsFixed", true);
			builder.AddComponentParameter(7, "ChildContent", SplitterPanes);
			builder.CloseComponent();
			builder.CloseElement();
		}
	}

	/// <summary>A pane div of the given Size (the rest share the remaining space), hidden while Collapsed.</summary>
	public class SplitterPane : TelerikComponentBase
	{
		[CascadingParameter] internal TelerikSplitter Owner { get; set; }
		[Parameter] public string Size { get; set; }
		[Parameter] public string Min { get; set; }
		[Parameter] public bool Collapsible { get; set; }
		[Parameter] public bool Collapsed { get; set; }
		[Parameter] public EventCallback<bool> CollapsedChanged { get; set; }
		[Parameter] public RenderFragment ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			var vertical = Owner?.Orientation == SplitterOrientation.Vertical;
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-pane"));
			builder.AddAttribute(3, "style", (Size != null ? "flex:0 0 " + Size + ";" : "flex:1 1 0;")
				+ (Min != null ? (vertical ? "min-height:" : "min-width:") + Min + ";" : ""));
			builder.AddAttribute(4, "hidden", Collapsed);
			builder.AddContent(5, ChildContent);
			builder.CloseElement();
			// No splitbars are rendered between panes, so the user cannot drag to resize them as
			// in the Telerik splitter, and a collapse button follows only a Collapsible pane.
			if (Collapsible)
			{
				builder.OpenElement(6, "button");
				builder.AddAttribute(7, "type", "button");
				builder.AddAttribute(8, "class", "k-splitbar k-collapse-prev");
				builder.AddAttribute(9, "title", Collapsed ? "Expand" : "Collapse");
				builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleCollapsed));
				builder.AddContent(11, Collapsed ? (vertical ? "\u25BE" : "\u25B8") : (vertical ? "\u25B4" : "\u25C2"));
				builder.CloseElement();
			}
		}

		private Task ToggleCollapsed()
		{
			Collapsed = !Collapsed;
			return CollapsedChanged.InvokeAsync(Collapsed);
		}
	}

	/// <summary>Rendered only while Visible: overlay, title bar, content and buttons; closing raises VisibleChanged(false).</summary>
	public class TelerikDialog : TelerikComponentBase
	{
		[Parameter] public bool Visible { get; set; }
		[Parameter] public EventCallback<bool> VisibleChanged { get; set; }
		[Parameter] public string Title { get; set; }
		[Parameter] public string Width { get; set; }
		[Parameter] public bool ShowCloseButton { get; set; } = true;
		[Parameter] public bool CloseOnOverlayClick { get; set; }
		[Parameter] public RenderFragment DialogTitle { get; set; }
		[Parameter] public RenderFragment DialogContent { get; set; }
		[Parameter] public RenderFragment DialogButtons { get; set; }

		/// <summary>Re-renders the dialog, whose fragments show the caller's current state; callable from any thread.</summary>
		public void Refresh() => InvokeAsync(StateHasChanged);

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!Visible)
				return;
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "k-overlay");
			if (CloseOnOverlayClick)
				builder.AddAttribute(2, "onclick", EventCallback.Factory.Create(this, Close));
			builder.CloseElement();
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "id", Id);
			builder.AddAttribute(5, "class", Css("k-window k-dialog"));
			builder.AddAttribute(6, "role", "dialog");
			builder.AddAttribute(7, "style", Fields.Size(Width, null));
			if (DialogTitle != null || Title != null || ShowCloseButton)
			{
				builder.OpenElement(8, "div");
				builder.AddAttribute(9, "class", "k-window-titlebar");
				builder.OpenElement(10, "span");
				builder.AddAttribute(11, "class", "k-window-title");
				if (DialogTitle != null)
					builder.AddContent(12, DialogTitle);
				else
					builder.AddContent(13, Title);
				builder.CloseElement();
				if (ShowCloseButton)
					CloseButton(builder, 14, EventCallback.Factory.Create(this, Close));
				builder.CloseElement();
			}
			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "k-window-content k-dialog-content");
			builder.AddContent(17, DialogContent);
			builder.CloseElement();
			if (DialogButtons != null)
			{
				builder.OpenElement(18, "div");
				builder.AddAttribute(19, "class", "k-dialog-actions k-actions");
				builder.AddContent(20, DialogButtons);
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		internal static void CloseButton(RenderTreeBuilder builder, int sequence, EventCallback onClick, string name = "Close", string text = "\u00D7")
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "button");
			builder.AddAttribute(1, "type", "button");
			builder.AddAttribute(2, "class", "k-button k-window-titlebar-action");
			builder.AddAttribute(3, "title", name);
			builder.AddAttribute(4, "onclick", onClick);
			builder.AddContent(5, text);
			builder.CloseElement();
			builder.CloseRegion();
		}

		private async Task Close()
		{
			Visible = false;
			await VisibleChanged.InvokeAsync(false);
		}
	}

	/// <summary>
	/// Rendered only while Visible: title bar with its WindowActions and the content. Dragging, resizing
	/// and ContainmentSelector need JS and have no effect here.
	/// </summary>
	public class TelerikWindow : TelerikComponentBase
	{
		[Parameter] public bool Visible { get; set; }
		[Parameter] public EventCallback<bool> VisibleChanged { get; set; }
		[Parameter] public string Width { get; set; }
		[Parameter] public bool Resizable { get; set; } = true;
		[Parameter] public bool Draggable { get; set; } = true;
		[Parameter] public string ContainmentSelector { get; set; }
		[Parameter] public RenderFragment WindowTitle { get; set; }
		[Parameter] public RenderFragment WindowContent { get; set; }
		[Parameter] public RenderFragment WindowActions { get; set; }

		/// <summary>"Minimize" or "Maximize" while that action is on.</summary>
		private string _state;

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!Visible)
				return;
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-window" + (_state == null ? "" : " k-window-" + _state.ToLowerInvariant() + "d")));
			builder.AddAttribute(3, "role", "dialog");
			builder.AddAttribute(4, "style", _state == "Maximize" ? null : Fields.Size(Width, null));
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "k-window-titlebar");
			builder.OpenElement(7, "span");
			builder.AddAttribute(8, "class", "k-window-title");
			builder.AddContent(9, WindowTitle);
			builder.CloseElement();
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "k-window-titlebar-actions");
			builder.OpenComponent<CascadingValue<TelerikWindow>>(12);
			builder.AddComponentParameter(13, "Value", this);
			builder.AddComponentParameter(14, "IsFixed", true);
			builder.AddComponentParameter(15, "ChildContent", WindowActions);
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "k-window-content");
			builder.AddAttribute(18, "hidden", _state == "Minimize");
			builder.AddContent(19, WindowContent);
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>Close hides the window (VisibleChanged(false)); Minimize and Maximize switch that state on and off.</summary>
		internal async Task RunAction(string name)
		{
			if (name == "Close")
			{
				Visible = false;
				await VisibleChanged.InvokeAsync(false);
			}
			else
				_state = _state == name ? null : name;
			StateHasChanged();
		}
	}

	/// <summary>A title bar button of the enclosing window: Close, Minimize or Maximize.</summary>
	public class WindowAction : ComponentBase
	{
		[CascadingParameter] internal TelerikWindow Owner { get; set; }
		[Parameter] public string Name { get; set; }

		/// <summary>
		/// Only Name is read: the Telerik action's OnClick, Icon and Hidden parameters for custom
		/// buttons are absent, and the glyph follows from Name alone.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder) =>
			TelerikDialog.CloseButton(builder, 0, EventCallback.Factory.Create(this, () => Owner?.RunAction(Name) ?? Task.CompletedTask), Name,
				Name == "Close" ? "\u00D7" : Name == "Minimize" ? "\u2013" : "\u25A1");
	}

	/// <summary>While Visible: an overlay with the Template (or a loader and Text) over the container's content area.</summary>
	public class TelerikLoaderContainer : TelerikComponentBase
	{
		[Parameter] public bool Visible { get; set; } = true;
		[Parameter] public string Text { get; set; } = "Loading...";
		[Parameter] public string OverlayThemeColor { get; set; } = "dark";
		[Parameter] public RenderFragment Template { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!Visible)
				return;
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-loader-container"));
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "k-loader-container-overlay k-overlay-" + OverlayThemeColor);
			builder.CloseElement();
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "k-loader-container-inner");
			if (Template != null)
				builder.AddContent(7, Template);
			else
			{
				builder.AddMarkupContent(8, "<span class=\"k-loader\"></span>");
				builder.OpenElement(9, "div");
				builder.AddAttribute(10, "class", "k-loader-container-label");
				builder.AddContent(11, Text);
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
		}
	}

	public class TelerikCard : TelerikComponentBase
	{
		[Parameter] public RenderFragment ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-card"));
			builder.AddContent(3, ChildContent);
			builder.CloseElement();
		}
	}

	public class CardBody : TelerikComponentBase
	{
		[Parameter] public RenderFragment ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", Css("k-card-body"));
			builder.AddContent(2, ChildContent);
			builder.CloseElement();
		}
	}

	/// <summary>The app root Telerik popups attach to; here popups render in place, so it shows its content.</summary>
	public class TelerikRootComponent : ComponentBase
	{
		[Parameter] public RenderFragment ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
	}

	/// <summary>
	/// Tooltips for the elements matching TargetSelector. A styled popup needs JS, which this stand-in has
	/// none of: the browser shows the targets' own title attributes, so this renders nothing.
	/// </summary>
	public class TelerikTooltip : TelerikComponentBase
	{
		[Parameter] public string TargetSelector { get; set; }
		[Parameter] public TooltipPosition Position { get; set; }
	}
}
