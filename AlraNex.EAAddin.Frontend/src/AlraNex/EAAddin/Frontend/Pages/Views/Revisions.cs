/*
 * Builds the revision history page's markup by hand. It has a loader overlay bound to isLoading,
 * and a Telerik grid over history with a locked checkbox column and message, author, date and hash
 * columns. Below the grid sit the clear and compare buttons, then a modal and a notification.
 * Helper render methods supply the grid's pager settings, toolbar, columns and compare button
 * content as fragments. Reference captures store the modal and notification instances in fields
 * that the handlers use later.
 */
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Frontend.Pages.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.EAAddin.Frontend.Pages.Views;

public partial class Revisions
{
	/// <summary>
	/// Each call site keeps a fixed, increasing sequence number so the renderer can match frames
	/// between renders. A new frame needs its own number; reusing or shifting existing numbers
	/// makes frames look changed.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The overlay shows only while isLoading is true, which covers the first load and every
		// reload.
		builder.OpenComponent<TelerikLoaderContainer>(0);
		builder.AddComponentParameter(1, "Visible", isLoading);
		builder.AddComponentParameter(2, "Text", "Loading");
		builder.AddComponentParameter(3, "Class", "k-loading-mask");
		// The template replaces the loader's default indicator with a single spinner span.
		builder.AddComponentParameter(4, "Template", (RenderFragment)(loader => loader.AddMarkupContent(0, "<span class=\"k-loading-image\"></span>")));
		builder.CloseComponent();

