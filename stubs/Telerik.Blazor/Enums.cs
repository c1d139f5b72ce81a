// Stand-in for Telerik UI for Blazor rendering plain HTML: the option enums (namespace Telerik.Blazor)
// and AddTelerikBlazor.
using Microsoft.Extensions.DependencyInjection;

namespace Telerik.Blazor
{
	public enum GridSelectionMode { None, Single, Multiple }
	public enum GridFilterMode { None, FilterRow, FilterMenu }
	public enum GridEditMode { None, Inline, Incell, Popup }
	public enum FilterMenuType { Menu, CheckBoxList }
	public enum SortMode { Single, Multiple }
	public enum ColumnTextAlign { Left, Center, Right }
	public enum PagerInputType { Buttons, Input }
	public enum TreeViewSelectionMode { None, Single, Multiple }
	public enum ButtonGroupSelectionMode { Single, Multiple }
	public enum SplitterOrientation { Horizontal, Vertical }
	public enum FormValidationMessageType { Inline, Tooltip, None }
	public enum NotificationHorizontalPosition { Left, Center, Right }
	public enum NotificationVerticalPosition { Top, Bottom }
	public enum AnimationType { None, Fade, PushUp, PushDown, PushLeft, PushRight, SlideUp, SlideDown, SlideLeft, SlideRight, ZoomIn, ZoomOut }
	public enum TooltipPosition { Top, Bottom, Left, Right }
}

namespace Microsoft.Extensions.DependencyInjection
{
	public static class TelerikServiceCollectionExtensions
	{
		/// <summary>The stand-in components use no services (no localizer, no JS interop), so nothing is added.</summary>
		public static IServiceCollection AddTelerikBlazor(this IServiceCollection services) => services;
	}
}
