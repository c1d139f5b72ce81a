// Stand-in for Telerik UI for Blazor rendering plain HTML: the tree view (nested <ul> from Data,
// read through its TreeViewBinding fields) with expanding, selection, click and context menu events.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
	public class TreeViewItemClickEventArgs
	{
		public object Item { get; set; }
		public EventArgs EventArgs { get; set; }
	}

	public class TreeViewItemContextMenuEventArgs
	{
		public object Item { get; set; }
		public EventArgs EventArgs { get; set; }
	}

	public class TreeViewExpandEventArgs
	{
		public object Item { get; set; }
		public bool Expanded { get; set; }
	}

	/// <summary>Names the item properties the tree reads, and the template that shows an item.</summary>
	public class TreeViewBinding : ComponentBase, IDisposable
	{
		[CascadingParameter] internal TelerikTreeView Owner { get; set; }
		[Parameter] public string TextField { get; set; } = "Text";
		[Parameter] public string IdField { get; set; } = "Id";
		[Parameter] public string ItemsField { get; set; } = "Items";
		[Parameter] public string HasChildrenField { get; set; } = "HasChildren";
		[Parameter] public RenderFragment<object> ItemTemplate { get; set; }

		protected override void OnInitialized() => Owner?.Bindings.Add(this);

		public void Dispose() => Owner?.Bindings.Remove(this);
	}

	public class TelerikTreeView : TelerikComponentBase
	{
		[Parameter] public IEnumerable<object> Data { get; set; }
		[Parameter] public RenderFragment TreeViewBindings { get; set; }
		[Parameter] public IEnumerable<object> ExpandedItems { get; set; }
		[Parameter] public EventCallback<IEnumerable<object>> ExpandedItemsChanged { get; set; }
		[Parameter] public TreeViewSelectionMode SelectionMode { get; set; }
		[Parameter] public IEnumerable<object> SelectedItems { get; set; }
		[Parameter] public EventCallback<IEnumerable<object>> SelectedItemsChanged { get; set; }
		[Parameter] public EventCallback<TreeViewItemClickEventArgs> OnItemClick { get; set; }
		[Parameter] public EventCallback<TreeViewItemContextMenuEventArgs> OnItemContextMenu { get; set; }
		[Parameter] public EventCallback<TreeViewExpandEventArgs> OnExpand { get; set; }

		internal readonly List<TreeViewBinding> Bindings = new();
		private static readonly TreeViewBinding DefaultBinding = new();

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-treeview"));
			builder.OpenComponent<CascadingValue<TelerikTreeView>>(3);
			builder.AddComponentParameter(4, "Value", this);
			builder.AddComponentParameter(5, "IsFixed", true);
			builder.AddComponentParameter(6, "ChildContent", TreeViewBindings);
			builder.CloseComponent();
			builder.OpenComponent<FragmentHost>(7);
			builder.AddComponentParameter(8, "ChildContent", (RenderFragment)(b => RenderItems(b, Data ?? Enumerable.Empty<object>(), "k-treeview-lines",
				(ExpandedItems ?? Enumerable.Empty<object>()).ToList(), (SelectedItems ?? Enumerable.Empty<object>()).ToList())));
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void RenderItems(RenderTreeBuilder b, IEnumerable<object> items, string listClass, List<object> expanded, List<object> selected)
		{
			// The first registered binding serves every depth, whereas Telerik picks the binding
			// whose Level matches the item's depth; children are read only through ItemsField,
			// never through a parent id field as with flat data in Telerik.
			var binding = Bindings.FirstOrDefault() ?? DefaultBinding;
			b.OpenElement(0, "ul");
			b.AddAttribute(1, "class", listClass);
			foreach (var item in items.ToList())
			{
				var children = Fields.Items(item, binding.ItemsField);
				var hasChildren = Fields.Get(item, binding.HasChildrenField) is bool has ? has : children?.Any() == true;
				var isExpanded = expanded.Contains(item);
				b.OpenElement(2, "li");
				b.AddAttribute(3, "class", "k-treeview-item");
				b.AddAttribute(4, "data-id", Fields.Text(item, binding.IdField));
				if (hasChildren)
				{
					b.OpenElement(5, "span");
					b.AddAttribute(6, "class", isExpanded ? "k-treeview-toggle k-expanded" : "k-treeview-toggle");
					b.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Toggle(item, !isExpanded)));
					b.AddContent(8, isExpanded ? "\u25BE" : "\u25B8");
					b.CloseElement();
				}
				b.OpenElement(9, "span");
				b.AddAttribute(10, "class", selected.Contains(item) ? "k-treeview-leaf k-selected" : "k-treeview-leaf");
				b.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => Click(item, e)));
				b.AddAttribute(12, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this,
					e => OnItemContextMenu.InvokeAsync(new TreeViewItemContextMenuEventArgs { Item = item, EventArgs = e })));
				b.AddEventPreventDefaultAttribute(13, "oncontextmenu", true);
				if (binding.ItemTemplate != null)
					b.AddContent(14, binding.ItemTemplate(item));
				else
					b.AddContent(15, Fields.Text(item, binding.TextField));
				b.CloseElement();
				if (isExpanded && children != null)
				{
					b.OpenRegion(16);
					RenderItems(b, children, "k-treeview-group", expanded, selected);
					b.CloseRegion();
				}
				b.CloseElement();
			}
			b.CloseElement();
		}

		private async Task Toggle(object item, bool expand)
		{
			var expanded = (ExpandedItems ?? Enumerable.Empty<object>()).Where(i => !Equals(i, item)).ToList();
			if (expand)
				expanded.Add(item);
			ExpandedItems = expanded;
			await ExpandedItemsChanged.InvokeAsync(expanded);
			await OnExpand.InvokeAsync(new TreeViewExpandEventArgs { Item = item, Expanded = expand });
		}

		private async Task Click(object item, MouseEventArgs args)
		{
			if (SelectionMode != TreeViewSelectionMode.None)
			{
				var next = Fields.Select(SelectedItems, item, SelectionMode == TreeViewSelectionMode.Multiple, args.CtrlKey);
				SelectedItems = next;
				await SelectedItemsChanged.InvokeAsync(next);
			}
			await OnItemClick.InvokeAsync(new TreeViewItemClickEventArgs { Item = item, EventArgs = args });
		}
	}
}