		builder.OpenComponent<TelerikGrid<Revision>>(5);
		// The grid is bound to the history list itself. UpdateRevisions assigns a new list, which
		// swaps every row on the next render.
		builder.AddComponentParameter(6, "Data", history);
		builder.AddComponentParameter(7, "Class", "kendo-table");
		builder.AddComponentParameter(8, "Pageable", true);
		builder.AddComponentParameter(9, "Sortable", true);
		builder.AddComponentParameter(10, "Resizable", true);
		builder.AddComponentParameter(11, "Height", "100vh");
		builder.AddComponentParameter(12, "FilterMode", GridFilterMode.FilterMenu);
		// A row click does not change the selection. It only re-renders, so RowRender runs again
		// and the row classes follow checkboxSelection.
		builder.AddComponentParameter(13, "OnRowClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, StateHasChanged));
		builder.AddComponentParameter(14, "RowRender", (Action<GridRowRenderEventArgs>)RowRender);
		// Paging is two-way bound by hand. The grid reports page and size changes to the
		// callbacks, which store them in pageSize and selectedPage, and those values are passed
		// back here on the next render.
		builder.AddComponentParameter(15, "PageSize", pageSize);
		builder.AddComponentParameter(16, "PageSizeChanged", EventCallback.Factory.Create<int>(this, PageSizeChanged));
		builder.AddComponentParameter(17, "Page", selectedPage);
		builder.AddComponentParameter(18, "PageChanged", EventCallback.Factory.Create<int>(this, PageQueryChanged));
		builder.AddComponentParameter(19, "GridSettings", (RenderFragment)RenderGridSettings);
		builder.AddComponentParameter(20, "GridToolBarTemplate", (RenderFragment)RenderToolBar);
		builder.AddComponentParameter(21, "GridColumns", (RenderFragment)RenderColumns);
		builder.CloseComponent();

		// Buttons below the table
		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "table-buttons");
		builder.OpenComponent<ClearSelectionButton>(24);
		// The clear button is enabled once at least one row is checked. Clearing calls
		// OnSelectedAll(false), which unchecks every revision in history.
		builder.AddComponentParameter(25, "EnableButton", GetSelectedCount() != 0);
		builder.AddComponentParameter(26, "OnClearing", EventCallback.Factory.Create(this, () => OnSelectedAll(false)));
		builder.CloseComponent();
		builder.OpenComponent<TelerikButton>(27);
		builder.AddComponentParameter(28, "Class", "btn btn-primary compare-button");
		builder.AddComponentParameter(29, "Title", "Compare 2 selected revisions using AlraNex");
		// Compare is enabled only when exactly two rows are checked. With one or three checked,
		// IsApplyDisabled returns true and the button stays disabled.
		builder.AddComponentParameter(30, "Enabled", !IsApplyDisabled());
		builder.AddComponentParameter(31, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Compare));
		builder.AddComponentParameter(32, "ChildContent", (RenderFragment)RenderCompareButtonContent);
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenComponent<ModalComponent>(33);
		// The handlers replace modalOptions through modal.ShowError, and isModalVisible controls
		// whether the modal shows.
		builder.AddComponentParameter(34, "ModalComponentOptions", modalOptions);
		builder.AddComponentParameter(35, "Visible", isModalVisible);
		// The modal field stays null until this capture runs after rendering, and Compare calls
		// ShowError on it.
		builder.AddComponentReferenceCapture(36, component => modal = (ModalComponent)component);
		builder.CloseComponent();

		builder.OpenComponent<TelerikNotification>(37);
		// The template shows only the notification model's text, inside a span.
		builder.AddComponentParameter(38, "Template", (RenderFragment<NotificationModel>)(model => content =>
		{
			content.OpenElement(0, "span");
			content.AddContent(1, model.Text);
			content.CloseElement();
		}));
		// FirstRefresh passes the captured notification to Notification.ShowError when the path is
		// not a git repository.
		builder.AddComponentReferenceCapture(39, component => notification = (TelerikNotification)component);
		builder.CloseComponent();
	}

	private void RenderGridSettings(RenderTreeBuilder builder)
	{
		builder.OpenComponent<GridPagerSettings>(0);
		// The pager has a typed page input, size choices from Util.PageSizes and at most five
		// numbered page buttons.
		builder.AddComponentParameter(1, "InputType", PagerInputType.Input);
		builder.AddComponentParameter(2, "PageSizes", pageSizes);
		builder.AddComponentParameter(3, "ButtonCount", 5);
		builder.CloseComponent();
	}

	private void RenderToolBar(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.OpenElement(1, "nav");
		builder.AddAttribute(2, "id", "menu_bar");
		builder.AddAttribute(3, "class", "navbar navbar-expand navbar-light bg-light");

		builder.OpenElement(4, "a");
		builder.AddAttribute(5, "class", "navbar-brand ms-2 me-0");
		// The tooltip joins the page and branch titles, for example "History unknown" when no
		// branch name was found, while the visible text is only the page title.
		builder.AddAttribute(6, "title", pageTitle + " " + branchTitle);
		builder.AddContent(7, pageTitle);
		builder.CloseElement();

		builder.OpenElement(8, "ul");
		builder.AddAttribute(9, "class", "navbar-nav");
		builder.OpenElement(10, "li");
		builder.AddAttribute(11, "class", "nav-item mx-2");
		builder.OpenComponent<ReloadButton>(12);
		builder.AddComponentParameter(13, "OnReload", EventCallback.Factory.Create(this, Refresh));
		// Reload is disabled while isLoading is true. Refresh sets that flag before it starts the
		// background load.
		builder.AddComponentParameter(14, "Enabled", !isLoading);
		builder.CloseComponent();
		builder.CloseElement();
		builder.OpenComponent<InfoBox>(15);
		builder.AddComponentParameter(16, "ConnectionString", ConnectionString);
		builder.CloseComponent();
		builder.CloseElement();

		// Help
		builder.OpenElement(17, "ul");
		builder.AddAttribute(18, "class", "navbar-nav help-button");
		builder.OpenElement(19, "li");
		builder.AddAttribute(20, "class", "nav-item mx-2");
		builder.OpenElement(21, "div");
		builder.AddAttribute(22, "class", "btn-group");
		builder.AddAttribute(23, "role", "group");
		builder.OpenComponent<HelpButton>(24);
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	private void RenderColumns(RenderTreeBuilder builder)
	{
		// The selection column is locked so it stays in view on horizontal scroll, and it is fixed
		// at 50px with no resizing or editing.
		builder.OpenComponent<GridColumn>(0);
		builder.AddComponentParameter(1, "HeaderClass", "headerCheckbox");
		builder.AddComponentParameter(2, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
		builder.AddComponentParameter(3, "Editable", false);
		builder.AddComponentParameter(4, "Resizable", false);
		builder.AddComponentParameter(5, "Locked", true);
		builder.AddComponentParameter(6, "Width", "50px");
		builder.AddComponentParameter(7, "Template", (RenderFragment<object>)RenderSelectionCell);
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(8);
		builder.AddComponentParameter(9, "Field", "Message");
		builder.AddComponentParameter(10, "Editable", false);
		builder.AddComponentParameter(11, "Resizable", true);
		builder.AddComponentParameter(12, "Title", "Message");
		builder.AddComponentParameter(13, "Width", "25%");
		builder.AddComponentParameter(14, "HeaderTemplate", (RenderFragment)(header => header.AddMarkupContent(0, "<span title=\"Message\">Message</span>")));
		// The title attribute and the text both come from Format, so a message clipped by the
		// column stays readable in the tooltip. A null message shows as "-".
		builder.AddComponentParameter(15, "Template", (RenderFragment<object>)(context => RenderSpan(Format(GetRevision(context).Message), Format(GetRevision(context).Message))));
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(16);
		builder.AddComponentParameter(17, "Field", "Committer");
		builder.AddComponentParameter(18, "Editable", false);
		builder.AddComponentParameter(19, "Resizable", true);
		builder.AddComponentParameter(20, "Title", "Committer");
		builder.AddComponentParameter(21, "Width", "25%");
		// The field is Committer, but the header text reads Author.
		builder.AddComponentParameter(22, "HeaderTemplate", (RenderFragment)(header => header.AddMarkupContent(0, "<span title=\"Committer\">Author</span>")));
		builder.AddComponentParameter(23, "Template", (RenderFragment<object>)(context => RenderSpan(Format(GetRevision(context).Committer), Format(GetRevision(context).Committer))));
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(24);
		// Sorting and filtering use the SortValue field. The cell shows Date through Format, which
		// turns a DateTimeOffset into local time as yyyy-MM-dd HH:mm:ss.
		builder.AddComponentParameter(25, "Field", "SortValue");
		builder.AddComponentParameter(26, "Editable", false);
		builder.AddComponentParameter(27, "Resizable", true);
		builder.AddComponentParameter(28, "Title", "Date");
		builder.AddComponentParameter(29, "HeaderTemplate", (RenderFragment)(header => header.AddMarkupContent(0, "<span title=\"Date\">Date</span>")));
		builder.AddComponentParameter(30, "Template", (RenderFragment<object>)(context => RenderSpan(Format(GetRevision(context).Date), Format(GetRevision(context).Date))));
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(31);
		builder.AddComponentParameter(32, "Field", "Sha");
		builder.AddComponentParameter(33, "Editable", false);
		builder.AddComponentParameter(34, "Title", "Hash");
		builder.AddComponentParameter(35, "Width", "150px");
		builder.AddComponentParameter(36, "HeaderTemplate", (RenderFragment)(header => header.AddMarkupContent(0, "<span title=\"Hash\">Hash</span>")));
		// The tooltip carries the full hash, while the cell shows only its first nine characters.
		builder.AddComponentParameter(37, "Template", (RenderFragment<object>)(context => RenderSpan(Format(GetRevision(context).Sha), Format(GetRevision(context).Sha.Substring(0, 9)))));
		builder.CloseComponent();
	}

	/// <summary>
	/// Each checkbox reads its state from checkboxSelection through IsRowSelected. Toggling it
	/// sends the new value and the row's Revision to OnSelectedItem.
	/// </summary>
	private RenderFragment RenderSelectionCell(object context) => builder =>
	{
		builder.OpenComponent<TelerikCheckBox<bool>>(0);
		builder.AddComponentParameter(1, "Value", IsRowSelected(context as Revision));
		builder.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool selected) => OnSelectedItem(selected, context as Revision)));
		builder.CloseComponent();
	};

	/// <summary>
	/// The helper is static because it uses only its two strings: title becomes the hover text and
	/// text the visible content.
	/// </summary>
	private static RenderFragment RenderSpan(string title, string text) => builder =>
	{
		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "title", title);
		builder.AddContent(2, text);
		builder.CloseElement();
	};

	/// <summary>
	/// While isRefreshing is true the favicon is hidden and a spinner shows. StartLoad sets the
	/// flag 150 ms after Compare, and StopLoad clears it at 1500 ms or an error modal does.
	/// </summary>
	private void RenderCompareButtonContent(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "img");
		builder.AddAttribute(1, "src", "favicon.ico");
		builder.AddAttribute(2, "class", "me-1");
		builder.AddAttribute(3, "width", "16px");
		builder.AddAttribute(4, "alt");
		// A boolean attribute value renders as a bare hidden attribute when true and is left out
		// when false.
		builder.AddAttribute(5, "hidden", isRefreshing);
		builder.CloseElement();
		builder.OpenElement(6, "span");
		builder.AddAttribute(7, "class", "me-1 k-i-loading k-icon");
		builder.AddAttribute(8, "hidden", !isRefreshing);
		builder.CloseElement();
		builder.AddContent(9, "Compare");
	}
}
