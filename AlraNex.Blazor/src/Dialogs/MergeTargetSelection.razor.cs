/*
 * Renders a modal where the user chooses whether a merge result goes to a file or a database, and
 * for a database enters and can test a connection string. The render tree reads IsFile, IsDatabase
 * and ConnectionString straight from the MergeTarget parameter, and the select and text input
 * write back into that same object, so the caller sees edits without a callback. A connection test
 * runs on a background task and shares the isTestingConnectionString flag with rendering: the flag
 * turns the Test button into Cancel, and clearing it tells the running test to drop its result.
 * Continue checks the target, asking for an output file when IsFile, and only then hands
 * MergeTarget to OnStartMerge.
 */
using AlraNex.Backend.DataContracts.Models.Commands;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace AlraNex.Blazor.Dialogs
{
	public class MergeTargetSelection : ComponentBase, IDisposable
	{
		#region Injections

		[Inject]
		private ILogger<MergeTargetSelection> logger { get; set; }

		[Inject]
		private IJSRuntime JS { get; set; }

		#endregion Injections

		#region Fields & Properties

		/// <summary>
		/// OnMergeTargetChanged parses the selected option's value back into this enum with
		/// Enum.TryParse, which accepts the member name or its numeric text.
		/// </summary>
		private enum Target
		{
			File = 0,
			Database = 1
		}

		/// <summary>
		/// True while a test runs: rendering then disables the input and shows Cancel, and clearing
		/// it from the click handler marks the running test as aborted.
		/// </summary>
		private bool isTestingConnectionString = false;

		#endregion Fields & Properties

		#region Parameters

		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		/// <summary>
		/// Invoked only after Continue has passed all of its checks, with the edited MergeTarget.
		/// </summary>
		[Parameter]
		public Action<MergeTarget> OnStartMerge { get; set; }

		/// <summary>
		/// Dereferenced without null checks in rendering and handlers, so it must be set before the
		/// first render; it is changed in place, never replaced.
		/// </summary>
		[Parameter]
		public MergeTarget MergeTarget { get; set; }

		#endregion Parameters

		#region Rendering

		/// <summary>
		/// The connection string row is emitted only when IsDatabase, and the info alert only when
		/// CloseAfterMerge is set.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "merge_target");
			builder.AddAttribute(2, "style", "width: 550px;");

			// Header
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "modal-header position-relative");
			builder.AddMarkupContent(5, "<h4 class=\"dialog-title\">Merge Target Selection</h4>\n\n\t\t\n\t\t");
			builder.OpenElement(6, "button");
			builder.AddAttribute(7, "id", "session_info_close");
			builder.AddAttribute(8, "type", "button");
			builder.AddAttribute(9, "class", "btn-close");
			// BlazorAppContext is dereferenced here while rendering, so it must be set before the
			// first render.
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BlazorAppContext.DialogService.CloseDialog)));
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(11, "\n\n\t");

			// Body
			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "modal-body p-4");
			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "panel panel-default");
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "panel-body");
			builder.OpenElement(18, "form");
			builder.AddAttribute(19, "class", "form-horizontal");

			// Target selection
			builder.OpenElement(20, "div");
			builder.AddAttribute(21, "class", "row my-3");
			builder.AddMarkupContent(22, "<label for=\"selectMergeTarget\" class=\"col-sm-3 col-form-label\">Target</label>\n\t\t\t\t\t\t");
			builder.OpenElement(23, "div");
			builder.AddAttribute(24, "class", "col-sm-9");
			builder.OpenElement(25, "div");
			builder.AddAttribute(26, "class", "input-group");
			builder.OpenElement(27, "span");
			builder.AddAttribute(28, "class", "input-group-text");
			builder.OpenElement(29, "img");
			// The input group icon follows the same IsFile flag as the select, so both change
			// together on the re-render after a selection.
			builder.AddAttribute(30, "src", "_content/AlraNex.Blazor/images/model-types/" + (MergeTarget.IsFile ? "file.png" : "database.png"));
			builder.AddAttribute(31, "width", "16");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(32, "\n\t\t\t\t\t\t\t\t");
			builder.OpenElement(33, "select");
			builder.AddAttribute(34, "class", "form-select");
			builder.AddAttribute(35, "id", "selectMergeTarget");
			builder.AddAttribute(36, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, new Action<ChangeEventArgs>(OnMergeTargetChanged)));
			// The selected value is derived from IsFile on every render rather than kept in a
			// field, so the select always matches MergeTarget.
			builder.AddAttribute(37, "value", MergeTarget.IsFile ? Target.File : Target.Database);
			builder.OpenElement(38, "option");
			builder.AddAttribute(39, "value", Target.File);
			builder.AddContent(40, "File");
			builder.CloseElement();
			builder.AddMarkupContent(41, "\n\t\t\t\t\t\t\t\t\t");
			builder.OpenElement(42, "option");
			builder.AddAttribute(43, "value", Target.Database);
			builder.AddContent(44, "Database");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Connection string
			if (MergeTarget.IsDatabase)
			{
				builder.OpenElement(45, "div");
				builder.AddAttribute(46, "class", "row my-3");
				builder.AddMarkupContent(47, "<label for=\"connectionString\" class=\"col-sm-3 col-form-label\">Connection String</label>\n\t\t\t\t\t\t\t");
				builder.OpenElement(48, "div");
				builder.AddAttribute(49, "class", "col-sm-9");
				builder.OpenElement(50, "div");
				builder.AddAttribute(51, "class", "input-group");
				builder.OpenElement(52, "input");
				builder.AddAttribute(53, "type", "text");
				builder.AddAttribute(54, "placeholder", "Connection String");
				builder.AddAttribute(55, "class", "form-control");
				// Disabled during a test so the string cannot be edited while the background task
				// reads it.
				builder.AddAttribute(56, "disabled", isTestingConnectionString);
				builder.AddAttribute(57, "id", "connectionString");
				builder.AddAttribute(58, "value", BindConverter.FormatValue(MergeTarget.ConnectionString, culture: null));
				// The binder writes into MergeTarget.ConnectionString on the DOM change event,
				// when the input is committed, not on each keystroke.
				builder.AddAttribute(59, "onchange", EventCallback.Factory.CreateBinder(this, value => { MergeTarget.ConnectionString = value; }, MergeTarget.ConnectionString, culture: null));
				builder.SetUpdatesAttributeName("value");
				builder.CloseElement();
				builder.AddMarkupContent(60, "\n\t\t\t\t\t\t\t\t\t");
				builder.OpenElement(61, "button");
				builder.AddAttribute(62, "type", "button");
				builder.AddAttribute(63, "class", "btn btn-default");
				builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(StartOrAbortConnectionStringTest)));
				// Disabled only when no test runs and the string is blank; during a test it stays
				// enabled so it can act as Cancel. Example: "   " with no test gives disabled; any
				// text during a test gives enabled.
				builder.AddAttribute(65, "disabled", !isTestingConnectionString && string.IsNullOrWhiteSpace(MergeTarget.ConnectionString));
				builder.OpenElement(66, "span");
				builder.AddContent(67, isTestingConnectionString ? "Cancel" : "Test");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			if (BlazorAppContext.Context.CloseAfterMerge)
			{
				builder.AddMarkupContent(68, "<br>\n\t\t\t");
				builder.AddMarkupContent(69, "<div class=\"alert alert-secondary \" role=\"alert\"><b>Info -</b> AlraNex will automatically close after a successful merge.\n\t\t\t</div>");
			}

			builder.CloseElement();
			builder.AddMarkupContent(70, "\n\n\t");

			// Footer
			builder.OpenElement(71, "div");
			builder.AddAttribute(72, "class", "modal-footer");
			builder.OpenElement(73, "button");
			builder.AddAttribute(74, "type", "button");
			builder.AddAttribute(75, "class", "btn btn-primary");
			builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Continue)));
			builder.AddContent(77, "Continue");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		#endregion Rendering

		#region IDisposable

		/// <summary>
		/// Clears the parameter references when the component is disposed.
		/// </summary>
		void IDisposable.Dispose()
		{
			BlazorAppContext = null;
			OnStartMerge = null;
			MergeTarget = null;
		}

		#endregion IDisposable
			
		#region Handle changes

		/// <summary>
		/// If e.Value is not a string or names no Target member, TryParse fails and the target is
		/// left unchanged.
		/// </summary>
		private void OnMergeTargetChanged(ChangeEventArgs e)
		{
			if (Enum.TryParse(e.Value as string, out Target target))
			{
				MergeTarget.IsDatabase = target == Target.Database;
			}
		}

		#endregion Handle changes

		#region Connection

		/// <summary>
		/// Aborting only clears the flag; the background task still finishes its connection check,
		/// but the check after it skips the toasts and animations.
		/// </summary>
		private void StartOrAbortConnectionStringTest()
		{
			if (isTestingConnectionString)
			{
				isTestingConnectionString = false;
				return;
			}
			_ = Task.Run(async () => 
			{
				// The flag is set inside the task, and the re-render goes through InvokeAsync
				// because this code runs off the renderer's context.
				isTestingConnectionString = true;
				await InvokeAsync(StateHasChanged);

				// A synchronous call, so it blocks a thread-pool thread, not the UI, until the
				// controller answers.
				bool isConnectable = BlazorAppContext.MergeController.IsConnectionEstablishable(MergeTarget.ConnectionString).IsConnectionEstablishable;

				if (isTestingConnectionString) // ...could have been aborted in the meantime...
				{
					if (isConnectable)
					{
						await BlazorAppContext.ToastService.ShowSuccess("Connection to " + MergeTarget.ConnectionString + " is establishable.", "Connection Test");
					}
					else
					{
						await BlazorAppContext.ToastService.ShowError("Connection to " + MergeTarget.ConnectionString + " is not establishable.", "Connection Test");
					}

					try
					{
						// JS failures are only logged, so a failed animation still lets the flag
						// reset and the re-render below run.
						await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#connectionString", isConnectable ? "success" : "error");
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}

					if (!isConnectable)
					{
						try
						{
							await JS.InvokeVoidAsync("AlraNex.Helper.shakeControl", ".modal");
						}
						catch (Exception ex)
						{
							logger.LogWarning(ex, ex.Message);
						}
					}
				}

				// Reset whether or not the test was aborted, so the button goes back to Test.
				isTestingConnectionString = false;
				await InvokeAsync(StateHasChanged);
			});
		}

		#endregion Connection

		#region Click Handling

		/// <summary>
		/// Continue's task completes once the work is queued with InvokeAsync, not when the checks
		/// finish. Order: the file dialog for files, a blank check, a connectability check for
		/// databases, then OnStartMerge.
		/// </summary>
		private async System.Threading.Tasks.Task Continue()
		{
			await System.Threading.Tasks.Task.Run(() =>
			{
				_ = InvokeAsync(async () =>
				{
				try
					{
						if (MergeTarget.IsFile)
						{
							// For a file target the chosen path replaces ConnectionString; a blank
							// or null result counts as a cancel and leaves the target untouched.
							string filePath = BlazorAppContext.DialogService.GetOutputFileFromUser();
							if (string.IsNullOrWhiteSpace(filePath))
							{
								return; // Cancelled by user.
							}
							MergeTarget.ConnectionString = filePath;
						}

						// Only a database target can still be blank here, because a file target
						// has just received a non-blank path.
						if (string.IsNullOrWhiteSpace(MergeTarget.ConnectionString))
						{
							await BlazorAppContext.ToastService.ShowWarning("Please provide a valid connection string as merge target.", "Warning");

							try
							{
								await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#connectionString", "error");
								await JS.InvokeVoidAsync("AlraNex.Helper.shakeControl", ".modal");
							}
							catch (Exception ex)
							{
								logger.LogWarning(ex, ex.Message);
							}
							return;
						}

						if (MergeTarget.IsDatabase)
						{
							// The connection is checked again even if the user has already tested
							// it, so a merge never starts on an unreachable database.
							bool isConnectable = BlazorAppContext.MergeController.IsConnectionEstablishable(MergeTarget.ConnectionString).IsConnectionEstablishable;
							if (!isConnectable)
							{
								await BlazorAppContext.ToastService.ShowError("Connection to " + MergeTarget.ConnectionString + " is not establishable.", "Error");

								try
								{
									await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#connectionString", "error");
									await JS.InvokeVoidAsync("AlraNex.Helper.shakeControl", ".modal");
								}
								catch (Exception ex)
								{
									logger.LogWarning(ex, ex.Message);
								}
								return;
							}
						}

						// The null-conditional call lets the dialog run without a subscriber.
						OnStartMerge?.Invoke(MergeTarget);
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}
				});
			});
		}
		#endregion Click Handling

	}
}
