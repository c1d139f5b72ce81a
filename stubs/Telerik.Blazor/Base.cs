// Stand-in for Telerik UI for Blazor rendering plain HTML: the shared base class and helpers.
using System.Collections;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
	/// <summary>Id and Class that each component puts on its root element.</summary>
	public abstract class TelerikComponentBase : ComponentBase
	{
		[Parameter] public string Id { get; set; }
		[Parameter] public string Class { get; set; }

		protected string Css(string baseClass) => string.IsNullOrWhiteSpace(Class) ? baseClass : baseClass + " " + Class;
	}

	/// <summary>
	/// Renders a fragment as a component of its own. Placed after the grid columns or tree bindings, it
	/// renders after they got their parameters in the same batch.
	/// </summary>
	internal sealed class FragmentHost : ComponentBase
	{
		[Parameter] public RenderFragment ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
	}

	internal static class Fields
	{
		/// <summary>Reads a property path ("A.B") from an item by reflection; null when a step is missing.</summary>
		public static object Get(object item, string path)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			foreach (var name in path.Split('.'))
				item = item?.GetType().GetProperties().FirstOrDefault(p => p.Name == name)?.GetValue(item);
			return item;
		}

		public static string Text(object item, string path) => Convert.ToString(Get(item, path), CultureInfo.CurrentCulture) ?? "";

		public static int Compare(object a, object b) => a is IComparable comparable && b != null && a.GetType() == b.GetType()
			? comparable.CompareTo(b)
			: string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase);

		/// <summary>Selection after a click: Ctrl+click toggles the item in multiple mode, any other click selects only it.</summary>
		public static List<T> Select<T>(IEnumerable<T> current, T item, bool multiple, bool ctrl)
		{
			var list = (current ?? Enumerable.Empty<T>()).ToList();
			if (!multiple || !ctrl)
				return new List<T> { item };
			if (!list.Remove(item))
				list.Add(item);
			return list;
		}

		/// <summary>Inline width/height from size parameters; a bare number counts as pixels.</summary>
		public static string Size(string width, string height)
		{
			static string Unit(string v) => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? v + "px" : v;
			var css = (width != null ? "width:" + Unit(width) + ";" : "") + (height != null ? "height:" + Unit(height) + ";" : "");
			return css.Length > 0 ? css : null;
		}

		public static bool Flag(object item, string field) => Get(item, field) is true;

		public static IEnumerable<object> Items(object item, string field) => (Get(item, field) as IEnumerable)?.Cast<object>();
	}
}
