/*
 * Shows the active session's review comments in a sortable grid inside a modal dialog, and lets
 * the user import them from a semicolon-separated file, export them to a model file or a CSV file,
 * copy them to the clipboard, and edit or delete them one at a time. All views and actions read
 * the same `_data` collection, which `RefreshData` refills from the session after every change.
 * Deletion is a two-step flow: `Delete` stores the row in `_commentToDelete` and shows a
 * confirmation dialog, then `ConfirmDelete` or `AbortDeletion` finishes it. The CSV writer and
 * parser use the same five-field layout, so an exported file can be imported again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Dialogs 
{
	/// <summary>
	/// Builds its markup by hand in `BuildRenderTree`, with fixed sequence numbers shared across
	/// the helper render methods, so each number must stay unique and stable for diffing to work.
	/// </summary>
	public class ReviewCommentsSummary : ComponentBase
	{
		/// <summary>
		/// Kept as one instance and refilled in place, so the grid's `Data` parameter always points
		/// at the same collection that `NumComments` and the CSV writer read.
		/// </summary>
		private readonly ObservableCollection<ReviewComment> _data = new();
		
		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "review_comment_summary");
			builder.AddAttribute(2, "style", "width: 650px; overflow-y: hidden;");

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "modal-header");
			builder.AddMarkupContent(5, "<h4 class=\"dialog-title\"><i class=\"bi bi-chat-square-text fs-5 pe-2\"></i>Summary of Comments</h4>");
			builder.OpenElement(6, "a");
			builder.AddAttribute(7, "href", "https://help.vendor.example/AlraNex/index.html");
			builder.AddAttribute(8, "class", "btn btn-default");
			builder.AddAttribute(9, "target", "_blank");
			builder.AddAttribute(10, "title", "Show Online Help");
			builder.AddMarkupContent(11, "<i class=\"bi bi-question-circle\"></i>");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "modal-body p-0");
			builder.OpenComponent<TelerikGrid<ReviewComment>>(15);
			builder.AddComponentParameter(16, "Data", _data);
			builder.AddComponentParameter(17, "Sortable", true);
			builder.AddComponentParameter(18, "Resizable", true);
			builder.AddComponentParameter(19, "PageSize", 10);
			// The pager appears only above one page: 11 comments turn paging on, 10 or fewer show
			// everything without it.
			builder.AddComponentParameter(20, "Pageable", _data.Count > 10);
			builder.AddComponentParameter(21, "FilterMode", GridFilterMode.FilterMenu);
			builder.AddComponentParameter(22, "EditMode", GridEditMode.None);
			builder.AddComponentParameter(23, "GridColumns", (RenderFragment)BuildGridColumns);
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(55, "div");
			builder.AddAttribute(56, "class", "modal-footer");
			// Import and export controls render only in the full desktop edition; copy and close
			// are always available.
			if(UserSessionManager.CurrentEdition == Edition.DesktopFull)
			{
				builder.OpenElement(57, "button");
				builder.AddAttribute(58, "class", "btn btn-default me-3");
				builder.AddAttribute(59, "type", "button");
				builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportCommentsFromFile));
				builder.AddMarkupContent(61, "<i class=\"bi bi-download\"></i>&nbsp;&nbsp;Import...");
				builder.CloseElement();

				builder.OpenElement(63, "div");
				builder.AddAttribute(64, "class", "dropdown");
				builder.OpenElement(65, "button");
				// With an empty list the export menu cannot be opened, matching the early return
				// in `ExportCommentsToFile`.
				builder.AddAttribute(66, "disabled", NumComments <= 0);
				builder.AddAttribute(67, "class", "btn btn-default dropdown-toggle me-3");
				builder.AddAttribute(68, "type", "button");
				builder.AddAttribute(69, "data-bs-toggle", "dropdown");
				builder.AddAttribute(70, "aria-expanded", "false");
				builder.AddMarkupContent(71, "<i class=\"bi bi-upload\"></i>&nbsp;&nbsp;Export");
				builder.CloseElement();

				builder.OpenElement(73, "ul");
				builder.AddAttribute(74, "class", "dropdown-menu");
				builder.OpenElement(75, "li");
				builder.OpenElement(76, "a");
				builder.AddAttribute(77, "class", "dropdown-item py-3");
				builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExportCommentsToEaModel));
				builder.AddMarkupContent(79, "<i class=\"bi bi-file-earmark\"></i>&nbsp;&nbsp;To EA Model...");
				builder.CloseElement();
				builder.CloseElement();
				builder.OpenElement(81, "li");
				builder.OpenElement(82, "a");
				builder.AddAttribute(83, "class", "dropdown-item py-3");
				builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExportCommentsToFile));
				builder.AddMarkupContent(85, "<i class=\"bi bi-filetype-csv\"></i>&nbsp;&nbsp;As CSV File...");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenElement(86, "button");
			builder.AddAttribute(87, "class", "btn btn-default me-3");
			builder.AddAttribute(88, "type", "button");
			builder.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyToClipboard));
			builder.AddAttribute(90, "disabled", NumComments <= 0);
			builder.AddMarkupContent(91, "<i class=\"bi bi-clipboard\"></i>&nbsp;&nbsp;Copy to Clipboard");
			builder.CloseElement();

			builder.OpenElement(93, "button");
			builder.AddAttribute(94, "class", "btn btn-default close");
			builder.AddAttribute(95, "type", "button");
			builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
			builder.AddContent(97, "Close");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenComponent<TelerikDialog>(99);
			builder.AddComponentParameter(100, "Width", "400px");
			builder.AddComponentParameter(101, "Title", "Delete Comment");
			builder.AddComponentParameter(102, "Visible", _confirmationDialogVisible);
			// Writing the dialog's own visibility changes back into the field keeps the flag in
			// sync when the dialog is closed by its own controls rather than by the buttons below.
			builder.AddComponentParameter(103, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _confirmationDialogVisible = value));
			builder.AddAttribute(104, "DialogContent", (RenderFragment)BuildDeleteDialogContent);
			builder.AddAttribute(117, "DialogButtons", (RenderFragment)BuildDeleteDialogButtons);
			builder.CloseComponent();
		}

		/// <summary>
		/// Columns bind to `ReviewComment` properties by name string, so renaming `Name`, `Value`
		/// or `Author` breaks the grid without a compile error.
		/// </summary>
		private void BuildGridColumns(RenderTreeBuilder builder)
		{
			builder.OpenComponent<GridColumn>(24);
			builder.AddComponentParameter(25, "Field", "Name");
			builder.AddComponentParameter(26, "Title", "Element");
			builder.CloseComponent();

			builder.OpenComponent<GridColumn>(28);
			builder.AddComponentParameter(29, "Field", "Value");
			builder.AddComponentParameter(30, "Title", "Comment");
			builder.CloseComponent();

			builder.OpenComponent<GridColumn>(32);
			builder.AddComponentParameter(33, "Field", "Author");
			builder.AddComponentParameter(34, "Title", "Author");
			builder.CloseComponent();

			builder.OpenComponent<GridColumn>(36);
			builder.AddComponentParameter(37, "Width", "87px");
			// The template receives the row item as `object`; it is cast once, and both button
			// lambdas capture that row so each click acts on its own comment.
			builder.AddAttribute(38, "Template", (RenderFragment<object>)(context => buttons =>
			{
				buttons.OpenComponent<TelerikButtonGroup>(39);
				buttons.AddAttribute(40, "ChildContent", (RenderFragment)(group =>
				{
					var reviewComment = context as ReviewComment;

					group.OpenComponent<ButtonGroupButton>(41);
					group.AddComponentParameter(42, "Class", "btn btn-default edit");
					group.AddComponentParameter(43, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Edit(reviewComment)));
					group.AddComponentParameter(44, "Title", "Edit");
					group.AddAttribute(45, "ChildContent", (RenderFragment)(icon => icon.AddMarkupContent(46, "<i class=\"bi bi-pen\"></i>")));
					group.CloseComponent();

					group.OpenComponent<ButtonGroupButton>(48);
					group.AddComponentParameter(49, "Class", "btn btn-default delete");
					group.AddComponentParameter(50, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Delete(reviewComment)));
					group.AddComponentParameter(51, "Title", "Delete");
					group.AddAttribute(52, "ChildContent", (RenderFragment)(icon => icon.AddMarkupContent(53, "<i class=\"bi bi-trash3\"></i>")));
					group.CloseComponent();
				}));
				buttons.CloseComponent();
			}));
			builder.CloseComponent();
		}

		/// <summary>
		/// Reads `_commentToDelete`, which `Delete` sets before making the dialog visible.
		/// </summary>
		private void BuildDeleteDialogContent(RenderTreeBuilder builder)
		{
			builder.OpenElement(105, "div");
			builder.AddAttribute(106, "class", "row m-2 my-3");
			builder.OpenElement(107, "div");
			builder.AddAttribute(108, "class", "col");
			builder.AddMarkupContent(109, "<label class=\"form-label\">Really delete this comment?</label>");
			builder.OpenElement(110, "div");
			builder.AddAttribute(111, "class", "input-group my-2");
			builder.OpenElement(112, "input");
			builder.AddAttribute(113, "class", "form-control");
			builder.AddAttribute(114, "value", _commentToDelete.Value);
			builder.AddAttribute(115, "readonly");
			builder.AddAttribute(116, "placeholder", "Comment");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		private void BuildDeleteDialogButtons(RenderTreeBuilder builder)
		{
			builder.OpenComponent<TelerikButton>(118);
			builder.AddComponentParameter(119, "Class", "btn btn-primary");
			builder.AddComponentParameter(120, "ThemeColor", "primary");
			builder.AddComponentParameter(121, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmDelete));
			builder.AddAttribute(122, "ChildContent", (RenderFragment)(text => text.AddContent(123, "Delete")));
			builder.CloseComponent();

			builder.OpenComponent<TelerikButton>(125);
			builder.AddComponentParameter(126, "Class", "btn btn-default");
			builder.AddComponentParameter(127, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AbortDeletion));
			builder.AddAttribute(128, "ChildContent", (RenderFragment)(text => text.AddContent(129, "Abort")));
			builder.CloseComponent();
		}

		/// <summary>
		/// Loads the comments before the first render so the grid and the disabled states start
		/// correct.
		/// </summary>
		protected override void OnInitialized()
		{
			RefreshData();
			base.OnInitialized();
		}

		/// <summary>
		/// Clears and refills from the session rather than patching `_data`, so the list always
		/// mirrors what the session holds after an import, export or delete. The tree viewer and
		/// menu are refreshed too, since they show data from the same session.
		/// </summary>
		private void RefreshData()
		{
			_data.Clear();
			foreach(var comment in Session.GetAllReviewComments())
				_data.Add(comment);

			StateHasChanged();
			BlazorAppContext.RefreshService.RefreshTreeViewer();
			BlazorAppContext.RefreshService.RefreshMenu();
		}

		private int NumComments
		{
			get { return _data.Count;  }
		}

		private IAlraNexSession Session
		{
			// Resolved on each access, so it follows whichever session is active at that moment.
			get { return BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext(); }
		}

		private void Close()
		{
			BlazorAppContext.DialogService.CloseDialog();
		}

		private async Task ImportCommentsFromFile()
		{
			// The body runs on the component's dispatcher through `InvokeAsync`, and its task is
			// discarded, so the outer await finishes once the work is queued, not when it ends.
			// Errors inside are caught and logged there.
			await Task.Run(() => { _ = InvokeAsync(async () => {
				try
				{
					var windowProvider = BlazorAppContext.Context.WindowProvider;
					if(windowProvider == null)
						return;

					// An empty or blank path is treated as a cancelled dialog and does nothing.
					string filePath = windowProvider.ShowOpenFileDialog(("Import Comments From File", new[] { ("CSV files (*.csv)", new [] { "*.csv" }) }));
					if(!string.IsNullOrWhiteSpace(filePath))
					{
						string content = File.ReadAllText(filePath);
						List<ReviewComment> reviewComments = ParseCommentsFromString(content);

						int count = reviewComments.Count;
						// Only a non-empty result is written to the session; otherwise the user is
						// told nothing was found and the list stays as it is.
						if(reviewComments.Any())
						{
							ImportReviewComments(reviewComments);
							await BlazorAppContext.ToastService.ShowSuccess($"Successfully imported {count} {Utils.Pluralize("comment", count)} from {filePath}.",
															  "Load from CSV");
							// Reloads from the session so the new comments appear in the grid and
							// the counts update.
							RefreshData();
						}
						else
						{
							await BlazorAppContext.ToastService.Show($"No comments found in {filePath}.", "Load from CSV");
						}
					}
				}
				catch(Exception ex)
				{
					_logger.LogWarning(ex, ex.Message);
				}
			}); });
		}

		private async Task ExportCommentsToEaModel()
		{
			await Task.Run(() => { _ = InvokeAsync(async () => {
				try
				{
					var windowProvider = BlazorAppContext.Context.WindowProvider;
					if(windowProvider == null)
						return;

					string filePath = windowProvider.BrowseForModelFile("qea+file://");
					if(string.IsNullOrWhiteSpace(filePath))
						return;

					// Reloads first so the export sends exactly what the session holds now.
					RefreshData();

					var importer = new ReviewCommentsImporter(_loggerFactory, filePath);
					// A result of -1 is reported as some commented elements not being found and
					// the import being aborted; any other value is shown as the number exported.
					int count = importer.ImportComments(_data);

					if(count == -1)
					{
						await BlazorAppContext.ToastService.ShowWarning("Not all commented elements have been found in the model.\n" +
																  "Aborting the import.", "Export Error");
					}
					else
					{
						await BlazorAppContext.ToastService.ShowSuccess($"Successfully exported {count} review {Utils.Pluralize("comment", count)} to {filePath}.",
																  "Export Success");
					}
				}
				catch(Exception ex)
				{
					_logger.LogWarning(ex, ex.Message);
				}
			}); });
		}

		private async Task ExportCommentsToFile()
		{
			await Task.Run(() => { _ = InvokeAsync(async () => {
				try
				{
					var windowProvider = BlazorAppContext.Context.WindowProvider;
					if(windowProvider == null)
						return;

					// Nothing is written when there are no comments or the CSV text is empty.
					int count = NumComments;
					if(count <= 0)
						return;

					string csv = GetCommentsAsCsvString();
					if(string.IsNullOrWhiteSpace(csv))
						return;

					string filePath = windowProvider.ShowSaveFileDialog("ReviewComments.csv", ("Export Comments To File", new[] { ("CSV files (*.csv)", new [] { "*.csv" }) }));
					if(!string.IsNullOrWhiteSpace(filePath))
					{
						File.WriteAllText(filePath, csv);
						await BlazorAppContext.ToastService.ShowSuccess($"Successfully saved comments to {filePath}.", "Save as CSV");
					}
				}
				catch(Exception ex)
				{
					_logger.LogWarning(ex, ex.Message);
				}
			}); });
		}
		
		private async Task CopyToClipboard()
		{
			try
			{
				// The count is taken before the copy so the message matches the text that was
				// copied.
				int numComments = NumComments;

				// Calls a page-side JavaScript function by its dotted name; the call fails if that
				// function is not defined on the page.
				await _js.InvokeVoidAsync("AlraNex.Helper.copyTextToClipboard", GetCommentsAsCsvString());
				await BlazorAppContext.ToastService.ShowSuccess($"Successfully copied {numComments} {Utils.Pluralize("comment", numComments)} to clipboard.", "Success");
			}
			catch(Exception ex)
			{
				_logger.LogWarning(ex, ex.Message);
			}
		}

		/// <summary>
		/// Parses text in the layout `GetCommentsAsCsvString` writes. Lines are split on the
		/// platform newline, and empty lines or lines without a semicolon are skipped. Any error
		/// stops parsing and returns the comments read so far.
		/// </summary>
		private List<ReviewComment> ParseCommentsFromString(string text)
		{
			var reviewComments = new List<ReviewComment>();
			if(string.IsNullOrWhiteSpace(text))
				return reviewComments;

			try
			{
				var lines = text.Split(Environment.NewLine);
				foreach(var line in lines)
				{
					if(string.IsNullOrWhiteSpace(line) || !line.Contains(';'))
						continue;

					// guid;element;value;author;date
					var parts = line.Split(';');
					string guid = parts[0];
					bool isGuid = Guid.TryParse(guid, out _);
					// The first field must parse as a GUID, which also drops the header line
					// because its first field is the word Guid.
					if(!isGuid)
						continue;

					var offendingComment = new ReviewComment();
					offendingComment.ElementGuid = guid;
					// The comment is added before its fields are set; because it is a reference,
					// the assignments below still show in the list.
					reviewComments.Add(offendingComment);

					// Missing trailing fields stay unset, and fields after the fifth are ignored.
					// For example, a line holding a valid GUID, Order, Rename and reviewer has 4
					// parts, so Name, Value and Author are set and CreationDate is not.
					if(parts.Length >= 2)
						offendingComment.Name = parts[1];
					if(parts.Length >= 3)
						offendingComment.Value = parts[2];
					if(parts.Length >= 4)
						offendingComment.Author = parts[3];
					if(parts.Length >= 5)
						offendingComment.CreationDate = parts[4];
				}
			}
			catch(Exception ex)
			{
				_logger.LogWarning(ex.Message);
			}

			return reviewComments;
		}

		/// <summary>
		/// Returns an empty string for no comments; otherwise it writes a header line and one line
		/// per comment, in grid order.
		/// </summary>
		private string GetCommentsAsCsvString()
		{
			if(NumComments <= 0 || _data == null || !_data.Any())
				return "";

			const char separator = ';';

			var sb = new StringBuilder();
			sb.Append("Guid");
			sb.Append(separator);
			sb.Append("Element");
			sb.Append(separator);
			sb.Append("Comment");
			sb.Append(separator);
			sb.Append("Author");
			sb.Append(separator);
			sb.Append("CreationDate");
			sb.Append(Environment.NewLine);

			foreach(var comment in _data)
			{
				sb.Append(comment.ElementGuid);
				sb.Append(separator);
				// Semicolons become commas and line breaks become spaces so each comment stays one
				// line with five fields. For example, a Value of a;b plus a line break and c is
				// written as a,b c. Null text appends nothing, leaving an empty field.
				sb.Append(comment.Name?.Replace(separator, ',').ReplaceLineEndings(" "));
				sb.Append(separator);
				sb.Append(comment.Value?.Replace(separator, ',').ReplaceLineEndings(" "));
				sb.Append(separator);
				sb.Append(comment.Author?.Replace(separator, ',').ReplaceLineEndings(" "));
				sb.Append(separator);
				// The GUID and creation date are written unchanged, without the replacements
				// applied to the text fields.
				sb.Append(comment.CreationDate);
				sb.Append(Environment.NewLine);
			}

			return sb.ToString();
		}

		private void ImportReviewComments(List<ReviewComment> comments)
		{
			// Without an active session the comments are dropped; otherwise each is added in the
			// order it was parsed.
			if(Session == null)
				return;

			foreach(ReviewComment reviewComment in comments)
				Session.AddReviewComment(reviewComment);
		}
		
		/// <summary>
		/// Holds the row awaiting confirmation. `Delete` sets it, the dialog content and
		/// `ConfirmDelete` read it, and `AbortDeletion` clears it.
		/// </summary>
		private ReviewComment _commentToDelete;
		private void Delete(ReviewComment comment)
		{
			_commentToDelete = comment;
			_confirmationDialogVisible = true;
		}

		private bool _confirmationDialogVisible = false;
		private void ConfirmDelete()
		{
			// Returns before the try block, so for a comment without an element GUID nothing is
			// deleted and the dialog stays open.
			if(string.IsNullOrWhiteSpace(_commentToDelete.ElementGuid))
				return;

			try
			{
				Session.DeleteReviewComment(_commentToDelete);
				RefreshData();
			}
			catch(Exception ex)
			{
				_logger.LogWarning(ex.Message);
			}
			finally
			{
				// Hides the dialog whether the deletion succeeded or threw.
				_confirmationDialogVisible = false;
			}
		}

		private void AbortDeletion()
		{
			_commentToDelete = null;
			_confirmationDialogVisible = false;
		}

		private void Edit(ReviewComment reviewComment)
		{
		    // Edits the existing comment in the single-comment dialog, and `AfterClose` opens this
		    // summary again when that dialog closes.
		    var dialogContext = new ReviewCommentDialogContext
		    {
		        ReviewComment = reviewComment,
                IsModal = true,
                IsNew = false,
                AfterClose = () =>
                {
                    BlazorAppContext.DialogService.OpenDialog(Services.DialogService.Dialog.ReviewCommentsSummary);
                }
			};

		    BlazorAppContext.DialogService.OpenDialog(Services.DialogService.Dialog.ReviewComment, dialogContext);
		}

		[Inject]
		private IJSRuntime _js { get; set; }

		/// <summary>
		/// Log messages are written under the `Progress` category type as it stands.
		/// </summary>
		[Inject]
		private ILogger<Progress> _logger { get; set; }
		
		/// <summary>
		/// Passed to the importer used by the model export.
		/// </summary>
		[Inject]
		private ILoggerFactory _loggerFactory { get; set; }
	}
}
