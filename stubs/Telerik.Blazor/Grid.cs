// Stand-in for Telerik UI for Blazor rendering plain HTML: the grid (a <table> from Data and its
// columns, with sorting, paging, search box and row selection), its columns and the pager.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
	public class GridRowClickEventArgs
	{
		public object Item { get; set; }
		public EventArgs EventArgs { get; set; }
	}

	/// <summary>Passed to OnRowRender for each shown row; the Class set here goes on the &lt;tr&gt;.</summary>
	public class GridRowRenderEventArgs
	{
		public object Item { get; set; }
		public string Class { get; set; }
	}

	/// <summary>The part of TelerikGrid that its columns, pager settings and search box talk to.</summary>
	public abstract class GridBase : TelerikComponentBase
	{
		internal readonly List<GridColumnBase> Columns = new();
		internal GridPagerSettings PagerSettings;
		internal string SearchText = "";

		internal abstract Task Search(string text);
	}

	public abstract class GridColumnBase : ComponentBase, IDisposable
	{
		[CascadingParameter] internal GridBase Owner { get; set; }
		[Parameter] public string Title { get; set; }
		[Parameter] public string Width { get; set; }
		[Parameter] public bool Resizable { get; set; } = true;

		protected override void OnInitialized()
		{
			if (Owner != null && !Owner.Columns.Contains(this))
				Owner.Columns.Add(this);
		}

		public void Dispose() => Owner?.Columns.Remove(this);

		internal virtual string DataField => null;
		internal virtual bool IsSortable => false;
		internal virtual string HeaderCss => null;
		internal virtual string CellStyle => null;
		internal virtual RenderFragment RenderHeader() => b => b.AddContent(0, Title);
		internal abstract RenderFragment RenderCell(object item);
	}

	/// <summary>A column showing the item's Field (read by reflection) or its Template.</summary>
	public class GridColumn : GridColumnBase
	{
		[Parameter] public string Field { get; set; }
		[Parameter] public RenderFragment<object> Template { get; set; }
		[Parameter] public RenderFragment HeaderTemplate { get; set; }
		[Parameter] public string HeaderClass { get; set; }
		[Parameter] public ColumnTextAlign? TextAlign { get; set; }
		[Parameter] public bool Editable { get; set; } = true;
		/// <summary>
		/// Locked, Editable and Filterable are accepted but not used: this stub neither freezes
		/// locked columns while scrolling nor renders per-column editors or filters, as the
		/// library's GridColumn does.
		/// </summary>
		[Parameter] public bool Locked { get; set; }
		[Parameter] public bool Filterable { get; set; } = true;
		[Parameter] public bool Sortable { get; set; } = true;
		[Parameter] public int? MinResizableWidth { get; set; }

		internal override string DataField => Field;
		internal override bool IsSortable => Sortable && Field != null;
		internal override string HeaderCss => HeaderClass;
		internal override string CellStyle => TextAlign == null ? null : "text-align:" + TextAlign.ToString().ToLowerInvariant();
		internal override RenderFragment RenderHeader() => HeaderTemplate ?? (b => b.AddContent(0, Title ?? Field));
		internal override RenderFragment RenderCell(object item) => Template != null ? Template(item) : b => b.AddContent(0, Fields.Text(item, Field));
	}

	/// <summary>A column whose cells are its ChildContent for the row item (the command buttons).</summary>
	public class GridCommandColumn : GridColumnBase
	{
		[Parameter] public RenderFragment<object> ChildContent { get; set; }

		internal override RenderFragment RenderCell(object item) => ChildContent?.Invoke(item);
	}

	/// <summary>Pager options the grid's pager uses.</summary>
	public class GridPagerSettings : ComponentBase
	{
		[CascadingParameter] internal GridBase Owner { get; set; }
		[Parameter] public PagerInputType InputType { get; set; }
		[Parameter] public List<int?> PageSizes { get; set; }
		[Parameter] public int ButtonCount { get; set; } = 10;

		protected override void OnParametersSet()
		{
			if (Owner != null)
				Owner.PagerSettings = this;
		}
	}

	public class TelerikGrid<TItem> : GridBase
	{
		[Parameter] public IEnumerable<TItem> Data { get; set; }
		[Parameter] public RenderFragment GridColumns { get; set; }
		[Parameter] public RenderFragment GridToolBarTemplate { get; set; }
		[Parameter] public RenderFragment GridSettings { get; set; }
		[Parameter] public RenderFragment NoDataTemplate { get; set; }
		[Parameter] public bool AutoGenerateColumns { get; set; }
		[Parameter] public bool Pageable { get; set; }
		[Parameter] public int Page { get; set; } = 1;
		[Parameter] public EventCallback<int> PageChanged { get; set; }
		[Parameter] public int PageSize { get; set; } = 10;
		[Parameter] public EventCallback<int> PageSizeChanged { get; set; }
		[Parameter] public bool Sortable { get; set; }
		[Parameter] public SortMode SortMode { get; set; }
		/// <summary>
		/// Resizable has no effect in this stub, and neither do the columns' Resizable and
		/// MinResizableWidth; the library grid lets users drag column edges to resize columns.
		/// </summary>
		[Parameter] public bool Resizable { get; set; }
		[Parameter] public string Width { get; set; }
		[Parameter] public string Height { get; set; }
		/// <summary>
		/// FilterMode, FilterMenuType and EditMode are stored but never read here: this stub
		/// renders no filter row or menu and no edit controls, whereas the library grid renders
		/// filtering UI for FilterRow or FilterMenu and editors for Inline, Incell or Popup.
		/// </summary>
		[Parameter] public GridFilterMode FilterMode { get; set; }
		[Parameter] public FilterMenuType FilterMenuType { get; set; }
		[Parameter] public GridEditMode EditMode { get; set; }
		[Parameter] public GridSelectionMode SelectionMode { get; set; }
		[Parameter] public IEnumerable<TItem> SelectedItems { get; set; }
		[Parameter] public EventCallback<IEnumerable<TItem>> SelectedItemsChanged { get; set; }
		[Parameter] public EventCallback<GridRowClickEventArgs> OnRowClick { get; set; }
		[Parameter] public Action<GridRowRenderEventArgs> OnRowRender { get; set; }
		/// <summary>Same as OnRowRender: 067 Revisions passes its row callback under this name.</summary>
		[Parameter] public Action<GridRowRenderEventArgs> RowRender { get; set; }

		/// <summary>
		/// Only one sort field is kept whatever SortMode says, so Multiple does not sort by several
		/// columns at once as the library grid does.
		/// </summary>
		private string _sortField;
		private bool _sortDescending;

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-grid"));
			builder.AddAttribute(3, "style", Fields.Size(Width, Height));
			builder.OpenComponent<CascadingValue<GridBase>>(4);
			builder.AddComponentParameter(5, "Value", this);
			builder.AddComponentParameter(6, "IsFixed", true);
			builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(b =>
			{
				b.AddContent(8, GridSettings);
				b.AddContent(9, GridColumns);
				if (GridToolBarTemplate != null)
				{
					b.OpenElement(10, "div");
					b.AddAttribute(11, "class", "k-toolbar k-grid-toolbar");
					b.AddContent(12, GridToolBarTemplate);
					b.CloseElement();
				}
			}));
			builder.CloseComponent();
			builder.OpenComponent<FragmentHost>(13);
			builder.AddComponentParameter(14, "ChildContent", (RenderFragment)RenderTable);
			builder.CloseComponent();
			builder.CloseElement();
		}

		/// <summary>Declared columns, then (AutoGenerateColumns) one per public property not declared.</summary>
		private List<GridColumnBase> ShownColumns()
		{
			if (!AutoGenerateColumns)
				return Columns.ToList();
			var declared = Columns.Select(c => c.DataField).ToHashSet();
			return Columns.Concat(typeof(TItem).GetProperties().Where(p => !declared.Contains(p.Name))
				.Select(p => (GridColumnBase)new GridColumn { Field = p.Name, Title = p.Name })).ToList();
		}

		private List<TItem> Rows(List<GridColumnBase> columns)
		{
			IEnumerable<TItem> rows = Data ?? Enumerable.Empty<TItem>();
			if (SearchText.Length > 0)
			{
				var fields = columns.Select(c => c.DataField).Where(f => f != null).ToList();
				rows = rows.Where(r => fields.Any(f => Fields.Text(r, f).Contains(SearchText, StringComparison.CurrentCultureIgnoreCase)));
			}
			if (_sortField != null)
			{
				var comparer = Comparer<object>.Create(Fields.Compare);
				rows = _sortDescending ? rows.OrderByDescending(r => Fields.Get(r, _sortField), comparer) : rows.OrderBy(r => Fields.Get(r, _sortField), comparer);
			}
			return rows.ToList();
		}

		private void RenderTable(RenderTreeBuilder b)
		{
			var columns = ShownColumns();
			var rows = Rows(columns);
			var pageSize = PageSize > 0 ? PageSize : Math.Max(rows.Count, 1);
			var page = Math.Clamp(Page, 1, Math.Max(1, (rows.Count + pageSize - 1) / pageSize));
			var shown = Pageable ? rows.Skip((page - 1) * pageSize).Take(pageSize) : rows;
			var selected = (SelectedItems ?? Enumerable.Empty<TItem>()).ToList();

			b.OpenElement(0, "table");
			b.AddAttribute(1, "class", "k-grid-table");
			b.OpenElement(2, "thead");
			b.OpenElement(3, "tr");
			foreach (var column in columns)
			{
				var field = column.DataField;
				b.OpenElement(4, "th");
				b.AddAttribute(5, "class", column.HeaderCss);
				b.AddAttribute(6, "style", Fields.Size(column.Width, null));
				if (Sortable && column.IsSortable)
					b.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Sort(field)));
				b.AddContent(8, column.RenderHeader());
				if (field != null && field == _sortField)
					b.AddContent(9, _sortDescending ? " \u25BC" : " \u25B2");
				b.CloseElement();
			}
			b.CloseElement();
			b.CloseElement();

			b.OpenElement(10, "tbody");
			if (rows.Count == 0)
			{
				b.OpenElement(11, "tr");
				b.AddAttribute(12, "class", "k-grid-norecords");
				b.OpenElement(13, "td");
				b.AddAttribute(14, "colspan", Math.Max(columns.Count, 1));
				if (NoDataTemplate != null)
					b.AddContent(15, NoDataTemplate);
				else
					b.AddContent(16, "No records available.");
				b.CloseElement();
				b.CloseElement();
			}
			foreach (var item in shown)
			{
				var args = new GridRowRenderEventArgs { Item = item };
				OnRowRender?.Invoke(args);
				RowRender?.Invoke(args);
				b.OpenElement(17, "tr");
				b.AddAttribute(18, "class", ((args.Class ?? "") + (selected.Contains(item) ? " k-selected" : "")).Trim());
				b.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => RowClick(item, e)));
				foreach (var column in columns)
				{
					b.OpenElement(20, "td");
					b.AddAttribute(21, "style", column.CellStyle);
					b.AddContent(22, column.RenderCell(item));
					b.CloseElement();
				}
				b.CloseElement();
			}
			b.CloseElement();
			b.CloseElement();

			if (Pageable)
			{
				b.OpenComponent<TelerikPager>(23);
				b.AddComponentParameter(24, "Total", rows.Count);
				b.AddComponentParameter(25, "Page", page);
				b.AddComponentParameter(26, "PageSize", PageSize);
				b.AddComponentParameter(27, "ButtonCount", PagerSettings?.ButtonCount ?? 10);
				b.AddComponentParameter(28, "PageSizes", PagerSettings?.PageSizes);
				b.AddComponentParameter(29, "InputType", PagerSettings?.InputType ?? PagerInputType.Buttons);
				b.AddComponentParameter(30, "PageChanged", EventCallback.Factory.Create<int>(this, SetPage));
				b.AddComponentParameter(31, "PageSizeChanged", EventCallback.Factory.Create<int>(this, SetPageSize));
				b.CloseComponent();
			}
		}

		/// <summary>Header click: ascending, then descending, then unsorted.</summary>
		private void Sort(string field)
		{
			if (_sortField != field)
				(_sortField, _sortDescending) = (field, false);
			else if (!_sortDescending)
				_sortDescending = true;
			else
				_sortField = null;
		}

		private async Task RowClick(TItem item, MouseEventArgs args)
		{
			if (SelectionMode != GridSelectionMode.None)
			{
				// Selection changes only through row clicks, and only Ctrl toggles an item in
				// Multiple mode; Shift+click range selection, which the library grid supports, is
				// not handled here.
				var next = Fields.Select(SelectedItems, item, SelectionMode == GridSelectionMode.Multiple, args.CtrlKey);
				SelectedItems = next;
				await SelectedItemsChanged.InvokeAsync(next);
			}
			await OnRowClick.InvokeAsync(new GridRowClickEventArgs { Item = item, EventArgs = args });
		}

		private async Task SetPage(int page)
		{
			Page = page;
			await PageChanged.InvokeAsync(page);
		}

		private async Task SetPageSize(int size)
		{
			PageSize = size;
			await PageSizeChanged.InvokeAsync(size);
		}

		internal override async Task Search(string text)
		{
			SearchText = text ?? "";
			await SetPage(1);
			StateHasChanged();
		}
	}

	/// <summary>Page buttons (or a page number input), a page size list and the shown range; raises PageChanged/PageSizeChanged.</summary>
	public class TelerikPager : TelerikComponentBase
	{
		[Parameter] public int Total { get; set; }
		[Parameter] public int Page { get; set; } = 1;
		[Parameter] public EventCallback<int> PageChanged { get; set; }
		[Parameter] public int PageSize { get; set; } = 10;
		[Parameter] public EventCallback<int> PageSizeChanged { get; set; }
		[Parameter] public List<int?> PageSizes { get; set; }
		[Parameter] public int ButtonCount { get; set; } = 10;
		[Parameter] public PagerInputType InputType { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder b)
		{
			var size = PageSize > 0 ? PageSize : Math.Max(Total, 1);
			var pages = Math.Max(1, (Total + size - 1) / size);
			var page = Math.Clamp(Page, 1, pages);
			b.OpenElement(0, "div");
			b.AddAttribute(1, "id", Id);
			b.AddAttribute(2, "class", Css("k-pager"));
			PageButton(b, 3, "\u00AB", 1, page > 1);
			PageButton(b, 4, "\u2039", page - 1, page > 1);
			if (InputType == PagerInputType.Input)
			{
				b.OpenElement(5, "input");
				b.AddAttribute(6, "type", "number");
				b.AddAttribute(7, "class", "k-pager-input");
				b.AddAttribute(8, "min", 1);
				b.AddAttribute(9, "max", pages);
				b.AddAttribute(10, "value", page);
				b.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
					e => int.TryParse(Convert.ToString(e.Value), out var p) ? Go(Math.Clamp(p, 1, pages)) : Task.CompletedTask));
				b.CloseElement();
				b.AddContent(12, " of " + pages);
			}
			else
			{
				var first = Math.Max(1, Math.Min(page - ButtonCount / 2, pages - ButtonCount + 1));
				for (var p = first; p < first + ButtonCount && p <= pages; p++)
					PageButton(b, 13, p.ToString(CultureInfo.CurrentCulture), p, true, p == page);
			}
			PageButton(b, 14, "\u203A", page + 1, page < pages);
			PageButton(b, 15, "\u00BB", pages, page < pages);
			if (PageSizes?.Count > 0)
			{
				b.OpenElement(16, "select");
				b.AddAttribute(17, "class", "k-pager-sizes");
				b.AddAttribute(18, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
					e => SetSize(int.TryParse(Convert.ToString(e.Value), out var s) ? s : Total)));
				foreach (var option in PageSizes)
				{
					b.OpenElement(19, "option");
					b.AddAttribute(20, "value", option?.ToString(CultureInfo.InvariantCulture) ?? "all");
					b.AddAttribute(21, "selected", option == PageSize);
					b.AddContent(22, option?.ToString(CultureInfo.CurrentCulture) ?? "All");
					b.CloseElement();
				}
				b.CloseElement();
			}
			b.OpenElement(23, "span");
			b.AddAttribute(24, "class", "k-pager-info");
			b.AddContent(25, $"{(Total == 0 ? 0 : (page - 1) * size + 1)} - {Math.Min(page * size, Total)} of {Total} items");
			b.CloseElement();
			b.CloseElement();
		}

		private void PageButton(RenderTreeBuilder b, int sequence, string text, int target, bool enabled, bool selected = false)
		{
			b.OpenRegion(sequence);
			b.OpenElement(0, "button");
			b.AddAttribute(1, "type", "button");
			b.AddAttribute(2, "class", selected ? "k-button k-pager-nav k-selected" : "k-button k-pager-nav");
			b.AddAttribute(3, "disabled", !enabled);
			b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Go(target)));
			b.AddContent(5, text);
			b.CloseElement();
			b.CloseRegion();
		}

		private Task Go(int page)
		{
			Page = page;
			return PageChanged.InvokeAsync(page);
		}

		private Task SetSize(int size)
		{
			PageSize = size;
			return PageSizeChanged.InvokeAsync(size);
		}
	}
}

namespace Telerik.Blazor.Components.Grid
{
	/// <summary>Search input in the grid toolbar: shows only rows whose column fields contain the text.</summary>
	public class GridSearchBox : ComponentBase
	{
		[CascadingParameter] internal GridBase Owner { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "input");
			builder.AddAttribute(1, "type", "search");
			builder.AddAttribute(2, "class", "k-searchbox k-input");
			builder.AddAttribute(3, "placeholder", "Search...");
			builder.AddAttribute(4, "value", Owner?.SearchText);
			// The search runs on every input event with no delay, whereas the library's
			// GridSearchBox waits a debounce delay after typing before it filters.
			builder.AddAttribute(5, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Owner?.Search(Convert.ToString(e.Value)) ?? Task.CompletedTask));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
		}
	}
}
