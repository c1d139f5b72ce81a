// Stand-in for Telerik UI for Blazor rendering plain HTML: notifications (toasts shown through Show)
// and the context menu (shown at a point through ShowAsync).
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
	public class NotificationModel
	{
		public string Text { get; set; }
		public string ThemeColor { get; set; }
		public object Icon { get; set; }
		public bool ShowIcon { get; set; } = true;
		public bool Closable { get; set; } = true;
		/// <summary>Milliseconds until the toast hides itself; 0 keeps it until closed.</summary>
		public int CloseAfter { get; set; } = 5000;
	}

	/// <summary>A group of toasts at its position; each shows its Template (or Text), an icon and a close button.</summary>
	public class TelerikNotification : TelerikComponentBase
	{
		[Parameter] public RenderFragment<NotificationModel> Template { get; set; }
		[Parameter] public int AnimationDuration { get; set; }
		[Parameter] public AnimationType AnimationType { get; set; }
		[Parameter] public NotificationHorizontalPosition HorizontalPosition { get; set; } = NotificationHorizontalPosition.Right;
		[Parameter] public NotificationVerticalPosition VerticalPosition { get; set; } = NotificationVerticalPosition.Bottom;

		private readonly List<NotificationModel> _shown = new();

		/// <summary>Shows one toast; callable from any thread.</summary>
		public void Show(NotificationModel model) => InvokeAsync(() =>
		{
			_shown.Add(model);
			StateHasChanged();
			if (model.CloseAfter > 0)
				_ = Task.Delay(model.CloseAfter).ContinueWith(_ => Hide(model));
		});

		private Task Hide(NotificationModel model) => InvokeAsync(() =>
		{
			if (_shown.Remove(model))
				StateHasChanged();
		});

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css($"k-notification-group k-pos-{VerticalPosition} k-pos-{HorizontalPosition}".ToLowerInvariant()));
			foreach (var model in _shown)
			{
				builder.OpenElement(3, "div");
				builder.AddAttribute(4, "class", "k-notification k-notification-" + (model.ThemeColor ?? "base"));
				if (model.ShowIcon && model.Icon != null)
				{
					builder.OpenElement(5, "span");
					builder.AddAttribute(6, "class", "k-notification-status k-icon k-i-" + model.Icon);
					builder.CloseElement();
				}
				builder.OpenElement(7, "div");
				builder.AddAttribute(8, "class", "k-notification-content");
				if (Template != null)
					builder.AddContent(9, Template(model));
				else
					builder.AddContent(10, model.Text);
				builder.CloseElement();
				if (model.Closable)
					TelerikDialog.CloseButton(builder, 11, EventCallback.Factory.Create(this, () => Hide(model)));
				builder.CloseElement();
			}
			builder.CloseElement();
		}
	}

	/// <summary>
	/// A menu of Data shown at a point by ShowAsync (items read by their Text, Separator and Disabled
	/// properties, or shown through ItemTemplate); a click on an enabled item hides it and raises OnClick.
	/// </summary>
	public class TelerikContextMenu<TItem> : TelerikComponentBase
	{
		[Parameter] public IEnumerable<TItem> Data { get; set; }
		[Parameter] public RenderFragment<TItem> ItemTemplate { get; set; }
		[Parameter] public EventCallback<TItem> OnClick { get; set; }

		private bool _shown;
		private double _x, _y;

		public Task ShowAsync(double x, double y)
		{
			(_x, _y, _shown) = (x, y, true);
			return InvokeAsync(StateHasChanged);
		}

		public Task HideAsync()
		{
			_shown = false;
			return InvokeAsync(StateHasChanged);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!_shown)
				return;
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "k-context-menu-overlay");
			builder.AddAttribute(2, "style", "position:fixed;inset:0;");
			builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, HideAsync));
			builder.AddAttribute(4, "oncontextmenu", EventCallback.Factory.Create(this, HideAsync));
			builder.AddEventPreventDefaultAttribute(5, "oncontextmenu", true);
			builder.CloseElement();
			builder.OpenElement(6, "ul");
			builder.AddAttribute(7, "id", Id);
			builder.AddAttribute(8, "class", Css("k-context-menu k-menu-group"));
			builder.AddAttribute(9, "style", string.Format(CultureInfo.InvariantCulture, "position:fixed;left:{0}px;top:{1}px;", _x, _y));
			foreach (var item in Data ?? Enumerable.Empty<TItem>())
			{
				if (Fields.Flag(item, "Separator"))
				{
					builder.OpenElement(10, "li");
					builder.AddAttribute(11, "class", "k-separator");
					builder.CloseElement();
					continue;
				}
				var disabled = Fields.Flag(item, "Disabled");
				builder.OpenElement(12, "li");
				builder.AddAttribute(13, "class", disabled ? "k-item k-menu-item k-disabled" : "k-item k-menu-item");
				if (!disabled)
					builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Select(item)));
				if (ItemTemplate != null)
					builder.AddContent(15, ItemTemplate(item));
				else
					builder.AddContent(16, Fields.Text(item, "Text"));
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		private async Task Select(TItem item)
		{
			_shown = false;
			await OnClick.InvokeAsync(item);
		}
	}
}

namespace Telerik.Blazor.Components.Notification
{
	/// <summary>A shown toast and its model.</summary>
	public class NotificationItem
	{
		public NotificationModel Notification { get; set; }
	}
}
