/*
 * Blazor page at /connector/mms that logs a user in to an MMS service, lets them choose an
 * organisation, a project and a ref for each of the Base, Theirs and Mine versions, and then loads
 * AlraNex with those versions in the URL query. On first render it looks for a token cookie and,
 * if there is none, shows the login dialog. After a login, RefreshOrganisations, RefreshProjects
 * and OnProjectChanged run in a chain, each selecting the first item it gets, so every dropdown
 * ends up with a default. The four dialogs share the IsDialogVisible flag and the openedDialog
 * field. Browser script calls back through the JSInvokable methods, and after a merge, StartMerge
 * posts the patch and the merged model to the service over HTTP.
 */
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Blazor.Services;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.Blazor.MmsConnector.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using AlraNex.Configuration;
using System.IO;
using System.Collections.Generic;
using System.Net.Http;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Branch = AlraNex.DiffAndMerge.DataContracts.Model.Branch;
using Dialog = AlraNex.Blazor.Services.DialogService.Dialog;
using System.Text;
using AlraNex.GitIntegration;

namespace AlraNex.Blazor.MmsConnector.Pages
{
	[Route("/connector/mms")]
	public class MmsConnector : ComponentBase
	{
		[Inject] private NavigationManager Navigator { get; set; }

		[Inject] private IConfiguration Config { get; set; }

		[Inject] private ILogger<MmsConnector> logger { get; set; }

		/// <summary>
		/// Passed on to MmsController and BlazorAppContext, which each build their own loggers from
		/// it.
		/// </summary>
		[Inject] private ILoggerFactory loggerFactory { get; set; }

		[Inject] private IJSRuntime JS { get; set; }

		/// <summary>
		/// Shown in place of the row icon while a selection row or version row is waiting for data.
		/// </summary>
		private const string LoaderImage = "<img src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" class=\"loader\">";

		/// <summary>
		/// The single dialog whose Visible parameter may be true. It is Dialog.None after
		/// CloseDialog, so RenderDialog hides all four dialogs then.
		/// </summary>
		private Dialog openedDialog;

		/// <summary>
		/// Set by the reference captures in RenderDialog at render time. ManageDialog and the fetch
		/// methods call Refresh on these references.
		/// </summary>
		private TelerikDialog loginDialogRef;
		private TelerikDialog newSessionDialogRef;
		private TelerikDialog mmsMergeConfirmationDialogRef;
		private TelerikDialog mmsMergeProgressDialogRef;

		/// <summary>
		/// Set only after a cookie token is found or a login returns status 200. IsSessionStartable
		/// requires it.
		/// </summary>
		private bool isLoggedIn = false;
		private bool isLoggedOut => !isLoggedIn;
		/// <summary>
		/// Starts true, so the login inputs and button stay disabled until
		/// PerformFirstRenderActions has finished its cookie check.
		/// </summary>
		private bool isLoginInProgress = true;
		/// <summary>
		/// Both start true, so the organisation and project rows show spinners until the first
		/// fetch chain finishes.
		/// </summary>
		private bool isOrganisationFetchInProgress = true;
		private bool isProjectFetchInProgress = true;
		/// <summary>
		/// Becomes true once a session URL or the base URL has been loaded. Until then the new
		/// session dialog has no close button, so the user has to start a session to leave it.
		/// </summary>
		private bool isAlraNexShown;
		/// <summary>
		/// One flag per branch, set while that branch's refs are being fetched. If any flag is
		/// true, IsSessionStartable returns false.
		/// </summary>
		private TinyKeyValueList<bool> isDataFetchInProgress = new TinyKeyValueList<bool>(3);
		private bool isThreeWaySession = true;

		/// <summary>
		/// Filled from configuration in PerformFirstRenderActions. A blank serviceUrl or mmsVersion
		/// keeps the login button disabled.
		/// </summary>
		private string serviceUrl;
		private string serviceAlias;
		private string mmsVersion;
		private string branding;

		/// <summary>
		/// Handed to the browser script in PerformFirstRenderActions so that the script can call
		/// the JSInvokable methods of this instance.
		/// </summary>
		private DotNetObjectReference<MmsConnector> objRef;
		/// <summary>
		/// Comes either from the mms3_token or mms4_token cookie or from the Encrypt call in
		/// RememberTicket. Login runs only while it is blank. It is decrypted again for the bearer
		/// header of each merge request.
		/// </summary>
		private string encryptedToken;
		/// <summary>
		/// The AlraNex page URL with only the fixed connector flags. StartSession appends the
		/// session query to it, and ResetAlraNex loads it unchanged.
		/// </summary>
		private string alraNexBaseUrl;
		private MmsController mmsController;
		private ToastService toastService;

		private readonly TinyKeyValueList<string> branchNames = new TinyKeyValueList<string>(3);
		/// <summary>
		/// Theirs maps to A and Mine to B, matching the Version A / Theirs wording in the merge
		/// dialog. StartSession uses these labels as the alias and title of each version.
		/// </summary>
		private readonly TinyKeyValueList<string> branchNamesModern = new TinyKeyValueList<string>(3);

		/// <summary>
		/// The user's current choice for each branch. Project, Ref and Alias must all be set for a
		/// session to start.
		/// </summary>
		private TinyKeyValueList<VersionConfig> versions = new TinyKeyValueList<VersionConfig>(3);
		/// <summary>
		/// This order, Base then Theirs then Mine, sets the order of the version rows and of every
		/// loop over the branches.
		/// </summary>
		private Branch[] branches = new[] { Branch.Base, Branch.Theirs, Branch.Mine };

		private IEnumerable<MmsController.Item> organisations = Enumerable.Empty<MmsController.Item>();
		private IEnumerable<MmsController.Item> projects = Enumerable.Empty<MmsController.Item>();
		/// <summary>
		/// Refs available to each branch. All three are filled from the same project in
		/// OnProjectChanged.
		/// </summary>
		private TinyKeyValueList<IEnumerable<MmsController.Item>> refs = new TinyKeyValueList<IEnumerable<MmsController.Item>>(3);

		/// <summary>
		/// Starts with empty strings rather than null, so the bindings and AreCredentialsValid work
		/// before the user types; at this point AreCredentialsValid returns false.
		/// </summary>
		private MmsController.Credentials credentials = new MmsController.Credentials
		{
			Name = "",
			Password = ""
		};

		/// <summary>
		/// When constructing this component
		/// </summary>
		public MmsConnector()
		{
			// Seeds every per-branch entry, so the indexers used by the render methods and
			// IsSessionStartable find a value for each branch before any data has been fetched.
			// Each alias starts as the branch name, for example "Theirs".
			foreach (var branch in branches)
			{
				isDataFetchInProgress[branch] = false;
				versions[branch] = new VersionConfig { Alias = branch.ToString() };
				refs[branch] = Enumerable.Empty<MmsController.Item>();
			}

			branchNames[Branch.Base] = "Base";
			branchNames[Branch.Theirs] = "Theirs";
			branchNames[Branch.Mine] = "Mine";

			branchNamesModern[Branch.Base] = "Base";
			branchNamesModern[Branch.Theirs] = "A";
			branchNamesModern[Branch.Mine] = "B";
		}

		#region And

		/// <summary>
		/// Passed into BlazorAppContext when the ToastService is built on first render.
		/// </summary>
		[CascadingParameter]
		private Context context { get; set; }

		#endregion

		#region Layout

		/// <summary>
		/// Builds the page by hand: an iframe that fills the page, the four dialogs, and a
		/// container for toasts. The dialogs stay in the render tree at all times; only their
		/// Visible parameter changes.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(0, "<iframe id=\"alranex\" height=\"100%\" width=\"100%\"></iframe>");

			// Each dialog gets its own top-level sequence number, from 1 to 4. RenderDialog wraps
			// it in a region so its inner numbers can start again at 0.
			RenderDialog(builder, 1, Dialog.Login, null, RenderLoginDialogContent, reference => loginDialogRef = reference);
			RenderDialog(builder, 2, Dialog.NewSession, "800px", RenderNewSessionDialogContent, reference => newSessionDialogRef = reference);
			RenderDialog(builder, 3, Dialog.MMSMergeConfirmation, null, RenderMergeConfirmationDialogContent, reference => mmsMergeConfirmationDialogRef = reference);
			RenderDialog(builder, 4, Dialog.MMSMergeProgress, null, RenderMergeProgressDialogContent, reference => mmsMergeProgressDialogRef = reference);

