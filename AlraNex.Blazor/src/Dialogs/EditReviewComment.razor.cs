/*
 * Adds, edits or deletes one review comment in a modal dialog. On initialization the comment from
 * the dialog context becomes the original, and a copy is built for editing. The text area and the
 * author input write only into that copy. On each render HasChange compares the copy with the
 * original to enable Save and Reset, star the Comment label and rename Close to Abort. Save writes
 * the copy back, or deletes the comment when the text is blank, then marks the session changed,
 * refreshes the tree viewer and closes the dialog. Delete goes through a confirmation dialog
 * first, and every close runs the context's AfterClose callback.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Dialogs
{
	public class EditReviewComment : ComponentBase
	{
		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		[Parameter]
		public Models.Dialogs.ReviewCommentDialogContext Context { get; set; }

		/// <summary>
		/// Warnings from this dialog are logged under the Progress type's category.
		/// </summary>
		[Inject]
		private ILogger<Progress> _logger { get; set; }

		/// <summary>
		/// True while the delete confirmation is shown. Delete sets it, and AbortDeletion or the
		/// confirmation dialog's own VisibleChanged clears it.
		/// </summary>
		private bool _confirmationDialogVisible;

		/// <summary>
		/// The comment taken from the context. The session receives or deletes this instance, and
		/// only Save changes its values.
		/// </summary>
		private ReviewComment _originalComment;

		/// <summary>
		/// Working copy bound to the inputs; if the dialog closes without Save, its edits are
		/// simply dropped.
		/// </summary>
		private ReviewComment _editedComment;

		/// <summary>
		/// Filled by reference capture once the text area has rendered, and null before that.
		/// </summary>
		private TelerikTextArea _textArea;

		/// <summary>
		/// Requests a delayed focus of the text area during the current after-render pass.
		/// </summary>
		private bool _focusTextArea;

		/// <summary>
		/// Looked up again on every access, so Save and ConfirmDelete act on whichever session is
		/// active when the button is clicked.
		/// </summary>
		private IAlraNexSession Session => BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext();

		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Computed once per render so the label star, the Save and Reset states and the Abort
			// or Close caption always agree.
			bool hasChange = HasChange();
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "id", "review_comment");
			__builder.AddAttribute(2, "style", "width: 450px;");
			__builder.OpenElement(3, "div");
			__builder.AddAttribute(4, "class", "modal-header");
			__builder.OpenElement(5, "h4");
			__builder.AddAttribute(6, "class", "dialog-title");
			// The title depends on IsNew, and a new comment also gets no Delete button in the
			// footer.
			if (Context.IsNew)
			{
				__builder.AddMarkupContent(7, "<span><i class=\"bi bi-plus fs-5 pe-2\"></i>Add Comment</span>");
			}
			else
			{
				__builder.AddMarkupContent(8, "<span><i class=\"bi bi-pen fs-5 pe-2\"></i>Edit Comment</span>");
			}
			__builder.CloseElement();
			__builder.AddMarkupContent(9, "\n\t\t");
			__builder.OpenElement(10, "a");
			__builder.AddAttribute(11, "href", "https://help.meltebex.example/AlraNex/index.html");
			__builder.AddAttribute(12, "class", "btn btn-default");
			__builder.AddAttribute(13, "target", "_blank");
			__builder.AddAttribute(14, "title", "Show Online Help");
			__builder.AddMarkupContent(15, "<i class=\"bi bi-question-circle\"></i>");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(16, "\n\n\t");
			__builder.OpenElement(17, "div");
			__builder.AddAttribute(18, "class", "modal-body p-4");
			__builder.OpenElement(19, "div");
			__builder.AddAttribute(20, "class", "row");
			__builder.OpenElement(21, "div");
			__builder.AddAttribute(22, "class", "col");
			__builder.AddMarkupContent(23, "<label for=\"review_comment_name\" class=\"form-label\">Element</label>\n\t\t\t\t");
			__builder.OpenElement(24, "div");
			__builder.AddAttribute(25, "class", "input-group");
			__builder.OpenElement(26, "input");
			__builder.AddAttribute(27, "id", "review_comment_name");
			__builder.AddAttribute(28, "type", "text");
			__builder.AddAttribute(29, "class", "form-control animated");
			__builder.AddAttribute(30, "readonly", "readonly");
			__builder.AddAttribute(31, "disabled");
			// The element name comes from the original and is shown disabled, so it cannot be
			// edited here.
			__builder.AddAttribute(32, "value", _originalComment.Name);
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(33, "\n\n\t\t");
			__builder.OpenElement(34, "div");
			__builder.AddAttribute(35, "class", "row my-3 mt-4");
			__builder.OpenElement(36, "div");
			__builder.AddAttribute(37, "class", "col");
			__builder.OpenElement(38, "label");
			__builder.AddAttribute(39, "for", "review_comment_value");
			__builder.AddAttribute(40, "class", "form-label");
			__builder.AddContent(41, "Comment");
			__builder.AddContent(42, hasChange ? "*" : "");
			__builder.CloseElement();
			__builder.AddMarkupContent(43, "\n\t\t\t\t");
			__builder.OpenElement(44, "div");
			__builder.AddAttribute(45, "class", "input-group");
			__builder.OpenComponent<TelerikTextArea>(46);
			__builder.AddComponentParameter(47, "Id", "review_comment_value");
			__builder.AddComponentParameter(48, "Class", "form-control");
			// The text area limits the comment to 200 characters.
			__builder.AddComponentParameter(49, "MaxLength", 200);
			__builder.AddComponentParameter(50, "Rows", 5);
			__builder.AddComponentParameter(51, "Placeholder", "Comment");
			__builder.AddComponentParameter(52, "Value", _editedComment.Value);
			// Two-way binding writes every value change straight into the copy and triggers a
			// re-render, which recomputes hasChange.
			__builder.AddComponentParameter(53, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, (string __value) => _editedComment.Value = __value, _editedComment.Value)));
			__builder.AddComponentParameter(54, "ValueExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => _editedComment.Value));
			__builder.AddComponentReferenceCapture(55, delegate (object __value)
			{
				_textArea = (TelerikTextArea)__value;
			});
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(56, "\n\n\t\t");
			__builder.OpenElement(57, "div");
			__builder.AddAttribute(58, "class", "row");
			__builder.OpenElement(59, "div");
			__builder.AddAttribute(60, "class", "col");
			__builder.AddMarkupContent(61, "<label for=\"review_comment_author\" class=\"form-label\">Author</label>\n\t\t\t\t");
			__builder.OpenElement(62, "div");
			__builder.AddAttribute(63, "class", "input-group");
			__builder.OpenElement(64, "input");
			__builder.AddAttribute(65, "id", "review_comment_author");
			__builder.AddAttribute(66, "type", "text");
			__builder.AddAttribute(67, "class", "form-control animated");
			__builder.AddAttribute(68, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(_editedComment.Author));
			// The author updates on the input's change event, which fires on commit or blur, not
			// on each keystroke, so Save reacts to author edits only then.
			__builder.AddAttribute(69, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => _editedComment.Author = __value, _editedComment.Author));
			__builder.SetUpdatesAttributeName("value");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(70, "\n\n\t");
			__builder.OpenElement(71, "div");
			__builder.AddAttribute(72, "class", "modal-footer");
			// The Delete button appears only for an existing comment.
			if (!Context.IsNew)
			{
				__builder.OpenElement(73, "button");
				__builder.AddAttribute(74, "class", "btn btn-default me-auto delete");
				__builder.AddAttribute(75, "type", "button");
				__builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Delete));
				__builder.AddMarkupContent(77, "<i class=\"bi bi-trash3\"></i> Delete");
				__builder.CloseElement();
			}
			__builder.OpenElement(78, "div");
			__builder.AddAttribute(79, "class", "btn-group me-3");
			__builder.AddAttribute(80, "role", "group");
			__builder.OpenElement(81, "button");
			__builder.AddAttribute(82, "class", "btn btn-primary");
			__builder.AddAttribute(83, "type", "button");
			__builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
			__builder.AddAttribute(85, "disabled", !hasChange);
			__builder.AddContent(86, "Save");
			__builder.CloseElement();
			__builder.AddMarkupContent(87, "\n\t\t\t");
			__builder.OpenElement(88, "button");
			__builder.AddAttribute(89, "class", "btn btn-default");
			__builder.AddAttribute(90, "type", "button");
			__builder.AddAttribute(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
			__builder.AddAttribute(92, "disabled", !hasChange);
			__builder.AddContent(93, "Reset");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(94, "\n\t\t");
			__builder.OpenElement(95, "button");
			__builder.AddAttribute(96, "class", "btn btn-default");
			__builder.AddAttribute(97, "type", "button");
			__builder.AddAttribute(98, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
			// Both captions call Close without resetting anything; the unsaved edits are lost
			// because only the copy held them.
			__builder.AddContent(99, hasChange ? "Abort" : "Close");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(100, "\n\n\n");
			__builder.OpenComponent<TelerikDialog>(101);
			__builder.AddComponentParameter(102, "Width", "350px");
			__builder.AddComponentParameter(103, "Title", "Delete Comment");
			// Visible is bound two-way, so closing the confirmation dialog by its own means also
			// clears the flag.
			__builder.AddComponentParameter(104, "Visible", _confirmationDialogVisible);
			__builder.AddComponentParameter(105, "VisibleChanged", EventCallback.Factory.Create<bool>(this, RuntimeHelpers.CreateInferredEventCallback(this, (bool __value) => _confirmationDialogVisible = __value, _confirmationDialogVisible)));
			__builder.AddAttribute(106, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)delegate (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
			{
				__builder2.AddMarkupContent(107, "<p class=\"m-3\">Really delete this comment?</p>");
			});
			__builder.AddAttribute(108, "DialogButtons", (Microsoft.AspNetCore.Components.RenderFragment)delegate (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
			{
				__builder2.OpenComponent<TelerikButton>(109);
				__builder2.AddComponentParameter(110, "Class", "btn btn-primary");
				__builder2.AddComponentParameter(111, "ThemeColor", "primary");
				__builder2.AddComponentParameter(112, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmDelete));
				__builder2.AddAttribute(113, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)delegate (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
				{
					__builder3.AddContent(114, "Delete");
				});
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(115, "\n\t\t");
				__builder2.OpenComponent<TelerikButton>(116);
				__builder2.AddComponentParameter(117, "Class", "btn btn-default");
				__builder2.AddComponentParameter(118, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AbortDeletion));
				__builder2.AddAttribute(119, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)delegate (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
				{
					__builder3.AddContent(120, "Abort");
				});
				__builder2.CloseComponent();
			});
			__builder.CloseComponent();
		}

		protected override void OnInitialized()
		{
			// The edited copy is built field by field from the context's comment, so until Save,
			// edits never touch the original.
			_originalComment = Context.ReviewComment;
			_editedComment = new ReviewComment
			{
				Author = _originalComment.Author,
				ElementGuid = _originalComment.ElementGuid,
				Name = _originalComment.Name,
				Value = _originalComment.Value
			};
			// Aligns the copy with the original through Update, the same path the Reset button
			// uses; a failure there is logged instead of thrown.
			Reset();
			base.OnInitialized();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			// Setting the flag and calling StateHasChanged queues a second render. The flag is
			// still handled in this same call, so the second render's after-render pass finds it
			// already false and does not focus again.
			if (firstRender)
			{
				_focusTextArea = true;
				StateHasChanged();
			}
			if (_focusTextArea)
			{
				_focusTextArea = false;
				// The 150 ms delay gives the text area time to appear. The continuation starts
				// FocusAsync without awaiting it, so this await ends after the delay, not after
				// the focus is set.
				await Task.Delay(150).ContinueWith(delegate
				{
					_textArea.FocusAsync();
				});
			}
			await base.OnAfterRenderAsync(firstRender);
		}

		private void Delete()
		{
			// Only shows the confirmation; the actual removal happens in ConfirmDelete.
			_confirmationDialogVisible = true;
		}

		private void Save()
		{
			try
			{
				// Text that is null, empty or whitespace means delete, even for a new comment:
				// entering "   " and pressing Save removes the comment instead of storing blanks.
				if (string.IsNullOrWhiteSpace(_editedComment.Value))
				{
					Session.DeleteReviewComment(_originalComment);
				}
				else
				{
					// The values are copied into the original first, so a new comment is added to
					// the session already filled in.
					_originalComment.Update(_editedComment);
					if (Context.IsNew)
					{
						Session.AddReviewComment(_originalComment);
					}
				}
				// The session is marked changed before the tree viewer refreshes, so the refresh
				// sees the updated comment state.
				Session.SetHasUserChanges();
				BlazorAppContext.RefreshService.RefreshTreeViewer();
				Close();
			}
			catch (Exception ex)
			{
				// A failure anywhere above is logged as a warning with only its message, and the
				// dialog stays open because Close is never reached.
				Microsoft.Extensions.Logging.LoggerExtensions.LogWarning(_logger, ex.Message, Array.Empty<object>());
			}
		}

		private void Reset()
		{
			try
			{
				// Overwrites the copy with the original's values, which clears hasChange on the
				// next render.
				_editedComment.Update(_originalComment);
			}
			catch (Exception ex)
			{
				Microsoft.Extensions.Logging.LoggerExtensions.LogWarning(_logger, ex.Message, Array.Empty<object>());
			}
		}

		/// <summary>
		/// Only Value and Author count as changes. For example, with the same Value and the author
		/// changed from "A" to "B", this returns true; Name and ElementGuid are never compared.
		/// </summary>
		private bool HasChange()
		{
			if (_editedComment.Value == _originalComment.Value)
			{
				return _editedComment.Author != _originalComment.Author;
			}
			return true;
		}

		private void Close()
		{
			// Asks the dialog service to close first, then invokes the optional AfterClose
			// callback, if one is set.
			BlazorAppContext.DialogService.CloseDialog();
			Context.AfterClose?.Invoke();
		}

		private void ConfirmDelete()
		{
			try
			{
				// Follows the same steps as Save's tail. On an exception, the confirmation dialog
				// and the edit dialog both stay open.
				Session.DeleteReviewComment(_originalComment);
				Session.SetHasUserChanges();
				BlazorAppContext.RefreshService.RefreshTreeViewer();
				Close();
			}
			catch (Exception ex)
			{
				Microsoft.Extensions.Logging.LoggerExtensions.LogWarning(_logger, ex.Message, Array.Empty<object>());
			}
		}

		private void AbortDeletion()
		{
			// Hides only the confirmation, leaving the edit dialog open with its current edits.
			_confirmationDialogVisible = false;
		}
	}
}
