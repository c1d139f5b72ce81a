// Stand-in for Telerik UI for Blazor rendering plain HTML: buttons, button groups and toggle buttons.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components.Button;

namespace Telerik.Blazor.Components.Button
{
	public enum ButtonType { Button, Submit, Reset }
}

namespace Telerik.Blazor.Components
{
	/// <summary>A &lt;button&gt; that raises OnClick; disabled while Enabled is false.</summary>
	public class TelerikButton : TelerikComponentBase
	{
		[Parameter] public string Title { get; set; }
		[Parameter] public bool Enabled { get; set; } = true;
		[Parameter] public string ThemeColor { get; set; }
		[Parameter] public ButtonType ButtonType { get; set; }
		[Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
		[Parameter] public RenderFragment ChildContent { get; set; }

		/// <summary>
		/// Only k-button is written, plus k-button-solid-{ThemeColor} when a theme color is set;
		/// the library button also adds size, rounding and fill-mode classes, so library theme
		/// styles may not match this markup.
		/// </summary>
		protected virtual string ButtonClass => "k-button" + (string.IsNullOrEmpty(ThemeColor) ? "" : " k-button-solid-" + ThemeColor);

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "button");
			builder.AddAttribute(1, "type", ButtonType.ToString().ToLowerInvariant());
			builder.AddAttribute(2, "id", Id);
			builder.AddAttribute(3, "class", Css(ButtonClass));
			builder.AddAttribute(4, "title", Title);
			builder.AddAttribute(5, "disabled", !Enabled);
			builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
			builder.AddContent(7, ChildContent);
			builder.CloseElement();
		}

		protected virtual Task Click(MouseEventArgs args) => OnClick.InvokeAsync(args);
	}

	/// <summary>A div around its buttons; in single selection mode one toggle button is selected at a time.</summary>
	public class TelerikButtonGroup : TelerikComponentBase
	{
		[Parameter] public ButtonGroupSelectionMode SelectionMode { get; set; }
		[Parameter] public RenderFragment ChildContent { get; set; }

		internal readonly List<ButtonGroupToggleButton> Toggles = new();

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-button-group"));
			builder.OpenComponent<CascadingValue<TelerikButtonGroup>>(3);
			builder.AddComponentParameter(4, "Value", this);
			builder.AddComponentParameter(5, "IsFixed", true);
			builder.AddComponentParameter(6, "ChildContent", ChildContent);
			builder.CloseComponent();
			builder.CloseElement();
		}
	}

	public class ButtonGroupButton : TelerikButton
	{
		protected override string ButtonClass => base.ButtonClass + " k-group-button";
	}

	/// <summary>A group button with a Selected state, raised through SelectedChanged before OnClick.</summary>
	public class ButtonGroupToggleButton : ButtonGroupButton, IDisposable
	{
		[CascadingParameter] internal TelerikButtonGroup Group { get; set; }
		[Parameter] public bool Selected { get; set; }
		[Parameter] public EventCallback<bool> SelectedChanged { get; set; }

		protected override string ButtonClass => base.ButtonClass + (Selected ? " k-selected" : "");

		protected override void OnInitialized() => Group?.Toggles.Add(this);

		public void Dispose() => Group?.Toggles.Remove(this);

		protected override async Task Click(MouseEventArgs args)
		{
			var single = Group == null || Group.SelectionMode == ButtonGroupSelectionMode.Single;
			if (single && Group != null)
				foreach (var other in Group.Toggles.Where(t => t != this && t.Selected).ToList())
					await other.SetSelected(false);
			await SetSelected(single || !Selected);
			await OnClick.InvokeAsync(args);
		}

		internal async Task SetSelected(bool value)
		{
			if (Selected == value)
				return;
			Selected = value;
			await SelectedChanged.InvokeAsync(value);
			StateHasChanged();
		}
	}
}