			builder.AddMarkupContent(5, "<div id=\"toasts_container\"></div>");
		}

		/// <summary>
		/// Renders one TelerikDialog. Visible is true only when the flag is on and openedDialog is
		/// this dialog, and openedDialog holds one value, so at most one of the four dialogs is
		/// visible at any time.
		/// </summary>
		private void RenderDialog(RenderTreeBuilder builder, int sequence, Dialog dialog, string width, RenderFragment content, Action<TelerikDialog> captureReference)
		{
			builder.OpenRegion(sequence);
			builder.OpenComponent<TelerikDialog>(0);
			builder.AddComponentParameter(1, "Visible", IsDialogVisible && openedDialog == dialog);
			// When the dialog reports a visibility change, ManageDialog receives it, which keeps
			// openedDialog and IsDialogVisible in step with the component.
			builder.AddComponentParameter(2, "VisibleChanged", EventCallback.Factory.Create<bool>(this, isShown => ManageDialog(dialog, isShown)));
			// There is no overlay click and no close button, so a dialog closes only when code
			// calls CloseDialog or ManageDialog.
			builder.AddComponentParameter(3, "CloseOnOverlayClick", false);
			builder.AddComponentParameter(4, "ShowCloseButton", false);
			// Only the new session dialog passes a width (800px); the others keep the component's
			// default width.
			if (width != null)
				builder.AddComponentParameter(5, "Width", width);
			builder.AddComponentParameter(6, "DialogContent", content);
			// The capture callback stores the instance in one of the four dialog reference fields.
			builder.AddComponentReferenceCapture(7, reference => captureReference((TelerikDialog)reference));
			builder.CloseComponent();
			builder.CloseRegion();
		}

		/// <summary>
		/// Login form: a read-only service field, name and password inputs, and a Login button with
		/// a spinner next to it while isLoginInProgress is true.
		/// </summary>
		private void RenderLoginDialogContent(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "modal-content");

