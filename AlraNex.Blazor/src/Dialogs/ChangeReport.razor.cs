/*
 * A Blazor dialog rendered by hand in BuildRenderTree: a folder box and a pictures checkbox bound
 * to fields, a result table and an error alert shown when they are set, and a Generate button.
 * Generate reads the context and the impacted lists' filter queries, then runs the controller's
 * XML and HTML steps on a worker thread and keeps the returned task for the table. isGenerating
 * disables the inputs and the button while that runs. Both close buttons call the dialog service
 * of the BlazorAppContext parameter, which Dispose clears.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace AlraNex.Blazor.Dialogs
{
	/// <summary>
	/// Dialog that writes the change report of the loaded comparison through ChangeReportController:
	/// export_&lt;time&gt;.xml and .htm in the chosen folder, with or without diagram pictures, and shows
	/// the task's file name and counts.
	/// </summary>
	public class ChangeReport : ComponentBase, IDisposable
	{
		/// <summary>
		/// Used only to log failures from Generate.
		/// </summary>
		[Inject]
		private ILogger<ChangeReport> logger { get; set; }

		/// <summary>
		/// Must be set before the first render, because the close buttons read its DialogService
		/// while the tree is being built.
		/// </summary>
		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		/// <summary>
		/// Starts empty, so the Generate button stays disabled until a folder that is not blank is
		/// entered.
		/// </summary>
		private string outputDirectory = "";
		private bool withPictures;
		/// <summary>
		/// True from the click until the run ends or fails. It disables both inputs and the
		/// Generate button, and switches the button text.
		/// </summary>
		private bool isGenerating;
		/// <summary>
		/// Message of the last failure, shown in the alert; cleared when a new run starts.
		/// </summary>
		private string error;
		/// <summary>
		/// The finished task, whose file name and counts fill the result table; null hides the
		/// table.
		/// </summary>
		private ChangeReportController.ChangeReportTask result;

		/// <summary>
		/// Blazor compares render trees by sequence number, so each call site keeps its own
		/// constant number across renders.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "change_report");
			builder.AddAttribute(2, "style", "width: 550px;");

			// Header
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "modal-header position-relative");
			builder.AddMarkupContent(5, "<h4 class=\"dialog-title\">Generate Report</h4>\n\t\t");
			builder.OpenElement(6, "button");
			builder.AddAttribute(7, "id", "change_report_close");
			builder.AddAttribute(8, "type", "button");
			builder.AddAttribute(9, "class", "btn-close");
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BlazorAppContext.DialogService.CloseDialog)));
			builder.CloseElement();
			builder.CloseElement();

			// Body
			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "modal-body p-4");

			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "row my-3");
			builder.AddMarkupContent(15, "<label for=\"change_report_folder\" class=\"col-sm-3 col-form-label\">Folder</label>\n\t\t\t");
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "col-sm-9");
			builder.OpenElement(18, "input");
			builder.AddAttribute(19, "type", "text");
			builder.AddAttribute(20, "id", "change_report_folder");
			builder.AddAttribute(21, "class", "form-control");
			builder.AddAttribute(22, "placeholder", "Existing folder for the report files");
			// Disabled during a run so the folder cannot change while the report is written.
			builder.AddAttribute(23, "disabled", isGenerating);
			builder.AddAttribute(24, "value", BindConverter.FormatValue(outputDirectory, culture: null));
			// The binder fires on change, not on each keystroke. outputDirectory updates then, and
			// the re-render enables Generate.
			builder.AddAttribute(25, "onchange", EventCallback.Factory.CreateBinder(this, value => { outputDirectory = value; }, outputDirectory, culture: null));
			// Marks "value" as updated by the onchange binder, so the renderer keeps the edited
			// value in step with the field.
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(26, "div");
			builder.AddAttribute(27, "class", "form-check");
			builder.OpenElement(28, "input");
			builder.AddAttribute(29, "type", "checkbox");
			builder.AddAttribute(30, "id", "change_report_pictures");
			builder.AddAttribute(31, "class", "form-check-input");
			builder.AddAttribute(32, "disabled", isGenerating);
			builder.AddAttribute(33, "checked", BindConverter.FormatValue(withPictures));
			builder.AddAttribute(34, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => { withPictures = value; }, withPictures));
			builder.SetUpdatesAttributeName("checked");
			builder.CloseElement();
			builder.AddMarkupContent(35, "<label for=\"change_report_pictures\" class=\"form-check-label\">With diagram pictures</label>");
			builder.CloseElement();

			// Shown only after success: Generate clears result first and sets it only when the
			// worker returns.
			if (result != null)
			{
				builder.OpenElement(36, "table");
				builder.AddAttribute(37, "id", "change_report_result");
				builder.AddAttribute(38, "class", "table table-sm mt-3");
				// FileName is the shared base name of the two files written, one with .xml and one
				// with .htm.
				AddResultRow(builder, "Files", result.FileName + ".xml, .htm");
				AddResultRow(builder, "Changes", result.NumberOfChanges.ToString());
				AddResultRow(builder, "Visual elements", result.NumberOfVisualElements.ToString());
				AddResultRow(builder, "Impacted diagrams", result.NumberOfImpactedDiagrams.ToString());
				builder.CloseElement();
			}

			if (error != null)
			{
				builder.OpenElement(39, "div");
				builder.AddAttribute(40, "class", "alert alert-danger mt-3");
				builder.AddAttribute(41, "role", "alert");
				builder.AddContent(42, error);
				builder.CloseElement();
			}

			builder.CloseElement();

			// Footer
			builder.OpenElement(43, "div");
			builder.AddAttribute(44, "class", "modal-footer");
			builder.OpenElement(45, "button");
			builder.AddAttribute(46, "id", "change_report_generate");
			builder.AddAttribute(47, "type", "button");
			builder.AddAttribute(48, "class", "btn btn-primary");
			// Disabled for an empty or whitespace-only folder, and while a run is going.
			builder.AddAttribute(49, "disabled", isGenerating || string.IsNullOrWhiteSpace(outputDirectory));
			builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Generate)));
			builder.AddContent(51, isGenerating ? "Generating..." : "Generate");
			builder.CloseElement();
			builder.OpenElement(52, "button");
			builder.AddAttribute(53, "type", "button");
			builder.AddAttribute(54, "class", "btn btn-default");
			builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BlazorAppContext.DialogService.CloseDialog)));
			builder.AddContent(56, "Close");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// Writes one th/td row. Every call uses the same sequence numbers, in the same order on
		/// each render.
		/// </summary>
		private static void AddResultRow(RenderTreeBuilder builder, string label, string value)
		{
			builder.OpenElement(57, "tr");
			builder.OpenElement(58, "th");
			builder.AddContent(59, label);
			builder.CloseElement();
			builder.OpenElement(60, "td");
			builder.AddContent(61, value);
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Drops the reference to the app context when the component is disposed.
		/// </summary>
		void IDisposable.Dispose()
		{
			BlazorAppContext = null;
		}

		/// <summary>
		/// Reports on what the impacted lists show (their filters; every change when unfiltered).
		/// </summary>
		private async Task Generate()
		{
			// Clearing result and error first hides the previous outcome while the new run goes.
			isGenerating = true;
			result = null;
			error = null;
			try
			{
				// Read on the UI thread before Task.Run; the worker uses only this local and the
				// request.
				var context = BlazorAppContext.Context;
				// Trim removes spaces typed around the path. When an impacted list is null, a new
				// query in Element or Diagram mode is used, so the report covers every change of
				// that kind.
				var request = new ChangeReportController.ChangeReportRequest
				{
					OutputDirectory = outputDirectory.Trim(),
					ElementsQuery = BlazorAppContext.ImpactedElements?.FilterQuery ?? new ImpactedElementsQuery { Mode = QueryMode.Element },
					DiagramsQuery = BlazorAppContext.ImpactedDiagrams?.FilterQuery ?? new ImpactedElementsQuery { Mode = QueryMode.Diagram }
				};
				// Task.Run keeps both generation steps off the UI thread; the awaited task is
				// assigned back to result after the await.
				result = await Task.Run(() =>
				{
					var controller = new ChangeReportController(context);
					// The controller's task provides the id used for the report and for cleanup,
					// and the counts shown in the table.
					var task = controller.CreateNewChangeReportTask(request);
					var report = new ChangeReportController.ChangeReport { Id = task.Id };
					// No handler is attached, so progress reports are not displayed.
					var progress = new Progress<DiffAndMergeProgress>();
					try
					{
						// XML first, then HTML. Each step gets its own DateTime.Now but the same
						// task and report object.
						controller.GenerateXml(context, context.GetActivePreMergeContext(), progress, DateTime.Now, withPictures, task, report);
						controller.GenerateHtml(new Backend.Implementation.ReportGenerator.ReportGenerator(context), progress, DateTime.Now, withPictures, task, report);
					}
					finally
					{
						// Cleanup runs whether or not either step throws; an exception still
						// reaches the outer catch afterwards.
						controller.CleanUp(task.Id);
					}
					return task;
				});
			}
			catch (Exception e)
			{
				// A failure in building the request or in either step is logged and shown, and
				// result stays null.
				logger.LogWarning(e, e.Message);
				error = e.Message;
			}
			// Reset after both success and failure so the form becomes usable again; the component
			// re-renders once the awaited handler returns.
			isGenerating = false;
		}
	}
}
