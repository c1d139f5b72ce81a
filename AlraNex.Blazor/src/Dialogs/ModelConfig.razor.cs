/*
 * Renders the per-branch source editor of a session dialog: a version label with an optional alias
 * reset, a model type select, and a source input chosen by the type's schema. All values live in
 * the SessionStarter entry for the Branch parameter; bindings write into its Type, Alias and
 * ModelSources, so the parent reads the results from there. If the selected Type is listed in
 * fileSchemas, the input takes a path and offers enlarge and, on the desktop edition, Browse; if
 * it is listed in databaseSchemas, it takes a connection string whose Test and Cancel are passed
 * to the parent through TestConnection, CancelTestConnection and IsConnectionTestInProgress. After
 * changes, ScrollToEnd asks a JS helper to scroll the input whose id is built from the branch.
 */
using AlraNex.Blazor.Models.Dialogs.NewSession;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace AlraNex.Blazor.Dialogs
{
	public class ModelConfig : ComponentBase, IDisposable
	{
		#region Injections

		[Inject]
		private ILogger<ModelConfig> logger { get; set; }

		[Inject]
		private IJSRuntime JS { get; set; }

		#endregion Injections

		#region Parameters

		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		[Parameter]
		public Branch Branch { get; set; }

		/// <summary>
		/// When true, the select, source inputs, Browse and Test buttons are all disabled.
		/// </summary>
		[Parameter]
		public bool AreControlsDisabled { get; set; }

		/// <summary>
		/// Not a parameter; filled once in OnInitialized.
		/// </summary>
		public List<ModelTypeVm> modelTypes { get; set; }

		/// <summary>
		/// Indexed with Branch on every render without a key check, so it must hold an entry for
		/// Branch, or Dictionary's indexer throws KeyNotFoundException.
		/// </summary>
		[Parameter]
		public Dictionary<Branch, BranchConfiguration> SessionStarter { get; set; }

		[Parameter]
		public Action<Branch> TestConnection { get; set; }

		[Parameter]
		public Action<Branch> CancelTestConnection { get; set; }

		/// <summary>
		/// Called on every render of a database source to choose between the Test and Cancel
		/// buttons, so it must be set.
		/// </summary>
		[Parameter]
		public Func<Branch, bool> IsConnectionTestInProgress { get; set; }

		/// <summary>
		/// Also clears IsModelSourceEnlarged, along with the parameter references.
		/// </summary>
		void IDisposable.Dispose()
		{
			BlazorAppContext = null;
			modelTypes = null;
			SessionStarter = null;
			TestConnection = null;
			CancelTestConnection = null;
			IsConnectionTestInProgress = null;
			IsModelSourceEnlarged = null;
		}

		protected override void OnInitialized()
		{
			// Only types with VisibleInUI, ordered by SortOrder; the list is built once, so types
			// added later are not offered.
			modelTypes = BlazorAppContext.UserSessionService.GetModelTypeVms().Where(mt => mt.VisibleInUI)
																				.OrderBy(mt => mt.SortOrder)
																				.ToList();
			// Captured once; without a window provider, Browse is rendered disabled.
			hasWindowProvider = BlazorAppContext.Context.WindowProvider != null;
			base.OnInitialized();
		}

		#endregion Parameters

		#region Rendering

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Version label
			builder.OpenElement(0, "label");
			builder.AddAttribute(1, "for", "exampleFormControlInput1");
			builder.AddAttribute(2, "class", "form-label");
			builder.AddMarkupContent(3, "Version\n\t");
			builder.OpenElement(4, "strong");
			builder.AddContent(5, VersionDisplayName);
			builder.CloseElement();
			// The reset icon appears only while an alias differs from the branch name, e.g. alias
			// "v2" on any branch whose name is not "v2".
			if (VersionDisplayName != Branch.ToString())
			{
				builder.OpenElement(6, "i");
				builder.AddAttribute(7, "class", "ms-1 bi bi-arrow-counterclockwise clickable");
				builder.AddAttribute(8, "title", ResetVersionDisplayNameTooltip);
				builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(ResetVersionDisplayName)));
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.AddMarkupContent(10, "\n\n");

			// Model source
			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "input-group");
			builder.OpenElement(13, "span");
			builder.AddAttribute(14, "class", "input-group-text");
			builder.AddAttribute(15, "id", "basic-addon1");
			builder.OpenElement(16, "img");
			builder.AddAttribute(17, "src", "_content/AlraNex.Blazor/images/model-types/" + Utils.GetIcon(SessionStarter[Branch].Type));
			builder.AddAttribute(18, "width", "16");
			builder.CloseElement();
			builder.CloseElement();

			// The select is hidden while the input is enlarged, which leaves the input group's
			// width to the text box.
			if (!IsModelSourceEnlarged[Branch])
			{
				builder.OpenElement(19, "select");
				builder.AddAttribute(20, "class", "form-select");
				builder.AddAttribute(21, "disabled", AreControlsDisabled);
				builder.AddAttribute(22, "value", SessionStarter[Branch].Type);
				// The option Id becomes Type, and a source input is rendered only if that Id
				// equals an entry of fileSchemas or databaseSchemas.
				builder.AddAttribute(23, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) =>
				{
					SessionStarter[Branch].Type = e.Value.ToString();
					ScrollToEnd();
				}));
				builder.AddAttribute(24, "style", "width: 180px;flex: none;");
				foreach (ModelTypeVm modelType in modelTypes)
				{
					builder.OpenElement(25, "option");
					builder.AddAttribute(26, "value", modelType.Id);
					builder.AddContent(27, modelType.Title);
					builder.CloseElement();
				}
				builder.CloseElement();
			}

			// The two schema arrays hold distinct strings, so Type matches at most one entry and
			// at most one source input is rendered.
			foreach (string modelSchema in fileSchemas)
			{
				if (SessionStarter[Branch].Type != modelSchema)
				{
					continue;
				}

				builder.OpenElement(28, "input");
				builder.AddAttribute(29, "type", "text");
				builder.AddAttribute(30, "class", "form-control model-source drop-area");
				builder.AddAttribute(31, "placeholder", "File Path");
				builder.AddAttribute(32, "disabled", AreControlsDisabled);
				// ScrollToEnd targets the same "new_session_" plus branch id.
				builder.AddAttribute(33, "id", "new_session_" + Branch.ToString());
				builder.AddAttribute(34, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, () => { ScrollToEnd(); }));
				builder.AddAttribute(35, "value", BindConverter.FormatValue(SessionStarter[Branch].ModelSources[modelSchema], culture: null));
				// Values are stored per schema key, so switching Type keeps the text typed for
				// each schema separately.
				builder.AddAttribute(36, "onchange", EventCallback.Factory.CreateBinder(this, value => { SessionStarter[Branch].ModelSources[modelSchema] = value; }, SessionStarter[Branch].ModelSources[modelSchema], culture: null));
				builder.SetUpdatesAttributeName("value");
				builder.CloseElement();

				if (IsModelSourceEnlarged[Branch])
				{
					builder.OpenElement(37, "i");
					builder.AddAttribute(38, "class", "bi bi-x-lg cancel");
					builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { EnlargeInputBox(false); }));
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(40, "button");
					builder.AddAttribute(41, "class", "btn btn-default");
					builder.AddAttribute(42, "type", "button");
					builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { EnlargeInputBox(true); }));
					builder.AddAttribute(44, "title", "Enlarge text box");
					builder.AddMarkupContent(45, "<i class=\"bi bi-three-dots\"></i>");
					builder.CloseElement();

					// Browse is offered only on the desktop edition, and only while the input is
					// not enlarged.
					if (UserSessionManager.CurrentEdition == Edition.Desktop)
					{
						builder.OpenElement(46, "button");
						builder.AddAttribute(47, "class", "btn btn-default");
						builder.AddAttribute(48, "type", "button");
						// Each handler captures its own loop value, because C# foreach gives each
						// iteration a new modelSchema variable.
						builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => BrowseForModelFile(Branch, modelSchema)));
						builder.AddAttribute(50, "disabled", AreControlsDisabled || !hasWindowProvider);
						builder.AddContent(51, "Browse...");
						builder.CloseElement();
					}
				}
			}

			foreach (string modelSchema in databaseSchemas)
			{
				if (SessionStarter[Branch].Type != modelSchema)
				{
					continue;
				}

				builder.OpenElement(52, "input");
				builder.AddAttribute(53, "type", "text");
				builder.AddAttribute(54, "class", "form-control model-source");
				builder.AddAttribute(55, "placeholder", "Connection String");
				builder.AddAttribute(56, "disabled", AreControlsDisabled);
				builder.AddAttribute(57, "id", "new_session_" + Branch.ToString());
				builder.AddAttribute(58, "value", BindConverter.FormatValue(SessionStarter[Branch].ModelSources[modelSchema], culture: null));
				builder.AddAttribute(59, "onchange", EventCallback.Factory.CreateBinder(this, value => { SessionStarter[Branch].ModelSources[modelSchema] = value; }, SessionStarter[Branch].ModelSources[modelSchema], culture: null));
				builder.SetUpdatesAttributeName("value");
				builder.CloseElement();

				// Whether a test is running is asked of the parent, which owns the test state for
				// each branch.
				if (IsConnectionTestInProgress(Branch))
				{
					builder.OpenElement(60, "button");
					builder.AddAttribute(61, "class", "btn btn-default");
					builder.AddAttribute(62, "type", "button");
					builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { CancelTestConnection(Branch); }));
					builder.AddContent(64, "Cancel");
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(65, "button");
					builder.AddAttribute(66, "class", "btn btn-default");
					builder.AddAttribute(67, "type", "button");
					builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { TestConnection(Branch); }));
					builder.AddAttribute(69, "disabled", IsTestConnectionButtonDisabled(Branch));
					builder.AddAttribute(70, "title", "Tests if a connection is establishable");
					builder.AddContent(71, "Test");
					builder.CloseElement();
				}
			}

			builder.CloseElement();
		}

		#endregion Rendering

		#region UI

		/// <summary>
		/// Enlarge flags keyed by Branch, read on each render and set by EnlargeInputBox.
		/// </summary>
		private TinyKeyValueList<bool> IsModelSourceEnlarged = new TinyKeyValueList<bool>(3);

		private bool hasWindowProvider;

		/// <summary>
		/// Schemas whose source is a file path; Type is compared with these strings.
		/// </summary>
		private string[] fileSchemas = new string[] { "ea+file://", "mpms://", "eap+searchpath://", "mdxml://", "mms+json://", "rawumm://" };

		/// <summary>
		/// Schemas whose source is a connection string; Type is compared with these strings.
		/// </summary>
		private string[] databaseSchemas = new string[] { "odbc://", "oledb://", "mms3+rest://", "dbms://" };

		#region "File" options

		/// <summary>
		/// Browses for model file using the File Dialog. First the state of the currently configured schema is pulled out of the "model sources" dictionary.
		/// </summary>
		private async Task BrowseForModelFile(Branch branch, string schema)
		{
			// The InvokeAsync task is not awaited, so awaiting this method does not wait for the
			// file dialog; the dialog code itself runs on the renderer's context.
			await Task.Run(() =>
			{
				InvokeAsync(() =>
				{
					try
					{
						string initialDirectory = BlazorAppContext.SessionService.InitialDirectory;
						// The remembered directory wins; otherwise an existing path is used, for
						// example an existing file "C:\m\a.eap" gives "C:\m" and an existing
						// folder is used as is.
						if (string.IsNullOrEmpty(initialDirectory))
						{
							string existingPath = SessionStarter[branch].ModelSources[schema];
							if (!string.IsNullOrEmpty(existingPath))
							{
								if (System.IO.Directory.Exists(existingPath))
								{
									initialDirectory = existingPath;
								}
								if (System.IO.File.Exists(existingPath))
								{
									initialDirectory = System.IO.Path.GetDirectoryName(existingPath);
								}
							}

						}

						string result = BlazorAppContext.DialogService.BrowseForModelFile(schema, initialDirectory);
						if (!string.IsNullOrWhiteSpace(result))
						{
							// Remembers the folder for the next browse; StateHasChanged is needed
							// because this change does not come from a rendered event handler.
							BlazorAppContext.SessionService.InitialDirectory = System.IO.Path.GetDirectoryName(result);
							SessionStarter[branch].ModelSources[schema] = result;
							StateHasChanged();
							ScrollToEnd();
						}
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}
				});
			});
		}

		/// <summary>
		/// Sets the flag for the current Branch; the onclick event that calls this then re-renders
		/// the component.
		/// </summary>
		private void EnlargeInputBox(bool enlarge)
		{
			IsModelSourceEnlarged[Branch] = enlarge;
			ScrollToEnd();
		}

		#endregion "File" options

		/// <summary>
		/// The switch has only a default case: it returns "Connection String" for database schemas,
		/// "Model Path" for file schemas, and otherwise "Source".
		/// </summary>
		private string GetComputedLabel(Branch branch)
		{
			string currentModelSourceKey = SessionStarter[branch].Type;
			switch (currentModelSourceKey)
			{
				default:
				{
					if (databaseSchemas.Contains(currentModelSourceKey)) return "Connection String";
					if (fileSchemas.Contains(currentModelSourceKey)) return "Model Path";
					return "Source";
				}
			}
		}

		/// <summary>
		/// Disabled while controls are disabled or while the current model source is blank.
		/// </summary>
		private bool IsTestConnectionButtonDisabled(Branch branch)
		{
			return AreControlsDisabled || string.IsNullOrWhiteSpace(SessionStarter[branch].GetCurrentModelSource());
		}

		/// <summary>
		/// Fire-and-forget: the JS call's task is discarded, so callers never wait for scrolling to
		/// finish.
		/// </summary>
		public void ScrollToEnd()
		{
			try
			{
				_ = Task.Run(() =>
				{
					try
					{
						_ = JS.InvokeVoidAsync("AlraNex.Helper.scrollToEnd", $"new_session_{Branch}");
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}
				});
			}
			catch (Exception ex)
			{
				logger.LogWarning(ex, ex.Message);
			}
		}

		/// <summary>
		/// The alias is shown when it is not blank, otherwise the branch name; the ?. handles a
		/// null entry value but not a missing key.
		/// </summary>
		private string VersionDisplayName => !string.IsNullOrWhiteSpace(SessionStarter[Branch]?.Alias) ? SessionStarter[Branch].Alias : Branch.ToString();
		private string ResetVersionDisplayNameTooltip => "Reset to \"" + Branch.ToString() + "\"";

		private void ResetVersionDisplayName()
		{
			// After the reset, VersionDisplayName equals the branch name, so the reset icon
			// disappears on the next render.
			SessionStarter[Branch].Alias = Branch.ToString();
		}

		#endregion UI
	}
}