			// Header
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "modal-header position-relative");
			builder.AddMarkupContent(4, "<h4 class=\"dialog-title m-0\"><i class=\"bi bi-box-arrow-in-right\"></i>&nbsp;&nbsp;AlraNex Login</h4>");
			// The branding text from configuration appears in the header only when it is not
			// blank.
			if (!string.IsNullOrWhiteSpace(branding))
			{
				builder.OpenElement(5, "span");
				builder.AddAttribute(6, "class", "text-muted");
				builder.AddContent(7, branding);
				builder.CloseElement();
			}
			builder.CloseElement();

			// Body
			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "modal-body");
			builder.AddAttribute(10, "style", "background:white; min-width: 450px;");
			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "container my-2 mx-0");
			builder.AddAttribute(13, "style", "max-width: unset");
			builder.OpenElement(14, "form");

			// Service
			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "mb-3");
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "form-floating mb-3");
			builder.OpenElement(19, "input");
			builder.AddAttribute(20, "placeholder", "Service");
			// The service URL comes from configuration. The field is read-only and is additionally
			// disabled while a login is running.
			builder.AddAttribute(21, "readonly");
			builder.AddAttribute(22, "disabled", isLoginInProgress);
			builder.AddAttribute(23, "type", "text");
			builder.AddAttribute(24, "class", "form-control text-muted text-ellipsis");
			builder.AddAttribute(25, "id", "login_form_service");
			builder.AddAttribute(26, "value", BindConverter.FormatValue(serviceUrl));
			builder.AddAttribute(27, "onchange", EventCallback.Factory.CreateBinder(this, value => serviceUrl = value, serviceUrl));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.OpenElement(28, "label");
			builder.AddAttribute(29, "for", "login_form_service");
			builder.AddMarkupContent(30, "<i class=\"bi bi-globe\"></i>&nbsp;&nbsp;");
			builder.AddContent(31, serviceAlias);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Name and password
			RenderCredentialInput(builder, 32, "login_form_username", "Name", "text", credentials.Name, OnUsernameChanged, value => credentials.Name = value);
			RenderCredentialInput(builder, 33, "login_form_password", "Password", "password", credentials.Password, OnPasswordChanged, value => credentials.Password = value);

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Footer
			builder.OpenElement(34, "div");
			builder.AddAttribute(35, "class", "modal-footer");
			if (isLoginInProgress)
				builder.AddMarkupContent(36, "<img src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" class=\"loader me-3\">");
			builder.OpenElement(37, "button");
			builder.AddAttribute(38, "type", "button");
			// IsLoginButtonDisabled sets both the CSS class and the disabled attribute, so the
			// button both looks disabled and rejects clicks.
			builder.AddAttribute(39, "class", "btn btn-primary " + (IsLoginButtonDisabled() ? "disabled" : ""));
			builder.AddAttribute(40, "disabled", IsLoginButtonDisabled());
			builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Login));
			builder.AddContent(42, "Login");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// Renders one floating-label input. oninput sends every keystroke to the given handler so
		/// the Login button can react at once, and onchange writes the final value again through a
		/// binder when the field loses focus.
		/// </summary>
		private void RenderCredentialInput(RenderTreeBuilder builder, int sequence, string id, string label, string type, string value, Action<ChangeEventArgs> onInput, Action<string> onChange)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "mb-3");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "form-floating mb-3");
			builder.OpenElement(4, "input");
			builder.AddAttribute(5, "disabled", isLoginInProgress);
			builder.AddAttribute(6, "placeholder", label);
			// Lets the Enter key trigger Login through OnKeyDown.
			builder.AddAttribute(7, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDown));
			builder.AddAttribute(8, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, onInput));
			builder.AddAttribute(9, "type", type);
			builder.AddAttribute(10, "class", "form-control");
			builder.AddAttribute(11, "id", id);
			builder.AddAttribute(12, "value", BindConverter.FormatValue(value));
			builder.AddAttribute(13, "onchange", EventCallback.Factory.CreateBinder(this, onChange, value));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(14, $"<label for=\"{id}\">{label}</label>");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// New session form: organisation and project selectors, one version row per branch, and
		/// Logout, Compare and Merge buttons in the footer.
		/// </summary>
		private void RenderNewSessionDialogContent(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "modal-content");

			// Header
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "modal-header position-relative");
			builder.AddMarkupContent(4, "<h4 class=\"dialog-title m-0\"><i class=\"bi-plus\"></i> New AlraNex Session</h4>");
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "position-absolute");
			builder.AddAttribute(7, "style", "right:40px; top:9px;");
			builder.OpenElement(8, "a");
			builder.AddAttribute(9, "class", "btn btn-default");
			builder.AddAttribute(10, "href", "https://help.vendor.example/AlraNex/index.html");
			builder.AddAttribute(11, "target", "_blank");
			builder.AddAttribute(12, "title", "Open Online Help");
			builder.AddMarkupContent(13, "<span><i class=\"bi bi-question-circle\"></i>&nbsp;&nbsp;Help</span>");
			builder.CloseElement();
			builder.CloseElement();
			// The close button appears only after AlraNex has been shown once. On first use the
			// dialog can be left only by starting a session or logging out.
			if (isAlraNexShown)
			{
				builder.OpenElement(14, "button");
				builder.AddAttribute(15, "type", "button");
				builder.AddAttribute(16, "class", "btn-close");
				builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDialog));
				builder.AddAttribute(18, "id", "new_session_close");
				builder.CloseElement();
			}
			builder.CloseElement();

			// Body
			builder.OpenElement(19, "div");
			builder.AddAttribute(20, "class", "modal-body");
			builder.AddAttribute(21, "style", "background:white");
			builder.OpenElement(22, "div");
			builder.AddAttribute(23, "class", "container my-2 mx-0");
			builder.AddAttribute(24, "style", "max-width: unset");

			// The organisation select is disabled while the list is empty or being fetched. The
			// project select below is also disabled while there are no organisations.
			RenderSelectionRow(builder, 25, "Organisation", "selected_organisation", "selected_organisation",
				isOrganisationFetchInProgress, organisations,
				!organisations.Any() || isOrganisationFetchInProgress,
				SelectedOrganisationId, value => SelectedOrganisationId = value, RefreshOrganisations);

			RenderSelectionRow(builder, 26, "Project", "selected_project", null,
				isProjectFetchInProgress, projects,
				!projects.Any() || isProjectFetchInProgress || !organisations.Any(),
				SelectedProjectId, value => SelectedProjectId = value, RefreshProjects);

			// Column headings that line up with the select and alias columns of the version rows.
			builder.AddMarkupContent(27, "<div class=\"row text-muted border-top mt-4 pt-4\"><div class=\"col-2\"></div>"
				+ "<div class=\"col-10\"><div class=\"row\"><div class=\"col text-center\">Branch</div>"
				+ "<div class=\"col text-center\">Alias</div></div></div></div>");

			// Every call uses sequence 28, but RenderVersionRow opens a region, so each row
			// numbers its own contents.
			foreach (var branch in branches)
				RenderVersionRow(builder, 28, branch);

			builder.CloseElement();
			builder.CloseElement();

			// Footer
			builder.OpenElement(29, "div");
			builder.AddAttribute(30, "class", "modal-footer");
			builder.OpenElement(31, "button");
			builder.AddAttribute(32, "type", "button");
			builder.AddAttribute(33, "class", "btn btn-default m-0 me-auto");
			builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Logout));
			builder.AddMarkupContent(35, "<i class=\"bi bi-box-arrow-left\"></i>&nbsp;&nbsp;Logout");
			builder.CloseElement();
			// Shown when Mine and Theirs point to the same project and ref. This is the case
			// straight after OnProjectChanged, which gives every branch the first ref.
			if (IsComparingSameVersion())
				builder.AddMarkupContent(36, "<span class=\"me-auto mx-4 text-muted\"><i class=\"bi bi-exclamation-triangle\"></i>&nbsp;<b>Info!</b> Comparing same version</span>");
			builder.OpenElement(37, "button");
			builder.AddAttribute(38, "type", "button");
			// Only the CSS class marks these buttons as disabled. StartSession therefore checks
			// IsSessionStartable again and returns early if it is false.
			builder.AddAttribute(39, "class", "btn btn-primary me-2 " + (!IsSessionStartable() ? "disabled" : ""));
			// Compare starts AlraNex in the Diff perspective and Merge in the Merge perspective.
			// Apart from that, both buttons build the same session.
			builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartSession(PerspectiveEnum.Diff)));
			builder.AddContent(41, "Compare");
			builder.CloseElement();
			builder.OpenElement(42, "button");
			builder.AddAttribute(43, "type", "button");
			builder.AddAttribute(44, "class", "btn btn-primary " + (!IsSessionStartable() ? "disabled" : ""));
			builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartSession(PerspectiveEnum.Merge)));
			builder.AddContent(46, "Merge");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// Renders a labelled select with a status icon and a Refresh button. Selecting an option
		/// goes to onSelected, which here is a property setter that starts the matching change
		/// handler.
		/// </summary>
		private void RenderSelectionRow(RenderTreeBuilder builder, int sequence, string title, string labelFor, string selectId,
			bool isFetching, IEnumerable<MmsController.Item> items, bool isDisabled,
			string selectedId, Action<string> onSelected, Func<Task> onRefresh)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "form-group row py-3");
			builder.AddMarkupContent(2, $"<label class=\"col-2 col-form-label text-end text-muted\" for=\"{labelFor}\">{title}</label>");
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "col");
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "input-group");

			builder.OpenElement(7, "span");
			builder.AddAttribute(8, "class", "input-group-text");
			// The spinner and the house icon use different sequence numbers (9 and 10), so
			// switching between them replaces the element.
			if (isFetching)
				builder.AddMarkupContent(9, LoaderImage);
			else
				builder.AddMarkupContent(10, "<i class=\"bi bi-house\"></i>");
			builder.CloseElement();

			builder.OpenElement(11, "select");
			builder.AddAttribute(12, "title", title);
			builder.AddAttribute(13, "disabled", isDisabled);
			// The project row passes null and gets no id attribute; the organisation row passes an
			// id.
			if (selectId != null)
				builder.AddAttribute(14, "id", selectId);
			builder.AddAttribute(15, "class", "form-select form-control");
			builder.AddAttribute(16, "value", BindConverter.FormatValue(selectedId));
			builder.AddAttribute(17, "onchange", EventCallback.Factory.CreateBinder(this, onSelected, selectedId));
			builder.SetUpdatesAttributeName("value");
			RenderOptions(builder, 18, items);
			builder.CloseElement();

			builder.OpenElement(19, "button");
			// Refresh reruns the fetch from this level down; for example, refreshing projects also
			// resets every branch's refs and choices.
			builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onRefresh));
			builder.AddAttribute(21, "type", "button");
			builder.AddAttribute(22, "class", "btn btn-default m-0 me-auto");
			builder.AddMarkupContent(23, "<i class=\"bi bi-arrow-clockwise\"></i>&nbsp;&nbsp;Refresh");
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// One row per branch: a ref select and an alias input. The row is busy while any fetch
		/// runs; it is also disabled when the branch has no refs, while the spinner only shows
		/// during fetches.
		/// </summary>
		private void RenderVersionRow(RenderTreeBuilder builder, int sequence, Branch branch)
		{
			var isBusy = isDataFetchInProgress[branch] || isOrganisationFetchInProgress || isProjectFetchInProgress;
			var isDisabled = isDataFetchInProgress[branch] || !refs[branch].Any() || isOrganisationFetchInProgress || isProjectFetchInProgress;

			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "row py-3");

			builder.OpenElement(2, "label");
			builder.AddAttribute(3, "class", "col-2 col-form-label text-end text-muted");
			builder.AddAttribute(4, "for", "input_group_version_" + branch);
			builder.AddContent(5, "Version ");
			builder.OpenElement(6, "strong");
			builder.AddContent(7, branch);
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "col-10");
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "session-config");
			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "row");
			// Marks the row with the branch name, for example "Mine", so script or styles can find
			// it.
			builder.AddAttribute(14, "data-version-id", branch);
			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "col");
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "input-group");

			builder.OpenElement(19, "span");
			builder.AddAttribute(20, "class", "input-group-text");
			if (isBusy)
				builder.AddMarkupContent(21, LoaderImage);
			else
				builder.AddMarkupContent(22, "<i class=\"bi bi-box\"></i>");
			builder.CloseElement();

			// Ref selection
			builder.OpenElement(23, "select");
			builder.AddAttribute(24, "title", "Branch");
			builder.AddAttribute(25, "class", "form-select form-control");
			// The value is the selected ref's id, or null when no ref is chosen. The handler is
			// written by hand instead of a binder because OnRefChanged has to turn the id back
			// into an Item from refs.
			builder.AddAttribute(26, "value", versions[branch].Ref?.Id);
			builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnRefChanged((string)e.Value, branch)));
			builder.AddAttribute(28, "disabled", isDisabled);
			RenderOptions(builder, 29, refs[branch]);
			builder.CloseElement();

			// Alias
			builder.OpenElement(30, "input");
			builder.AddAttribute(31, "type", "text");
			builder.AddAttribute(32, "class", "form-control model-source");
			builder.AddAttribute(33, "placeholder", "Alias");
			builder.AddAttribute(34, "id", "new_session_" + branch);
			builder.AddAttribute(35, "disabled", isDisabled);
			builder.AddAttribute(36, "title", "Arbitrary name used in AlraNex to refer to specific versions");
			builder.AddAttribute(37, "value", BindConverter.FormatValue(versions[branch].Alias));
			// The alias is stored straight into the branch's VersionConfig. A blank alias makes
			// IsSessionStartable false.
			builder.AddAttribute(38, "onchange", EventCallback.Factory.CreateBinder(this, value => versions[branch].Alias = value, versions[branch].Alias));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Writes one option per item, with the item id as value and its name as text. An empty
		/// list gives a single "-" option, so the select is never empty.
		/// </summary>
		private static void RenderOptions(RenderTreeBuilder builder, int sequence, IEnumerable<MmsController.Item> items)
		{
			builder.OpenRegion(sequence);
			if (items.Any())
			{
				foreach (var item in items)
				{
					builder.OpenElement(0, "option");
					builder.AddAttribute(1, "value", item.Id);
					builder.AddContent(2, item.Name);
					builder.CloseElement();
				}
			}
			else
			{
				builder.OpenElement(3, "option");
				builder.AddContent(4, "-");
				builder.CloseElement();
			}
			builder.CloseRegion();
		}

		/// <summary>
		/// Asks before the merge result is written back. It shows the Theirs project and ref and
		/// the new branch name, and it only has content once a session exists.
		/// </summary>
		private void RenderMergeConfirmationDialogContent(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "modal-content");
			builder.AddMarkupContent(2, "<div class=\"modal-header position-relative\"><h4 class=\"modal-title\">Merging Session</h4></div>");

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "modal-body p-4");
			builder.AddAttribute(5, "style", "background:white; min-width:500px");
			if (mmsSession != null)
			{
				// Theirs is the branch the UI calls version A; both write targets use its project.
				var branchA = mmsSession.Versions[Branch.Theirs];
				builder.AddMarkupContent(6, "<p>AlraNex now writes back the merge result to Version <b>A</b> / Theirs.</p>");
				RenderMergeTarget(builder, 7, branchA.Project.Name, branchA.Ref.Name);
				builder.AddMarkupContent(8, "<hr>");
				builder.AddMarkupContent(9, "<p>In addition, the merge result will be written to a completely new branch.</p>");
				// newBranchName is set in MergeCompleted just before this dialog opens.
				RenderMergeTarget(builder, 10, branchA.Project.Name, newBranchName);
			}
			builder.CloseElement();

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "modal-footer");
			builder.OpenElement(13, "button");
			builder.AddAttribute(14, "id", "merge_confirmation_dialog_close");
			builder.AddAttribute(15, "class", "btn me-auto ms-1");
			// Both buttons are disabled while StartMerge is running, so the user can neither
			// cancel nor start the merge twice.
			builder.AddAttribute(16, "disabled", isMmsMergeInProgress);
			builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelMerge));
			builder.AddAttribute(18, "type", "button");
			builder.AddContent(19, "Cancel");
			builder.CloseElement();
			builder.OpenElement(20, "button");
			builder.AddAttribute(21, "id", "merge_confirmation_dialog_continue");
			builder.AddAttribute(22, "class", "btn btn-primary");
			builder.AddAttribute(23, "disabled", isMmsMergeInProgress);
			builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartMerge));
			builder.AddAttribute(25, "type", "button");
			builder.AddContent(26, "Merge");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		private static void RenderMergeTarget(RenderTreeBuilder builder, int sequence, string projectName, string branchName)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "p");
			builder.AddContent(1, "Project: ");
			builder.OpenElement(2, "b");
			builder.AddContent(3, projectName);
			builder.CloseElement();
			builder.AddMarkupContent(4, "<br>Branch: ");
			builder.OpenElement(5, "b");
			builder.AddContent(6, branchName);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Shows StartMerge's progress: an animated striped bar and a spinner below 100, and a
		/// green bar at 100.
		/// </summary>
		private void RenderMergeProgressDialogContent(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "modal-content");
			builder.AddMarkupContent(2, "<div class=\"modal-header position-relative\"><h4 class=\"modal-title\">Merging Session</h4></div>");

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "modal-body p-4");
			builder.AddAttribute(5, "style", "background:white; min-width:500px");
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "progress mb-2");
			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "progress-bar " + (mmsMergeProgress < 100 ? "progress-bar-animated progress-bar-striped" : "bg-success"));
			builder.AddAttribute(10, "role", "progressbar");
			// The width never drops below 5%, so the bar stays visible at the start: progress 0
			// renders as 5%, 50 as 50%.
			builder.AddAttribute(11, "style", "width: " + Math.Max(5, mmsMergeProgress) + "%");
			builder.CloseElement();
			builder.CloseElement();
			if (mmsMergeProgress < 100)
				builder.AddMarkupContent(12, "<img class=\"loading-spinner ajax-loader me-1\" src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" alt>");
			builder.OpenElement(13, "span");
			builder.AddAttribute(14, "class", "align-middle");
			builder.AddContent(15, mmsMergeProgressText);
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "modal-footer");
			builder.OpenElement(18, "button");
			builder.AddAttribute(19, "id", "progress_dialog_close");
			builder.AddAttribute(20, "class", "btn btn-primary");
			// Close is disabled until StartMerge sets isMmsMergeInProgress back to false.
			builder.AddAttribute(21, "disabled", isMmsMergeInProgress);
			builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDialog));
			builder.AddAttribute(23, "type", "button");
			builder.AddContent(24, "Close");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		#endregion Layout

		#region Lifecycle

		/// <summary>
		/// The setup runs only once, after the first render, and the base implementation is still
		/// called on every render.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender)
				await PerformFirstRenderActions();

			await base.OnAfterRenderAsync(firstRender);
		}

		/// <summary>
		/// Sets up the page once: builds the base AlraNex URL, reads the MMS settings, creates the
		/// controller and toast service, registers with the browser script, and then either logs in
		/// with a cookie token or opens the login dialog.
		/// </summary>
		private async Task PerformFirstRenderActions()
		{
			// Configure initial AlraNex URL
			var alraNexUrlQueryParameters = HttpUtility.ParseQueryString(string.Empty);
			// These four flags are part of every AlraNex URL this page loads. With base URI B/ the
			// result is
			// B/web?hideNewSessionDialog=true&sessionAutoStart=true&useNewSessionDialogFromConnector=true&useCustomMergeDialog=true.
			alraNexUrlQueryParameters.Add("hideNewSessionDialog", "true");
			alraNexUrlQueryParameters.Add("sessionAutoStart", "true");
			alraNexUrlQueryParameters.Add("useNewSessionDialogFromConnector", "true");
			alraNexUrlQueryParameters.Add("useCustomMergeDialog", "true");
			alraNexBaseUrl = Navigator.BaseUri + "web?" + alraNexUrlQueryParameters.ToString();

			serviceUrl = Config["AlraNex:MmsOpenMbee:ServiceUrl"];
			serviceAlias = Config["AlraNex:MmsOpenMbee:ServiceAlias"];
			mmsVersion = Config["AlraNex:MmsOpenMbee:MmsVersion"];
			branding = Config["AlraNex:MmsOpenMbee:Branding"];

			// The controller is created from the configuration values read just above, so those
			// values must be read first.
			mmsController = new MmsController(
				loggerFactory,
				serviceUrl,
				serviceAlias,
				mmsVersion
			);

			objRef = DotNetObjectReference.Create(this);

			var blazorAppContext = new BlazorAppContext(loggerFactory, context) { JS = JS };
			toastService = new ToastService(blazorAppContext);

			// Init JS for listening for events
			try
			{
				// If the script registration fails, the error is only logged, and the login steps
				// below still run.
				await JS.InvokeVoidAsync("AlraNex.MmsConnector.init", objRef);
			}
			catch (Exception e)
			{
				logger.LogWarning(e, e.Message);
			}

			// Force login if we don't have an existing token yet
			try
			{
				// Read token from cookie
				encryptedToken = await JS.InvokeAsync<string>(
					"AlraNex.MmsConnector.readCookie", "mms3_token"
				);

				// The mms3_token cookie is tried first. The mms4_token cookie is read only when
				// the first one is blank, so if both exist, the mms3 token wins.
				if (string.IsNullOrWhiteSpace(encryptedToken))
					encryptedToken = await JS.InvokeAsync<string>(
						"AlraNex.MmsConnector.readCookie", "mms4_token"
					);

				// If we were able to read the token from a cookie (not expired),
				// fetch possible organisations and show the session dialog
				if (!string.IsNullOrWhiteSpace(encryptedToken))
				{
					// isLoggedIn is set before AfterLogin so that the session checks treat the
					// cookie token as a login.
					isLoggedIn = true;
					await AfterLogin();
				}
				// Otherwise ask for credentials
				else
					await OpenLoginDialog();

				// This runs only after the cookie path or the login dialog path has finished. From
				// here on the login form accepts input.
				isLoginInProgress = false;
				await InvokeAsync(StateHasChanged);
			}
			catch (Exception e)
			{
				logger.LogWarning(e, e.Message);

				// If we're not authorized, logout (which will delete cookies and show login dialog again)
				if (e.Message.Contains("Unauthorized"))
				{
					await Logout();

					await toastService.ShowError("Your login has expired. Please login again.", "Login Error", true);

					try
					{
						await JS.InvokeVoidAsync("AlraNex.MmsConnector.shakeControl", ".modal");
					}
					catch (Exception v)
					{
						logger.LogWarning(v, v.Message);
					}
				}
			}
		}

		#endregion Lifecycle

		#region Events

		/// <summary>
		/// Fetches the organisations and then, through OnOrganisationChanged, the projects and
		/// refs. The organisation spinner stays on until that whole chain is done or the list comes
		/// back empty.
		/// </summary>
		private async Task RefreshOrganisations()
		{
			isOrganisationFetchInProgress = true;
			await InvokeAsync(StateHasChanged);
			await Task.Run(async () =>
			{
				// Tell dialog to refresh positions
				newSessionDialogRef.Refresh();

				// The fetch runs on a worker thread inside Task.Run; UI updates from there go back
				// through InvokeAsync.
				organisations = mmsController.GetOrganisations(encryptedToken);

				// The first organisation is selected automatically, which fetches its projects and
				// in turn the refs of the first project.
				if (organisations.Any())
					// We have to use some kind of "select" event,
					// so we just emulate it by selecting the first (default 'AlraNex',
					// Onboarding or 'Frontend' -Project) ...
					await OnOrganisationChanged(organisations.First().Id);
				else
				{
					// With no organisations, the chain stops here, and the spinner has to be
					// cleared here because OnOrganisationChanged never runs.
					isOrganisationFetchInProgress = false;
					newSessionDialogRef.Refresh();
					await InvokeAsync(StateHasChanged);
				}
			});
		}

		/// <summary>
		/// Does nothing until an organisation with a non-blank id is selected. Otherwise it fetches
		/// that organisation's projects and selects the first one.
		/// </summary>
		private async Task RefreshProjects()
		{
			if (SelectedOrganisationId != null && !string.IsNullOrWhiteSpace(SelectedOrganisationId))
			{
				isProjectFetchInProgress = true;
				await InvokeAsync(StateHasChanged);
				await Task.Run(async () =>
				{
					// Tell dialog to refresh positions
					newSessionDialogRef.Refresh();

					// The project list and every branch's refs, project and ref are cleared before
					// the fetch. A failed or empty fetch therefore leaves nothing that
					// IsSessionStartable would accept.
					projects = Enumerable.Empty<MmsController.Item>();

					// Reset references
					foreach (Branch branch in branches)
					{
						refs[branch] = Enumerable.Empty<MmsController.Item>();
						versions[branch].Project = null;
						versions[branch].Ref = null;
					}

					try
					{
						projects = mmsController.GetProjects(SelectedOrganisationId, encryptedToken);

						// The first project is selected automatically, which runs OnProjectChanged
						// and fetches its refs.
						if (projects.Any())
							// We have to use some kind of "select" event,
							// so we just emulate it by selecting the first ('AlraNex'-Project) ...
							await OnProjectChanged(projects.First().Id);
						else
						{
							isProjectFetchInProgress = false;
							newSessionDialogRef.Refresh();
							await InvokeAsync(StateHasChanged);
						}
					}
					catch (Exception e)
					{
						// On failure, projects stays empty from the reset above, and the project
						// spinner is cleared here.
						logger.LogWarning(e, e.Message);
						isProjectFetchInProgress = false;
						await InvokeAsync(StateHasChanged);
					}
				});
			}
		}

		/// <summary>
		/// Looks up the organisation by id (null if the id is not in the list) and refreshes its
		/// projects. Only then does it clear the organisation spinner, so the spinner covers the
		/// whole chain down to the refs.
		/// </summary>
		private async Task OnOrganisationChanged(string organisationId)
		{
			// Get user selected organisation
			_selectedOrganisation = organisations
				.Where(o => o.Id == organisationId)
				.FirstOrDefault();

			// Refresh available projects
			await RefreshProjects();

			// Stop loading spinner
			isOrganisationFetchInProgress = false;

			// Tell dialog to refresh positions
			newSessionDialogRef.Refresh();

			// Update UI
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Sets the selected project on all three branches and fetches refs for each of them. Every
		/// branch defaults to the first ref, or to null when the project has no refs.
		/// </summary>
		private async Task OnProjectChanged(string projectId)
		{
			// Get user selected project
			_selectedProject = projects
				.Where(p => p.Id == projectId)
				.FirstOrDefault();

			// Refresh available refs
			foreach(Branch branch in branches)
			{
				versions[branch].Project = _selectedProject;
				// The per-branch flags go on before the Task.Run starts, so IsSessionStartable is
				// false during the fetch.
				isDataFetchInProgress[branch] = true;
			}

			// Refresh view
			await Task.Run(() =>
			{
				// Update dialog
				newSessionDialogRef.Refresh();

				try
				{
					foreach (Branch branch in branches)
					{
						// Each branch asks the controller separately with the same project id.
						// With refs [main, dev], all three versions start on main.
						refs[branch] = mmsController.GetRefs(projectId, encryptedToken);

						// ... and also to select default branch for new session
						if (refs[branch].Any())
							versions[branch].Ref = refs[branch].First();
						else
							versions[branch].Ref = null;

						isDataFetchInProgress[branch] = false;
					}
				}
				catch (Exception e)
				{
					// A failure leaves the branches that were not reached yet with empty refs and
					// a null ref. The fetch flags are still cleared, so the rows are usable again.
					logger.LogWarning(e, e.Message);
					foreach (Branch branch in branches)
						isDataFetchInProgress[branch] = false;
				}

				// Stop loading spinner
				isProjectFetchInProgress = false;

				// Update dialog
				newSessionDialogRef.Refresh();

				// Update UI
				InvokeAsync(StateHasChanged);
			});
		}

		/// <summary>
		/// Finds the chosen ref among this branch's refs. An id that is not in the list sets Ref to
		/// null, which blocks starting a session.
		/// </summary>
		private void OnRefChanged(string refId, Branch branch)
		{
			versions[branch].Ref = refs[branch]
				.Where(r => r.Id == refId)
				.FirstOrDefault();
		}

		#endregion Events

		#region Interactions

		/// <summary>
		/// Get user input from credentials field and authenticate with API
		/// Get all organisations available for specified user account and open session dialog
		/// </summary>
		/// <returns></returns>
		private async Task Login()
		{
			// Nothing happens unless both credentials are filled in and no token is held yet.
			// Logout clears the token, which makes a new login possible.
			if (AreCredentialsValid() && string.IsNullOrWhiteSpace(encryptedToken))
			{
				// Start loading spinner
				isLoginInProgress = true;
				await InvokeAsync(StateHasChanged);

				await Task.Run(async () =>
				{
					// Tell dialog to refresh positions
					loginDialogRef.Refresh();

					try
					{
						// The synchronous controller call runs inside Task.Run, after the spinner
						// state has been rendered. Status 200 is the only status treated as
						// success.
						var loginResult = mmsController.Login(serviceUrl, credentials);

						if (loginResult.StatusCode != 200)
						{
							isLoggedIn = false;

							logger.LogWarning($"Login failed with status code {loginResult.StatusCode}.");
							await toastService.ShowError("Login failed. Please try again with valid credentials.", "Login Error", true);
							try
							{
								await JS.InvokeVoidAsync("AlraNex.MmsConnector.shakeControl", ".modal");
							}
							catch (Exception e)
							{
								logger.LogWarning(e, e.Message);
							}
						}
						else
						{
							// On success the ticket is stored before AfterLogin runs, because the
							// organisation fetch uses encryptedToken.
							isLoggedIn = true;
							await RememberTicket(loginResult.Ticket);
							await AfterLogin();
						}
					}
					catch (Exception e)
					{
						logger.LogWarning(e, e.Message);
						await toastService.ShowError("Login failed. " + e.Message, "Login Error", true);
						try
						{
							await JS.InvokeVoidAsync("AlraNex.MmsConnector.shakeControl", ".modal");
						}
						catch (Exception v)
						{
							logger.LogWarning(v, e.Message);
						}
					}

					// Stop loading spinner
					isLoginInProgress = false;

					// Tell dialog to refresh positions
					loginDialogRef.Refresh();

					// Update UI
					await InvokeAsync(StateHasChanged);
				});
			}
		}

		/// <summary>
		/// Swaps the login dialog for the new session dialog before fetching, so the organisation
		/// and project spinners are visible while the fetch chain runs.
		/// </summary>
		private async Task AfterLogin()
		{
			// Close login dialog
			await CloseDialog();

			// Open new session dialog
			await OpenNewSessionDialog();

			// Stop loading spinner
			isLoginInProgress = false;

			// Get user account's available organisations
			await RefreshOrganisations();
		}

		/// <summary>
		/// Stores the ticket as encryptedToken and writes it to a cookie only for MMS version "3"
		/// or "4". Any other version leaves encryptedToken unchanged and only logs a warning.
		/// </summary>
		private async Task RememberTicket(string ticket)
		{
			if (mmsVersion == "3" || mmsVersion == "4")
			{
				encryptedToken = CredentialObfuscation.Encrypt(ticket, logger);
				// The cookie name is mms3_token or mms4_token, the same two names
				// PerformFirstRenderActions reads at startup.
				await JS.InvokeVoidAsync("AlraNex.MmsConnector.writeCookie", $"mms{mmsVersion}_token", encryptedToken, 1);
			}
			else
				logger.LogWarning("Can't remember ticket for unknown Mms version " + mmsVersion + ".");
		}

		/// <summary>
		/// Open Alranex URL with the selected versions as query parameters.
		/// Close new session dialog
		/// </summary>
		private async Task StartSession(PerspectiveEnum perspective)
		{
			// This repeats the check behind the button classes, because those buttons are never
			// truly disabled.
			if (!IsSessionStartable())
				return;

			// This session is kept in mmsSession for the merge dialogs and merge requests that
			// come later.
			mmsSession = new MmsController.MmsSessionConfiguration();

			foreach (var branch in branches)
			{
				var versionConfig = versions[branch];
				// IsSessionStartable guarantees that every branch has a project and a ref and that
				// an organisation is selected, so the Name lookups here find objects.
				mmsSession.Versions[branch] = new MmsController.Version
				{
					Alias = branchNamesModern[branch],
					Title = branchNamesModern[branch],

					Project = versionConfig.Project,
					Ref = versionConfig.Ref,
					AdditionalInfo = $"Organisation: {_selectedOrganisation.Name}\nProject: {versionConfig.Project.Name}\nBranch: {versionConfig.Ref?.Name}"
				};
			}

			// The controller turns the session into query parameters. The merge output path is
			// added to them below.
			var query = mmsController.GetAlraNexQuery(mmsSession);

			// Failure to create the directory is only logged; the Exists check below decides
			// whether the session starts.
			try { Directory.CreateDirectory(AlraNexConfiguration.Paths.MergeOutputDirectoryPathWeb); }
			catch (Exception e) { logger.LogWarning(e, e.Message); }

			if (Directory.Exists(AlraNexConfiguration.Paths.MergeOutputDirectoryPathWeb))
			{
				// The file name is the Theirs project id, the Theirs ref id and the Mine ref id
				// joined by underscores. For example, project p1, Theirs ref r1 and Mine ref r2
				// give p1_r1_r2.json in the merge output directory.
				mergeOutputFilePath = Path.Combine(AlraNexConfiguration.Paths.MergeOutputDirectoryPathWeb, mmsSession.Versions[Branch.Theirs].Project.Id + "_" + mmsSession.Versions[Branch.Theirs].Ref.Id + "_" + mmsSession.Versions[Branch.Mine].Ref.Id + ".json");
				query["merged"] = "mms+json://" + mergeOutputFilePath;
				// The patch file sits next to the output file and has the same name with a
				// .mdkpatch extension, for example p1_r1_r2.mdkpatch. WritePatchToBranchA and
				// CancelMerge use this path.
				patchFile = Path.Combine(Path.GetDirectoryName(mergeOutputFilePath), Path.GetFileNameWithoutExtension(mergeOutputFilePath) + ".mdkpatch");

				await Task.Run(async () =>
				{
					var mergeTargetHint = "Project: " + mmsSession.Versions[Branch.Theirs].Project.Name + "<br>Branch: " + mmsSession.Versions[Branch.Theirs].Ref.Name;
					// The hint, including its "<br>", and the token are URL-encoded.
					var url = $"{alraNexBaseUrl}&{query}&perspective={perspective}&mergeTargetHint={HttpUtility.UrlEncode(mergeTargetHint)}&accessToken={HttpUtility.UrlEncode(encryptedToken)}";
					// The config value is compared without regard to case, so "True" also adds
					// hideDiagrams=true to the URL.
					if (!string.IsNullOrWhiteSpace(Config["AlraNex:UIBehavior:HideDiagrams"]) && string.Equals(Config["AlraNex:UIBehavior:HideDiagrams"], "true", StringComparison.OrdinalIgnoreCase))
					{
						url += "&hideDiagrams=true";
					}
					// The URL is loaded first, then the dialog is closed, and then isAlraNexShown
					// is set so the new session dialog gets its close button from now on.
					await JS.InvokeVoidAsync("AlraNex.MmsConnector.loadAlraNexUrl", url);
					await CloseDialog();
					isAlraNexShown = true;
				});
			}
			else
				await toastService.ShowError("Could not start session since LT was unable to ensure a writable session directory.", "Session Start Error", false);
		}

		/// <summary>
		/// Called from browser script. It loads the base URL, which carries no session parameters.
		/// </summary>
		[JSInvokable]
		public async Task ResetAlraNex()
		{
			await JS.InvokeVoidAsync("AlraNex.MmsConnector.loadAlraNexUrl", alraNexBaseUrl);
			isAlraNexShown = true;
		}

		/// <summary>
		/// Called from browser script when a diff finds nothing. It reopens the new session dialog
		/// and shows a success toast.
		/// </summary>
		[JSInvokable]
		public async Task NoDifferencesFound()
		{
			// Open new session dialog
			await OpenNewSessionDialog();
			await toastService.ShowSuccess("The diff completed successfully, but we've found no differences between the models.", "No Differences Found", false);
		}

		#endregion Interactions

		#region Dialogs

		/// <summary>
		/// The setter logs to the server log and the browser console only when the value changes.
		/// It stores the value in every case.
		/// </summary>
		private bool IsDialogVisible
		{
			get => _isDialogVisible;
			set
			{
				if (value != _isDialogVisible)
				{
					try
					{
						string logMessage = value ? $"Dialog shown: {openedDialog}" : "Login Dialog closed.";
						logger.LogInformation(logMessage);
						JS.InvokeVoidAsync("AlraNex.Helper.consoleLog", logMessage);
					}
					catch (Exception e)
					{
						logger.LogWarning(e.Message);
					}
				}

				_isDialogVisible = value;
			}
		}

		/// <summary>
		/// Returns the page to its logged-out state: the login dialog opens, the lists are emptied,
		/// AlraNex fades out, both token cookies are deleted and the token is cleared.
		/// </summary>
		private async Task Logout()
		{
			// Close overlay modal
			await CloseDialog();
			await OpenLoginDialog();

			// Reset all dropdown lists
			organisations = Enumerable.Empty<MmsController.Item>();
			projects = Enumerable.Empty<MmsController.Item>();

			// Hide AlraNex
			await JS.InvokeVoidAsync("AlraNex.MmsConnector.fadeOutAlraNex");

			// Forget token cookie
			await JS.InvokeVoidAsync("AlraNex.MmsConnector.deleteCookie", "mms3_token");
			await JS.InvokeVoidAsync("AlraNex.MmsConnector.deleteCookie", "mms4_token");
			// Clearing the token lets the guard in Login pass again.
			encryptedToken = null;
			isLoggedIn = false;
			isAlraNexShown = false;
		}

		private async Task Cancel()
		{
			// Load AlraNex without any query variables (fresh session)
			await ResetAlraNex();
		}

		/// <summary>
		/// The only place where openedDialog and IsDialogVisible change. openedDialog is set first,
		/// so the setter's log message names the dialog being shown.
		/// </summary>
		private async Task ManageDialog(Dialog dialog, bool isShown)
		{
			openedDialog = isShown ? dialog : Dialog.None;
			IsDialogVisible = isShown;

			// Refreshes the component of the dialog concerned; Dialog.None matches no case.
			switch (dialog)
			{
				case Dialog.Login:
					loginDialogRef.Refresh();
					break;
				case Dialog.NewSession:
					newSessionDialogRef.Refresh();
					break;
				case Dialog.MMSMergeConfirmation:
					mmsMergeConfirmationDialogRef.Refresh();
					break;
				case Dialog.MMSMergeProgress:
					mmsMergeProgressDialogRef.Refresh();
					break;
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Errors from opening the dialog are logged and not passed on to the caller.
		/// </summary>
		private async Task OpenLoginDialog()
		{
			try { await ManageDialog(Dialog.Login, true); }
			catch (Exception e) { logger.LogWarning(e, e.Message); }
		}

		/// <summary>
		/// Called from browser script after AlraNex finishes a merge. The confirmation dialog opens
		/// only if the output file that StartSession named exists.
		/// </summary>
		[JSInvokable]
		public async Task MergeCompleted()
		{
			// Show the 'new' merge dialog, but only if ...
			if (!string.IsNullOrWhiteSpace(mergeOutputFilePath)
				&& File.Exists(mergeOutputFilePath))
			{
				// The id is the current local time as a file time, the decimal count of
				// 100-nanosecond ticks.
				newBranchId = DateTime.Now.ToFileTime().ToString();
				// The branch name is the Theirs ref id, an underscore and that id; ref id master
				// with id 1234 gives master_1234.
				newBranchName = mmsSession.Versions[Branch.Theirs].Ref.Id + "_" + newBranchId;
				await InvokeAsync(StateHasChanged);

				try { await ManageDialog(Dialog.MMSMergeConfirmation, true); }
				catch (Exception e) { logger.LogWarning(e, e.Message); }
			}
		}

		/// <summary>
		/// Closes the confirmation dialog and deletes the merge output file and the patch file,
		/// skipping any that are missing.
		/// </summary>
		private async Task CancelMerge()
		{
			await CloseDialog();

			// Cleanly remove generated patch and merge output file
			if (!string.IsNullOrWhiteSpace(mergeOutputFilePath) && File.Exists(mergeOutputFilePath)) Helper.SafeDeleteFile(logger, mergeOutputFilePath);
			if (!string.IsNullOrWhiteSpace(patchFile) && File.Exists(patchFile)) Helper.SafeDeleteFile(logger, patchFile);
		}

		/// <summary>
		/// Runs the two writes in order and moves the progress bar from 0 to 50 to 100. An error in
		/// the first write is shown as a toast and the second write still runs.
		/// </summary>
		private async Task StartMerge()
		{
			mmsMergeProgress = 0;
			isMmsMergeInProgress = true;
			mmsMergeProgressText = "Writing Patch to Branch A...";
			await InvokeAsync(StateHasChanged);

			try { await ManageDialog(Dialog.MMSMergeProgress, true); }
			catch (Exception e) { logger.LogWarning(e, e.Message); }

			// Write Patch to Branch A
			try { await WritePatchToBranchA(); }
			catch (Exception e) { await toastService.ShowError(e.Message, "Merge Error", false); }

			// The progress values are fixed steps; they do not measure how much data has been
			// sent.
			mmsMergeProgress = 50;
			mmsMergeProgressText = "Writing Merge Output to new Branch...";
			await InvokeAsync(StateHasChanged);

			// Write Model to new Branch
			try { await WriteModelToNewBranch(); }
			catch (Exception e) { await toastService.ShowError(e.Message, "Merge Error", false); }

			mmsMergeProgress = 100;
			isMmsMergeInProgress = false;
			mmsMergeProgressText = "Finished.";
			await InvokeAsync(StateHasChanged);

			// When the progress dialog is closed here, the dialog that is open at that moment is
			// closed.
			await CloseDialog();
		}

		/// <summary>
		/// Posts the patch file's JSON to the elements of the Theirs ref with overwrite=true. A
		/// missing or blank patch file means no request is made.
		/// </summary>
		private async Task WritePatchToBranchA()
		{
			if (File.Exists(patchFile))
			{
				var jsonFile = File.ReadAllText(patchFile);
				if (!string.IsNullOrWhiteSpace(jsonFile))
				{
					HttpResponseMessage? response = null;
					var branchA = mmsSession.Versions[Branch.Theirs];

					try
					{
						var projectId = branchA.Project.Id;
						var refId = branchA.Ref.Id;

						using var client = new HttpClient();
						// The bearer token is the decrypted form of encryptedToken.
						client.DefaultRequestHeaders.Add("Authorization", "Bearer " + CredentialObfuscation.Decrypt(encryptedToken, logger));
						var content = new StringContent(jsonFile, Encoding.UTF8, "application/json");
						// With project p1 and ref r1 the request goes to
						// {serviceUrl}/projects/p1/refs/r1/elements?overwrite=true.
						response = await client.PostAsync($"{serviceUrl}/projects/{projectId}/refs/{refId}/elements?overwrite=true", content);
						// A status outside the 2xx range throws here, and the catch block logs the
						// response body.
						response.EnsureSuccessStatusCode();

						await toastService.ShowSuccess($"Successfully patched branch <b>{branchA.Ref.Name}</b> of project <b>{branchA.Project.Name}</b>.", "Merge Success", false);
					}
					catch (Exception e)
					{
						logger.LogWarning(e, e.Message);
						// response is still null when the failure happened before or during the
						// request, so there is no body to log.
						if (response != null)
						{
							var responseContent = await response.Content.ReadAsStringAsync();
							logger.LogWarning(responseContent);
						}
						await toastService.ShowError($"An error occurred while patching branch <b>{branchA.Ref.Name}</b> of project <b>{branchA.Project.Name}</b>.", "Merge Error", false);
					}
				}
			}
		}

		/// <summary>
		/// Creates a branch under master named newBranchName with id newBranchId, then posts the
		/// merged model to it. If creating the branch fails, the model is not posted.
		/// </summary>
		private async Task WriteModelToNewBranch()
		{
			HttpResponseMessage? response = null;
			var branchA = mmsSession.Versions[Branch.Theirs];

			try
			{
				var projectId = branchA.Project.Id;
				// A missing output file makes ReadAllText throw; the catch below reports that as
				// an error toast.
				var jsonFile = File.ReadAllText(mergeOutputFilePath);

				if (!string.IsNullOrWhiteSpace(jsonFile))
				{
					using var client = new HttpClient();
					client.DefaultRequestHeaders.Add("Authorization", "Bearer " + CredentialObfuscation.Decrypt(encryptedToken, logger));

					// Create new branch from master
					var patchJson = @"{
						""refs"": [
							{
								""name"": """ + newBranchName + @""",
								""type"": ""Branch"",
								""description"": ""Merge from B into A"",
								""parentRefId"": ""master"",
								""id"": """ + newBranchId + @"""
							}
						]
					}";
					var createBranchPatch = new StringContent(patchJson, Encoding.UTF8, "application/json");
					// The ref creation goes to {serviceUrl}/projects/{projectId}/refs, and the
					// body names master as the parent.
					response = await client.PostAsync(serviceUrl + "/projects/" + projectId + "/refs", createBranchPatch);
					response.EnsureSuccessStatusCode();

					// Write full model to newly created branch
					var newModel = new StringContent(jsonFile, Encoding.UTF8, "application/json");
					// The model is written to the new ref by its id, which is the newBranchId
					// value just used in the creation request.
					response = await client.PostAsync($"{serviceUrl}/projects/{projectId}/refs/{newBranchId}/elements?overwrite=true", newModel);
					response.EnsureSuccessStatusCode();

					await toastService.ShowSuccess($"Successfully written merged output to new branch <b>{newBranchName}</b> in project <b>{branchA.Project.Name}</b>.", "Merge Success", false);
				}
			}
			catch (Exception e)
			{
				logger.LogWarning(e, e.Message);
				if (response != null)
				{
					var responseContent = await response.Content.ReadAsStringAsync();
					logger.LogWarning(responseContent);
				}
				await toastService.ShowError($"An error occurred while writing the merged output to new branch <b>{newBranchName}</b> in project <b>{branchA.Project.Name}</b>.", "Merge Error", false);
			}
		}

		/// <summary>
		/// Also callable from browser script; errors are logged and not thrown.
		/// </summary>
		[JSInvokable]
		public async Task OpenNewSessionDialog()
		{
			try { await ManageDialog(Dialog.NewSession, true); }
			catch (Exception e) { logger.LogWarning(e, e.Message); }
		}

		/// <summary>
		/// Hides whichever dialog is open by passing openedDialog back with false.
		/// </summary>
		private async Task CloseDialog()
		{
			try { await ManageDialog(openedDialog, false); }
			catch (Exception e) { logger.LogWarning(e, e.Message); }
		}

		#endregion Dialogs

		#region Validation

		/// <summary>
		/// Validate user inputs.
		/// Should have user name and password
		/// </summary>
		private bool AreCredentialsValid()
		{
			// Both fields must contain something other than whitespace; for example, a name of "
			// " fails.
			return !string.IsNullOrWhiteSpace(credentials.Name)
			    && !string.IsNullOrWhiteSpace(credentials.Password);
		}

		/// <summary>
		/// True only when no fetch is running, the user is logged in, an organisation is selected,
		/// and every branch has a project id, a ref id and an alias.
		/// </summary>
		private bool IsSessionStartable()
		{
			// Don't allow start of session when there's still data fetch in progress.
			foreach (var branch in branches)
			{
				if (isDataFetchInProgress[branch])
					return false;
			}

			// Start session when user is logged in,
			// Login, Organisation and Project fetch attempt is started (but not busy).
			// Organisation is selected and,
			// Project is selected and,
			// Refs are available for the selected project
			return isLoggedIn
				&& !isLoginInProgress && !isProjectFetchInProgress && !isOrganisationFetchInProgress
				&& (SelectedOrganisationId != null && !string.IsNullOrWhiteSpace(SelectedOrganisationId))
				&& (branches.All(branch => !string.IsNullOrWhiteSpace(versions[branch].Project?.Id)))
				&& (branches.All(branch => !string.IsNullOrWhiteSpace(versions[branch].Ref?.Id)))
				&& (branches.All(branch => !string.IsNullOrWhiteSpace(versions[branch].Alias)));
		}

		/// <summary>
		/// Only Mine and Theirs are compared; Base is ignored.
		/// </summary>
		private bool IsComparingSameVersion()
		{
			return IsComparingSameProject() && IsComparingSameRef();
		}

		private bool IsComparingSameProject()
		{
			// Both projects must exist and have non-blank ids; the result is true only if those
			// ids are equal.
			return (versions[Branch.Mine].Project != null
				   && versions[Branch.Theirs].Project != null)
				   && (!String.IsNullOrWhiteSpace(versions[Branch.Mine].Project?.Id)
				   && !String.IsNullOrWhiteSpace(versions[Branch.Theirs].Project?.Id))
				   && versions[Branch.Mine].Project.Id == versions[Branch.Theirs].Project.Id;
		}

		private bool IsComparingSameRef()
		{
			return (versions[Branch.Mine].Ref != null
				   && versions[Branch.Theirs].Ref != null)
				   && (!string.IsNullOrWhiteSpace(versions[Branch.Mine].Ref?.Id)
				   && !string.IsNullOrWhiteSpace(versions[Branch.Theirs].Ref?.Id))
				   && versions[Branch.Mine].Ref.Id == versions[Branch.Theirs].Ref.Id;
		}

		/// <summary>
		/// The button stays disabled while a login runs, while a credential is blank, or while the
		/// service URL or MMS version from configuration is blank.
		/// </summary>
		private bool IsLoginButtonDisabled()
		{
			return
				isLoginInProgress
				|| !AreCredentialsValid()
				|| string.IsNullOrWhiteSpace(serviceUrl)
				|| string.IsNullOrWhiteSpace(mmsVersion);
		}

		#endregion Validation

		#region Getters

		/// <summary>
		/// Reads the id of the selected organisation. The setter does not store the value; it calls
		/// OnOrganisationChanged, which looks up the organisation and sets _selectedOrganisation.
		/// </summary>
		private string SelectedOrganisationId
		{
			get => _selectedOrganisation?.Id;
			set { if (value != null) OnOrganisationChanged(value); }
		}

		/// <summary>
		/// Works the same way for projects: the setter calls OnProjectChanged, which sets
		/// _selectedProject.
		/// </summary>
		private string SelectedProjectId
		{
			get => _selectedProject?.Id;
			set { if (value != null) OnProjectChanged(value); }
		}

		#endregion Getters

		#region Fields

		/// <summary>
		/// Re-renders on every key and runs Login on Enter, but only while the login button would
		/// be enabled.
		/// </summary>
		private async Task OnKeyDown(KeyboardEventArgs e)
		{
			await Task.Run(async () =>
			{
				await InvokeAsync(StateHasChanged);
				if (e.Key == "Enter" && !IsLoginButtonDisabled())
				{
					await Login();
				}
			});
		}

		/// <summary>
		/// The last organisation and project picked, or null after a lookup by an id that is not in
		/// the list.
		/// </summary>
		private MmsController.Item _selectedOrganisation;
		private MmsController.Item _selectedProject;

		/// <summary>
		/// Null until the first StartSession. The merge dialog and both write methods read the
		/// Theirs version from it.
		/// </summary>
		private MmsController.MmsSessionConfiguration mmsSession;

		/// <summary>
		/// Progress 0 to 100, the busy flag and the status text, all set only by StartMerge and
		/// shown by the progress dialog.
		/// </summary>
		private int mmsMergeProgress = 0;
		private bool isMmsMergeInProgress = false;
		private string mmsMergeProgressText = "";

		private bool _isDialogVisible = false;
		/// <summary>
		/// Set in StartSession; MergeCompleted, CancelMerge and the write methods use these two
		/// paths.
		/// </summary>
		private string mergeOutputFilePath;
		private string patchFile;
		/// <summary>
		/// Set in MergeCompleted and used by WriteModelToNewBranch and the confirmation dialog.
		/// </summary>
		private string newBranchId;
		private string newBranchName;

		/// <summary>
		/// Capture username input (no extra validations against backend)
		/// </summary>
		/// <param name="e"></param>
		private void OnUsernameChanged(ChangeEventArgs e)
		{
			// Only string values are taken. The re-render lets the Login button follow each
			// keystroke.
			if (e.Value is string)
			{
				credentials.Name = (string)e.Value;
				StateHasChanged();
			}
		}

		/// <summary>
		/// Capture password input (no extra validations against backend)
		/// </summary>
		/// <param name="e"></param>
		private void OnPasswordChanged(ChangeEventArgs e)
		{
			// Works like OnUsernameChanged, but for the password field.
			if (e.Value is string)
			{
				credentials.Password = (string)e.Value;
				StateHasChanged();
			}
		}

		#endregion Fields
	}
}
