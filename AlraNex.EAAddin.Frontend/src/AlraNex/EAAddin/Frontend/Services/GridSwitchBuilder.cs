/*
 * Emits Telerik grid and check box components into a Blazor RenderTreeBuilder, for components that
 * build their render tree in code. Each method opens one component, adds its parameters in a fixed
 * order and closes it. Every frame takes a sequence number from the caller. The caller must pass
 * the same constant numbers on each render, because Blazor's diff matches frames by sequence
 * number and treats changed numbers as different content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.EAAddin.Frontend.Services
{
	/// <summary>
	/// Renders the grid and check boxes that pages build by hand; each value follows the
	/// sequence number its caller reserved for it.
	/// </summary>
	public static class GridSwitchBuilder
	{
		/// <summary>
		/// Each value's sequence number comes just before it in the parameter list. This lets the
		/// caller keep one fixed, distinct number per frame across renders.
		/// </summary>
		public static void RenderGridWithToolbar<TItem>(RenderTreeBuilder builder, int seq, int dataSeq, IEnumerable<TItem> data,
			int idSeq, string id, int classSeq, string cssClass, int pageableSeq, bool pageable, int sortableSeq, bool sortable,
			int resizableSeq, bool resizable, int heightSeq, string height, int filterModeSeq, GridFilterMode filterMode,
			int rowClickSeq, EventCallback<GridRowClickEventArgs> onRowClick, int rowRenderSeq, Action<GridRowRenderEventArgs> onRowRender,
			int pageSizeSeq, int pageSize, int pageSizeChangedSeq, EventCallback<int> pageSizeChanged,
			int pageSeq, int page, int pageChangedSeq, EventCallback<int> pageChanged,
			int settingsSeq, RenderFragment settings, int toolbarSeq, RenderFragment toolbar, int columnsSeq, RenderFragment columns)
		{
			// Every frame added until CloseComponent belongs to this grid. Blazor accepts
			// parameter frames only right after the open frame or another parameter frame, so
			// nothing else may be emitted in between.
			builder.OpenComponent<TelerikGrid<TItem>>(seq);
			builder.AddComponentParameter(dataSeq, "Data", data);
			builder.AddComponentParameter(idSeq, "Id", id);
			builder.AddComponentParameter(classSeq, "Class", cssClass);
			builder.AddComponentParameter(pageableSeq, "Pageable", pageable);
			builder.AddComponentParameter(sortableSeq, "Sortable", sortable);
			builder.AddComponentParameter(resizableSeq, "Resizable", resizable);
			builder.AddComponentParameter(heightSeq, "Height", height);
			builder.AddComponentParameter(filterModeSeq, "FilterMode", filterMode);
			builder.AddComponentParameter(rowClickSeq, "OnRowClick", onRowClick);
			builder.AddComponentParameter(rowRenderSeq, "OnRowRender", onRowRender);
			builder.AddComponentParameter(pageSizeSeq, "PageSize", pageSize);
			builder.AddComponentParameter(pageSizeChangedSeq, "PageSizeChanged", pageSizeChanged);
			builder.AddComponentParameter(pageSeq, "Page", page);
			builder.AddComponentParameter(pageChangedSeq, "PageChanged", pageChanged);
			// The settings, toolbar and column templates are passed as RenderFragment parameters,
			// so the caller's markup is rendered by the grid inside itself, not after it.
			builder.AddAttribute(settingsSeq, "GridSettings", settings);
			builder.AddAttribute(toolbarSeq, "GridToolBarTemplate", toolbar);
			builder.AddAttribute(columnsSeq, "GridColumns", columns);
			builder.CloseComponent();
		}

		public static void RenderCheckBoxPlain<TValue>(RenderTreeBuilder builder, int seq, int valueSeq, TValue value,
			int valueChangedSeq, EventCallback<TValue> valueChanged)
		{
			// This check box has only a value binding. ValueChanged lets the caller keep Value in
			// step with user clicks.
			builder.OpenComponent<TelerikCheckBox<TValue>>(seq);
			builder.AddComponentParameter(valueSeq, "Value", value);
			builder.AddComponentParameter(valueChangedSeq, "ValueChanged", valueChanged);
			builder.CloseComponent();
		}

		public static void RenderCheckBoxWithReference<TValue>(RenderTreeBuilder builder, int seq, int classSeq, string cssClass,
			int idSeq, string id, int valueSeq, TValue value, int valueChangedSeq, EventCallback<TValue> valueChanged,
			int referenceSeq, Action<TelerikCheckBox<TValue>> reference)
		{
			builder.OpenComponent<TelerikCheckBox<TValue>>(seq);
			builder.AddComponentParameter(classSeq, "Class", cssClass);
			builder.AddComponentParameter(idSeq, "Id", id);
			builder.AddComponentParameter(valueSeq, "Value", value);
			builder.AddComponentParameter(valueChangedSeq, "ValueChanged", valueChanged);
			// The reference capture is added last, because Blazor rejects parameter frames that
			// follow it. The callback receives the component as object and casts it back, so the
			// caller gets a typed handle to the rendered check box.
			builder.AddComponentReferenceCapture(referenceSeq, component => reference((TelerikCheckBox<TValue>)component));
			builder.CloseComponent();
		}
	}
}
