/*
 * Shows the repository locations and aliases configured for the model file named by the startup
 * connection string in a paged Telerik grid. It lets the user add, edit and delete them through
 * one dialog, with checkbox selection in the grid. The render tree is built by hand, and the
 * numbered sequence values group each fragment's nodes into their own ranges. Loading, saving and
 * deleting run on thread-pool threads via Task.Run, so every change to rendered state from there
 * is wrapped in InvokeAsync to reach the renderer's dispatcher. OriginalRepository and
 * ModifiedRepository hold the dialog's before-and-after values, and Operation chooses between the
 * add and edit flows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.EAAddin.Backend.Controllers;
using AlraNex.EAAddin.Backend.DataContracts.Commands;
using AlraNex.EAAddin.Backend.DataContracts.Responses;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.EAAddin.Frontend.Pages.Components;
using AlraNex.EAAddin.Frontend.Pages.Models;
using AlraNex.EAAddin.Frontend.Services;
using AlraNex.EAAddin.Frontend.Shared;
using AlraNex.Packager.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Path = System.IO.Path;

namespace AlraNex.EAAddin.Frontend.Pages.Views
{
	[Route("/configuration")]
	public partial class Configurations : ComponentBase
	{
		/// <summary>
		/// Uses <see cref="Services.Util.PageSizes"/>
		/// </summary>
		private readonly List<int?> _pageSizesList = AlraNex.EAAddin.Frontend.Services.Util.PageSizes;

		/// <summary>
		/// Decides which dialog buttons render and whether SaveRepository calls Create or Update;
		/// Operation stays null until the first dialog is prepared.
		/// </summary>
		private enum FormMode
		{
			Add,
			None,
			Edit
		}


		private string PageTitle
		{
			get => _pageTitle;
			set => _pageTitle = value;
		}

		private string PageSubTitle
		{
			get => _pageSubTitle;
			set => _pageSubTitle = value;
		}

		private bool DragOver
		{
			get => _dragOver;
			set => _dragOver = value;
		}

		private bool DashDragOver
		{
			get => _dashDragOver;
			set => _dashDragOver = value;
		}

		private List<Repository> RepositoryData
		{
			get => _repositoryData;
			set => _repositoryData = value;
		}

		private RepositoriesController RepositoriesController
		{
			get => _repositoriesController;
			set => _repositoriesController = value;
		}

		private TelerikCheckBox<bool> FilterCheckBox
		{
			get => _filterCheckBox;
			set => _filterCheckBox = value;
		}


		private int Page
		{
			get => _page;
			set => _page = value;
		}

		private int PageSize
		{
			get => _pageSize;
			set => _pageSize = value;
		}


		private List<int?> PageSizesList => _pageSizesList;

		private bool SelectAllState
		{
			get => _selectAllState;
			set => _selectAllState = value;
		}

		private Dictionary<Repository, bool> SelectedRepositories
		{
			get => _selectedRepositories;
			set => _selectedRepositories = value;
		}

		private bool PageLoading
		{
			get => _pageLoading;
			set => _pageLoading = value;
		}

		private TelerikDialog ActiveDialog
		{
			get => _activeDialog;
			set => _activeDialog = value;
		}

		private bool DialogVisible
		{
			get => _dialogVisible;
			set => _dialogVisible = value;
		}

		private FormMode? Operation
		{
			get => _operation;
			set => _operation = value;
		}

		private string[] aliasesToDelete
		{
			get => _aliasesToDelete;
			set => _aliasesToDelete = value;
		}

		private string ModalText
		{
			get => _modalText;
			set => _modalText = value;
		}

		private string InputFolderPath
		{
			get => _inputFolderPath;
			set => _inputFolderPath = value;
		}

		private Repository OriginalRepository
		{
			get => _originalRepository;
			set => _originalRepository = value;
		}

		private Repository ModifiedRepository
		{
			get => _modifiedRepository;
			set => _modifiedRepository = value;
		}

		private TelerikNotification NotificationRef
		{
			get => _notificationRef;
			set => _notificationRef = value;
		}

		private ModalComponent ModalRef
		{
			get => _modalRef;
			set => _modalRef = value;
		}

		private ModalOptions ModalOptions
		{
			get => _modalOptions;
			set => _modalOptions = value;
		}

		private Boolean ModalVisible
		{
			get => _modalVisible;
			set => _modalVisible = value;
		}


		[CascadingParameter] private MainLayout MainLayoutRef
		{
			get => _mainLayoutRef;
			set => _mainLayoutRef = value;
		}

		/// <summary>
		/// Pairs shown as notifications once the first load ends; Item1 and Item2 are passed in
		/// that order to Notification.Notify.
		/// </summary>
		[Parameter] public List<System.Tuple<string, string>> Notifications { get; set; } = new List<System.Tuple<string, string>>();
		/// <summary>
		/// Passed on the first load as the silent-mode flag of ConfigureRepository and from there
		/// to RepositoriesController.Get.
		/// </summary>
		[Parameter] public bool InvalidateOnInit { get; set; } = true;
		/// <summary>
		/// When true, a successful add or edit also logs to the browser console and raises
		/// OnAfterSaved.
		/// </summary>
		[Parameter] public bool FromPackages { get; set; } = false;
		[Parameter] public EventCallback OnAfterSaved { get; set; }


		/// <summary>
		/// Blazor diffs render trees by these sequence numbers, so they must stay fixed for each
		/// source position; helper fragments take numbers from the gaps left here (23-26, 28-55,
		/// 57-121, 138-161, 170-175, 177-203, 233-265).
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<TelerikLoaderContainer>(0);
			builder.AddComponentParameter(1, "Visible", PageLoading);
			builder.AddComponentParameter(2, "Text", "Loading");
			builder.AddComponentParameter(3, "Class", "k-loading-mask");
			builder.AddAttribute(4, "Template", (RenderFragment)(loader => loader.AddMarkupContent(5, "<span class=\"k-loading-image\"></span>")));
			builder.CloseComponent();
			builder.AddMarkupContent(6, "\n\n\n");

			// The grid helper takes sequence/value pairs; page and page size are two-way bound
			// through the two int callbacks, and a row click only re-renders so the selection
			// marker is refreshed.
			GridSwitchBuilder.RenderGridWithToolbar<Repository>(builder, 7, 8, RepositoryData,
				9, "configurations_table",
				10, "kendo-table",
				11, true,
				12, true,
				13, true,
				14, "100vh",
				15, GridFilterMode.FilterMenu,
				16, EventCallback.Factory.Create<GridRowClickEventArgs>(this, StateHasChanged),
				17, RenderRowWithSelectionMarker,
				18, PageSize,
				19, EventCallback.Factory.Create<int>(this, value => PageSize = value),
				20, Page,
				21, EventCallback.Factory.Create<int>(this, value => Page = value),
				22, RenderPagerSettings,
				27, RenderToolbar,
				56, RenderColumns);

			// This standalone Add button appears only when loading has finished and the loaded
			// list is empty.
			if (CanAddAnyRepository())
			{
				builder.OpenComponent<TelerikButton>(122);
				builder.AddComponentParameter(123, "Class", "btn btn-default center");
				builder.AddComponentParameter(124, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AddRepository));
				builder.AddComponentParameter(125, "Title", "Add a repository");
				builder.AddComponentParameter(126, "Id", "add_new_repository");
				builder.AddComponentParameter(127, "Enabled", !PageLoading);
				builder.AddAttribute(128, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(129, "<i class=\"bi bi-plus me-1\"></i>Add")));
				builder.CloseComponent();
			}

			builder.OpenElement(130, "div");
			builder.AddAttribute(131, "class", "table-buttons");
			builder.OpenComponent<ClearSelectionButton>(132);
			// The clear button deselects every row through ToggleSelectAll(false).
			builder.AddComponentParameter(133, "EnableButton", IsAnyRepositorySelected());
			builder.AddComponentParameter(134, "OnClearing", EventCallback.Factory.Create(this, () => ToggleSelectAll(false)));
			builder.CloseComponent();
			builder.AddMarkupContent(135, "\n\n\t\n\t");
			builder.OpenComponent<TelerikButtonGroup>(136);
			builder.AddAttribute(137, "ChildContent", (RenderFragment)RenderTableButtons);
			builder.CloseComponent();
			builder.CloseElement();
			builder.AddMarkupContent(162, "\n\n\n");

			// The dialog's title, content and buttons are separate fragments; because they depend
			// on fields changed outside normal events, handlers call ActiveDialog.Refresh after
			// changing them.
			builder.OpenComponent<TelerikDialog>(163);
			builder.AddComponentParameter(164, "Class", "modal_configuration modal fade modal-modifying modal-dialog modal-dialog-centered modal-content " + (DialogVisible ? "show" : ""));
			builder.AddComponentParameter(165, "CloseOnOverlayClick", false);
			builder.AddComponentParameter(166, "ShowCloseButton", false);
			builder.AddComponentParameter(167, "Visible", DialogVisible);
			builder.AddComponentParameter(168, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => DialogVisible = value));
			builder.AddAttribute(169, "DialogTitle", (RenderFragment)RenderDialogTitle);
			builder.AddAttribute(176, "DialogContent", (RenderFragment)RenderDialogContent);
			builder.AddAttribute(232, "DialogButtons", (RenderFragment)RenderDialogButtons);
			// The captured reference is used by Refresh calls in the dialog flows and is set only
			// after the first render.
			builder.AddComponentReferenceCapture(266, reference => ActiveDialog = (TelerikDialog)reference);
			builder.CloseComponent();
			builder.AddMarkupContent(267, "\n\n\n");

			builder.OpenComponent<TelerikNotification>(268);
			builder.AddAttribute(269, "Template", (RenderFragment<NotificationModel>)(notification => text =>
			{
				text.OpenElement(270, "span");
				text.AddContent(271, notification.Text);
				text.CloseElement();
			}));
			builder.AddComponentReferenceCapture(272, reference => NotificationRef = (TelerikNotification)reference);
			builder.CloseComponent();
			builder.AddMarkupContent(273, "\n\n");

			// The modal's options and visibility are replaced by the error, loader and
			// confirmation paths before they set ModalVisible.
			builder.OpenComponent<ModalComponent>(274);
			builder.AddComponentParameter(275, "ModalComponentOptions", ModalOptions);
			builder.AddComponentParameter(276, "Visible", ModalVisible);
			builder.AddComponentReferenceCapture(277, reference => ModalRef = (ModalComponent)reference);
			builder.CloseComponent();
		}

		private void RenderPagerSettings(RenderTreeBuilder builder)
		{
			builder.OpenComponent<GridPagerSettings>(23);
			builder.AddComponentParameter(24, "InputType", PagerInputType.Input);
			builder.AddComponentParameter(25, "PageSizes", PageSizesList);
			builder.AddComponentParameter(26, "ButtonCount", 5);
			builder.CloseComponent();
		}

		private void RenderToolbar(RenderTreeBuilder builder)
		{
			builder.OpenElement(28, "div");
			builder.OpenElement(29, "nav");
			builder.AddAttribute(30, "id", "menu_bar");
			builder.AddAttribute(31, "class", "navbar navbar-expand navbar-light bg-light");

			builder.OpenElement(32, "a");
			builder.AddAttribute(33, "class", "navbar-brand ms-2 me-0");
			// The tooltip joins the title and the model file name set in OnInitialized.
			builder.AddAttribute(34, "title", PageTitle + " " + PageSubTitle);
			builder.AddContent(35, PageTitle);
			builder.CloseElement();
			builder.AddMarkupContent(36, "\n\n\t\t\t\t");

			builder.OpenElement(37, "ul");
			builder.AddAttribute(38, "class", "navbar-nav");
			builder.OpenElement(39, "li");
			builder.AddAttribute(40, "class", "nav-item mx-2");
			builder.OpenComponent<ReloadButton>(41);
			// Reload re-reads the data in silent mode on a background thread; the button is
			// disabled while loading.
			builder.AddComponentParameter(42, "OnReload", EventCallback.Factory.Create(this, RequestReload));
			builder.AddComponentParameter(43, "Enabled", !PageLoading);
			builder.CloseComponent();
			builder.CloseElement();
			builder.AddMarkupContent(44, "\n\n\t\t\t\t\t\n\t\t\t\t\t");
			builder.OpenComponent<InfoBox>(45);
			builder.AddComponentParameter(46, "ConnectionString", ConnectionString);
			builder.CloseComponent();
			builder.CloseElement();
			builder.AddMarkupContent(47, "\n\n\t\t\t\t");

			builder.OpenElement(48, "ul");
			builder.AddAttribute(49, "class", "navbar-nav help-button");
			builder.OpenElement(50, "li");
			builder.AddAttribute(51, "class", "nav-item mx-2");
			builder.OpenElement(52, "div");
			builder.AddAttribute(53, "class", "btn-group");
			builder.AddAttribute(54, "role", "group");
			builder.OpenComponent<HelpButton>(55);
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}

		private void RenderColumns(RenderTreeBuilder builder)
		{
			builder.OpenComponent<GridColumn>(57);
			builder.AddComponentParameter(58, "HeaderClass", "headerCheckbox");
			builder.AddComponentParameter(59, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
			builder.AddComponentParameter(60, "Editable", false);
			builder.AddComponentParameter(61, "Resizable", false);
			builder.AddComponentParameter(62, "Locked", true);
			builder.AddComponentParameter(63, "Width", "50px");
			builder.AddAttribute(64, "HeaderTemplate", (RenderFragment)RenderSelectAllCheckBox);
			// The row checkbox reads its state via IsSelected, which matches by Location, while
			// the change handler writes the dictionary entry for the row object itself.
			builder.AddAttribute(71, "Template", (RenderFragment<object>)(row => checkBox =>
			{
				GridSwitchBuilder.RenderCheckBoxPlain<bool>(checkBox, 72, 73, IsSelected(row as Repository),
					74, EventCallback.Factory.Create<bool>(this, value => SelectRepository(value, row as Repository)));
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(75, "\n\n\t\t\n\t\t");

			builder.OpenComponent<GridColumn>(76);
			builder.AddComponentParameter(77, "Field", "Location");
			builder.AddComponentParameter(78, "Editable", false);
			builder.AddComponentParameter(79, "Resizable", true);
			builder.AddComponentParameter(80, "Title", "Repository");
			builder.AddComponentParameter(81, "Width", "50%");
			builder.AddAttribute(82, "HeaderTemplate", (RenderFragment)(header => header.AddMarkupContent(83, "<span title=\"The repository's location on disk\">Repository</span>")));
			builder.AddAttribute(84, "Template", (RenderFragment<object>)(item => cell =>
			{
				string location = (item as Repository).Location;
				cell.OpenElement(85, "span");
				// A blank location renders as "-" with an empty tooltip; the Alias column below
				// does the same.
				cell.AddAttribute(86, "title", !string.IsNullOrWhiteSpace(location) ? location : "");
				cell.AddAttribute(87, "style", "white-space: nowrap");
				cell.AddMarkupContent(88, "<i class=\"bi bi-database-fill\"></i>\n\t\t\t\t\t");
				cell.OpenElement(89, "span");
				cell.AddAttribute(90, "class", "repository_path");
				cell.AddContent(91, string.IsNullOrWhiteSpace(location) ? "-" : location);
				cell.CloseElement();
				cell.CloseElement();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(92, "\n\n\t\t\n\t\t");

			builder.OpenComponent<GridColumn>(93);
			builder.AddComponentParameter(94, "Field", "Alias");
			builder.AddComponentParameter(95, "Editable", false);
			builder.AddComponentParameter(96, "Resizable", true);
			builder.AddComponentParameter(97, "Title", "Alias");
			builder.AddAttribute(98, "HeaderTemplate", (RenderFragment)(header => header.AddMarkupContent(99, "<span title=\"A descriptive name for the repository (optional)\">Alias</span>")));
			builder.AddAttribute(100, "Template", (RenderFragment<object>)(item => cell =>
			{
				string alias = (item as Repository).Alias;
				cell.OpenElement(101, "span");
				cell.AddAttribute(102, "title", !string.IsNullOrWhiteSpace(alias) ? alias : "");
				cell.AddContent(103, string.IsNullOrWhiteSpace(alias) ? "-" : alias);
				cell.CloseElement();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(104, "\n\n\t\t\n\t\t");

			builder.OpenComponent<GridCommandColumn>(105);
			builder.AddComponentParameter(106, "Resizable", false);
			builder.AddComponentParameter(107, "Width", "140px");
			builder.AddAttribute(108, "ChildContent", (RenderFragment<object>)(item => commands =>
			{
				commands.OpenElement(109, "div");
				commands.AddAttribute(110, "class", "k-button-group");
				commands.OpenComponent<TelerikButton>(111);
				commands.AddComponentParameter(112, "Class", "btn btn-default");
				// Row-level Edit and Delete pass their own row, so they ignore the checkbox
				// selection.
				commands.AddComponentParameter(113, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditRepository(item as Repository)));
				commands.AddAttribute(114, "ChildContent", (RenderFragment)(content => content.AddContent(115, "Edit")));
				commands.CloseComponent();
				commands.AddMarkupContent(116, "\n\t\t\t\t");
				commands.OpenComponent<TelerikButton>(117);
				commands.AddComponentParameter(118, "Class", "btn btn-default");
				commands.AddComponentParameter(119, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteRepository(item as Repository)));
				commands.AddAttribute(120, "ChildContent", (RenderFragment)(content => content.AddContent(121, "Delete")));
				commands.CloseComponent();
				commands.CloseElement();
			}));
			builder.CloseComponent();
		}

		private void RenderSelectAllCheckBox(RenderTreeBuilder builder)
		{
			// The captured checkbox is later set to checked or indeterminate by
			// RenderRowWithSelectionMarker.
			GridSwitchBuilder.RenderCheckBoxWithReference<bool>(builder, 65, 66, "k-checkbox k-checkbox-md k-rounded-md",
				67, "headerCheckbox",
				68, SelectAllState,
				69, EventCallback.Factory.Create<bool>(this, ToggleSelectAll),
				70, checkBox => FilterCheckBox = checkBox);
		}

		private void RenderTableButtons(RenderTreeBuilder builder)
		{
			builder.OpenComponent<ButtonGroupButton>(138);
			builder.AddComponentParameter(139, "Class", "btn btn-default");
			builder.AddComponentParameter(140, "Enabled", !PageLoading);
			builder.AddComponentParameter(141, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AddRepository));
			builder.AddComponentParameter(142, "Title", "Add a repository");
			builder.AddComponentParameter(143, "Id", "add_new_repository");
			builder.AddAttribute(144, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(145, "<i class=\"bi bi-plus me-1\"></i>Add")));
			builder.CloseComponent();
			builder.AddMarkupContent(146, "\n\t\t");

			builder.OpenComponent<ButtonGroupButton>(147);
			builder.AddComponentParameter(148, "Class", "btn btn-default");
			// Edit from the toolbar needs exactly one selected row, matching the check in
			// EditRepository; Delete accepts one or more.
			builder.AddComponentParameter(149, "Enabled", CountSelected() == 1 && !PageLoading);
			builder.AddComponentParameter(150, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditRepository()));
			builder.AddComponentParameter(151, "Title", "Edit the selected repository");
			builder.AddAttribute(152, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(153, "<i class=\"bi bi-gear-fill me-1\"></i>Edit")));
			builder.CloseComponent();
			builder.AddMarkupContent(154, "\n\t\t");

			builder.OpenComponent<ButtonGroupButton>(155);
			builder.AddComponentParameter(156, "Class", "btn btn-default");
			builder.AddComponentParameter(157, "Enabled", IsAnyRepositorySelected() && !PageLoading);
			builder.AddComponentParameter(158, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteRepository()));
			builder.AddComponentParameter(159, "Title", "Delete the selected repositories");
			builder.AddAttribute(160, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(161, "<i class=\"bi bi-trash3 me-1\"></i>Delete")));
			builder.CloseComponent();
		}

		private void RenderDialogTitle(RenderTreeBuilder builder)
		{
			builder.OpenElement(170, "span");
			builder.AddAttribute(171, "class", "modal-header");
			builder.OpenElement(172, "h5");
			builder.AddAttribute(173, "class", "modal-title");
			builder.AddContent(174, ModalText);
			// DashDragOver is true only after PrepareEditDialog, so the asterisk marks unsaved
			// edits and never appears in the add dialog.
			if (DashDragOver && IsRepositoryModified())
			{
				builder.AddMarkupContent(175, "<span>*</span>");
			}
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The form edits ModifiedRepository: location (typed or browsed) and optional alias.
		/// </summary>
		private void RenderDialogContent(RenderTreeBuilder builder)
		{
			// Inputs and buttons are disabled while DragOver is true, which
			// InitConfigureRepository sets for the length of a save.
			builder.OpenElement(177, "div");
			builder.AddAttribute(178, "class", "form-group");
			builder.AddMarkupContent(179, "<label class=\"control-label\" for=\"repository_location\">Location</label>");
			builder.OpenElement(180, "div");
			builder.AddAttribute(181, "class", "input-group");
			builder.OpenComponent<TelerikTextBox>(182);
			builder.AddComponentParameter(183, "Id", "repository_location");
			builder.AddComponentParameter(184, "Class", "form-control");
			builder.AddComponentParameter(185, "Value", ModifiedRepository.Location);
			// Named arguments let OnReload change only the field that was typed into and leave the
			// other one as it is.
			builder.AddComponentParameter(186, "ValueChanged", EventCallback.Factory.Create<string>(this, value => OnReload(location: value)));
			builder.AddComponentParameter(187, "Enabled", !DragOver);
			builder.CloseComponent();
			builder.OpenComponent<TelerikButton>(188);
			builder.AddComponentParameter(189, "Class", "btn btn-default");
			builder.AddComponentParameter(190, "Title", "Browse for the repository folder");
			builder.AddComponentParameter(191, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenFileSystemDialog));
			// Browsing is offered only when the host provides App.FileDialogs.
			builder.AddComponentParameter(192, "Enabled", App.FileDialogs != null && !DragOver);
			builder.AddAttribute(193, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(194, "<i class=\"bi bi-folder2-open\"></i>")));
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(195, "div");
			builder.AddAttribute(196, "class", "form-group");
			builder.AddMarkupContent(197, "<label class=\"control-label\" for=\"repository_alias\">Alias (optional)</label>");
			builder.OpenComponent<TelerikTextBox>(198);
			builder.AddComponentParameter(199, "Id", "repository_alias");
			builder.AddComponentParameter(200, "Class", "form-control");
			builder.AddComponentParameter(201, "Value", ModifiedRepository.Alias);
			builder.AddComponentParameter(202, "ValueChanged", EventCallback.Factory.Create<string>(this, value => OnReload(alias: value)));
			builder.AddComponentParameter(203, "Enabled", !DragOver);
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void RenderDialogButtons(RenderTreeBuilder builder)
		{
			builder.OpenElement(233, "span");
			builder.AddAttribute(234, "class", "modal-footer");

			builder.OpenComponent<TelerikButton>(235);
			builder.AddComponentParameter(236, "Class", "btn btn-default me-2");
			// Cancel only hides the dialog; the next Add or Edit overwrites ModifiedRepository, so
			// no reset is needed here.
			builder.AddComponentParameter(237, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DialogVisible = false));
			builder.AddComponentParameter(238, "Title", "Discard and close dialog");
			builder.AddComponentParameter(239, "Enabled", !DragOver);
			builder.AddAttribute(240, "ChildContent", (RenderFragment)(content => content.AddContent(241, "Cancel")));
			builder.CloseComponent();

			if (Operation == FormMode.Add)
			{
				builder.OpenComponent<TelerikButton>(242);
				builder.AddComponentParameter(243, "Class", "btn btn-primary");
				builder.AddComponentParameter(244, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, InitConfigureRepository));
				builder.AddComponentParameter(245, "Title", "Add a new repository");
				builder.AddComponentParameter(246, "Id", "add_repository_button");
				// Add is enabled once the location has any text, even when the alias is empty.
				builder.AddComponentParameter(247, "Enabled", !CannotAddRepository() && !DragOver);
				builder.AddAttribute(248, "ChildContent", (RenderFragment)(content =>
				{
					if (DragOver)
					{
						content.AddMarkupContent(249, "<span class=\"me-2 k-i-loading k-icon\"></span>");
					}
					content.AddMarkupContent(250, "\t\t\t\t\t\tAdd\n\t\t\t\t\t");
				}));
				builder.CloseComponent();
			}
			else if (Operation == FormMode.Edit)
			{
				builder.OpenComponent<TelerikButton>(251);
				builder.AddComponentParameter(252, "Class", "btn btn-default me-2");
				builder.AddComponentParameter(253, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DiscardChanges));
				builder.AddComponentParameter(254, "Title", "Reset all changes");
				// Reset and Save are enabled only while the location or alias differs from
				// OriginalRepository.
				builder.AddComponentParameter(255, "Enabled", IsRepositoryModified() && !DragOver);
				builder.AddAttribute(256, "ChildContent", (RenderFragment)(content => content.AddContent(257, "Reset")));
				builder.CloseComponent();

				builder.OpenComponent<TelerikButton>(258);
				builder.AddComponentParameter(259, "Class", "btn btn-primary");
				builder.AddComponentParameter(260, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, InitConfigureRepository));
				builder.AddComponentParameter(261, "Title", "Save all changes");
				builder.AddComponentParameter(262, "Enabled", IsRepositoryModified() && !DragOver);
				builder.AddAttribute(263, "ChildContent", (RenderFragment)(content =>
				{
					if (DragOver)
					{
						content.AddMarkupContent(264, "<span class=\"me-2 k-i-loading k-icon\"></span>");
					}
					content.AddMarkupContent(265, "\t\t\t\t\t\tSave\n\t\t\t\t\t");
				}));
				builder.CloseComponent();
			}

			builder.CloseElement();
		}


		private void OpenFileSystemDialog()
		{
			if (App.FileDialogs != null)
			{
				// Browsing starts at the current location, or at the connection string when the
				// location is empty.
				var folder = App.FileDialogs.BrowseForFolder(!String.IsNullOrEmpty(ModifiedRepository.Location) ? ModifiedRepository.Location : ConnectionString);
				// A blank result, as returned when the dialog is cancelled, leaves the location
				// unchanged.
				if (!string.IsNullOrWhiteSpace(folder))
					ModifiedRepository.Location = folder;
				ActiveDialog.Refresh();
			}
		}

		/// <summary>
		/// Only Location and Alias are compared; a null OriginalRepository counts as unmodified.
		/// </summary>
		private bool IsRepositoryModified()
		{
			return OriginalRepository is not null && (OriginalRepository.Location != ModifiedRepository.Location || OriginalRepository.Alias != ModifiedRepository.Alias);
		}

		/// <summary>
		/// Resetting before opening means a new Add never shows values from an earlier dialog.
		/// </summary>
		private void AddRepository()
		{
			ResetAddDialog();

			OpenDialog("Add Repository", true);
		}

		private void EditRepository(Repository repository = null)
		{
			if (repository is null)
			{
				// With no row given, the single selected entry is used; zero or several selected
				// entries show an error modal instead of the dialog.
				if (CountSelected() == 1)
				{
					repository = SelectedRepositories.First(entry => entry.Value).Key;
				}
				else
				{
					ModalOptions = ModalRef.ShowError("Edit Error", "Exactly one repository must be given to edit.", $"Close");

					// Each modal button closes the modal and re-renders; the same handler is wired
					// in every error path of this component.
					foreach (Button button in ModalOptions.Buttons)
						button.OnClick = btn =>
						{
							ModalVisible = false;
							StateHasChanged();
						};

					ModalVisible = true;
					return;
				}
			}

			PrepareEditDialog(repository);

			OpenDialog("Edit Repository", true);
		}

		/// <summary>
		/// The loader modal is shown first and the delete then runs on a background thread, leaving
		/// the UI responsive.
		/// </summary>
		private void DeleteSelectedRepositories()
		{
			ModalOptions = ModalRef.ShowLoader("Delete Selected", "Deleting...", 0);
			ModalVisible = true;
			Task.Run(() => DeleteRepositories());
		}

		private bool IsAnyRepositorySelected()
		{
			return SelectedRepositories.Any(entry => entry.Value);
		}

		private int CountSelected()
		{
			return SelectedRepositories.Where(entry => entry.Value).Count();
		}

		/// <summary>
		/// Matches by Location rather than by object, taking the first entry with that location;
		/// with no match the default pair gives false.
		/// </summary>
		private bool IsSelected(Repository repository)
		{
			return SelectedRepositories.Where(entry => entry.Key.Location == repository.Location).FirstOrDefault().Value;
		}

		/// <summary>
		/// Copies the stored original back into ModifiedRepository and refreshes the dialog.
		/// </summary>
		private void DiscardChanges()
		{
			PrepareEditDialog(OriginalRepository);
			OnReload();
		}

		private bool CannotAddRepository()
		{
			return ModifiedRepository is null || String.IsNullOrEmpty(ModifiedRepository.Location);
		}

		/// <summary>
		/// True only once data has loaded and the list has zero entries.
		/// </summary>
		private bool CanAddAnyRepository()
		{
			return !PageLoading && RepositoryData is not null && !RepositoryData.Any();
		}

		/// <summary>
		/// Called with no arguments it clears the title and hides the dialog, which SaveRepository
		/// does after a save.
		/// </summary>
		private void OpenDialog(string title = null, bool visible = false)
		{
			ModalText = title;
			DialogVisible = visible;
			OnReload();
		}

		/// <summary>
		/// Trimming first means the saved location has no surrounding spaces; DragOver plus Refresh
		/// show the spinner and lock the form before the blocking save starts on a background
		/// thread.
		/// </summary>
		private async Task InitConfigureRepository()
		{
			ModifiedRepository.Location = ModifiedRepository.Location.Trim();
			DragOver = true;

			ActiveDialog.Refresh();

			await Task.Run(()
				=> SaveRepository());
		}

		/// <summary>
		/// Runs on a thread-pool thread, so state that must render is set inside InvokeAsync, and
		/// the dialog is refreshed in finally whatever the outcome.
		/// </summary>
		private void SaveRepository()
		{
			try
			{
				MessageResponse response = null;
				// The command is built from the edited copy, including IsRelative, which the form
				// does not change.
				RepositoryPath repositoryPath = new RepositoryPath
				{
					Alias = ModifiedRepository.Alias,
					Location = ModifiedRepository.Location,
					IsRelative = ModifiedRepository.IsRelative
				};

				// Only the Create path keeps its response; a non-null response is shown as an
				// error, while a null one continues to the reload below.
				if (Operation == FormMode.Add)
				{
					response = RepositoriesController.Create(new RepositoryCommand
					{
						ConnectionString = ConnectionString,
						Repository = repositoryPath
					});
				}
				else if (Operation == FormMode.Edit)
				{
					RepositoriesController.Update(new RepositoryCommand
					{
						ConnectionString = ConnectionString,
						Repository = repositoryPath
					});
				}

				// The dialog is closed before the result is known, so both the error modal and the
				// reloaded grid appear without it.
				OpenDialog();
				DragOver = false;

				if (response is not null)
				{
					ModalOptions = ModalRef.ShowError("Error", response.Message, "Close");

					foreach (Button button in ModalOptions.Buttons)
						button.OnClick = btn =>
						{
							ModalVisible = false;
							StateHasChanged();
						};

					InvokeAsync(() =>
					{
						ModalVisible = true;
						StateHasChanged();
					});
				}
				else
				{
					// The loader is shown, the data is saved to the model and re-read by
					// ConfigureRepository on this thread, then the loader is hidden again.
					InvokeAsync(() =>
					{
						PageLoading = true;
						StateHasChanged();
					});
					ConfigureRepository();
					InvokeAsync(() =>
					{
						PageLoading = false;
						StateHasChanged();
					});

					// Lets a parent page know a save completed; the console line uses only the
					// model file name.
					if (FromPackages)
					{
						JSRuntime.InvokeAsync<string>("console.info", Path.GetFileName(ConnectionString) + " successfully configured");
						InvokeAsync(() => OnAfterSaved.InvokeAsync(1));
					}
				}
			}
			catch (Exception ex)
			{
				// The exception text goes to the browser console while the modal shows a generic
				// message.
				JSRuntime.InvokeAsync<string>("console.error", ex.Message);
				ModalOptions = ModalRef.ShowError("Server Error", "Could not create specification. Please check the log for details.", "Close");
				InvokeAsync(() =>
				{
					ModalVisible = true;
					StateHasChanged();
				});

				foreach (Button button in ModalOptions.Buttons)
					button.OnClick = btn =>
					{
						ModalVisible = false;
						StateHasChanged();
					};

				ModalVisible = true;
			}
			finally
			{
				// Runs on every path, so the form is unlocked again after success, error response
				// or exception.
				DragOver = false;
				ActiveDialog.Refresh();
			}
		}

		/// <summary>
		/// Pre-fills the location with the model file's folder, keeping the last backslash. For a
		/// connection string of C:\a\b.x, LastIndexOf gives 4, so Substring(0, 5) yields C:\a\;
		/// with no backslash the index is -1 and the result is empty.
		/// </summary>
		private void ResetAddDialog()
		{
			OriginalRepository = new Repository(new RepositoryPath());
			ModifiedRepository = new Repository(new RepositoryPath());
			DashDragOver = false;
			Operation = FormMode.Add;

			string folder = ConnectionString.Substring(0, ConnectionString.LastIndexOf("\\") + "\\".Length);
			ModifiedRepository.Location = folder;
		}

		/// <summary>
		/// Called from a background thread; the command carries the Location values collected by
		/// DeleteRepository.
		/// </summary>
		private void DeleteRepositories()
		{
			DeleteRepositoryPathsCommand deleteRepositoryPathsCommand = new DeleteRepositoryPathsCommand
			{
				ConnectionString = ConnectionString,
				Repositories = aliasesToDelete
			};

			// The returned task is run on this thread and its outcome is checked right after.
			Task task = RepositoriesController.Delete(deleteRepositoryPathsCommand);
			task.RunSynchronously();

			// On success the modal is hidden and the grid reloaded; otherwise the task's exception
			// is passed to Util.HandleTaskError on the dispatcher.
			if (task.IsCompletedSuccessfully)
			{
				ModalVisible = false;
				InvokeAsync(() =>
				{
					PageLoading = true;
					StateHasChanged();
				});
				ConfigureRepository();
				InvokeAsync(() =>
				{
					PageLoading = false;
					StateHasChanged();
				});
				return;
			}
			else
			{
				InvokeAsync(() => Util.HandleTaskError(task.Exception, MainLayoutRef, JSRuntime));
				return;
			}
		}


		/// <summary>
		/// OriginalRepository becomes the grid row object itself, while its values are copied into
		/// the existing ModifiedRepository, so edits do not touch the row until a reload.
		/// </summary>
		private void PrepareEditDialog(Repository repository)
		{
			OriginalRepository = repository;
			DashDragOver = true;
			Operation = FormMode.Edit;
			ModifiedRepository.Location = repository.Location;
			ModifiedRepository.Alias = repository.Alias;
			ModifiedRepository.DisplayValue = repository.DisplayValue;
			ModifiedRepository.IsRelative = repository.IsRelative;
		}


		/// <summary>
		/// Without a row, the location of every selected entry is collected; with a row, only that
		/// row's location is sent.
		/// </summary>
		private void DeleteRepository(Repository repository = null)
		{
			if (repository is null)
			{
				List<string> _aliasesToDelete = new List<string>();
				foreach (var entry in SelectedRepositories)
				{
					if (entry.Value)
						_aliasesToDelete.Add(entry.Key.Location);
				}

				aliasesToDelete = _aliasesToDelete.ToArray();
			}
			else
			{
				aliasesToDelete = new string[] { repository.Location };
			}

			DeleteSelectedRepositories();
		}

		/// <summary>
		/// Entries are written for each row in RepositoryData, so after a reload the dictionary
		/// holds exactly the current rows.
		/// </summary>
		private void ToggleSelectAll(bool newState)
		{
			SelectAllState = newState;
			foreach (Repository repository in RepositoryData)
			{
				SelectedRepositories[repository] = newState;
			}
		}

		private void SelectRepository(bool newState, Repository repository)
		{
			SelectedRepositories[repository] = newState;
			// The header state is true only when every entry in the dictionary is selected.
			SelectAllState = SelectedRepositories.All(entry => entry.Value);
		}

		/// <summary>
		/// Also the common refresh step for the dialog: it makes sure OriginalRepository exists so
		/// IsRepositoryModified can compare, and re-renders the dialog fragments through Refresh.
		/// </summary>
		private void OnReload(string location = null, string alias = null)
		{
			if (location != null)
				ModifiedRepository.Location = location;

			if (alias != null)
				ModifiedRepository.Alias = alias;

			if (OriginalRepository is null)
			{
				OriginalRepository = new Repository(new RepositoryPath());
			}

			JSRuntime.InvokeAsync<string>("console.info", "Changed value successfully");
			ActiveDialog.Refresh();
		}

		/// <summary>
		/// Failures to save the model are only logged, so a reload still goes ahead.
		/// </summary>
		private void PersistSparxChanges()
		{
			try
			{
				EnterpriseArchitectUtils.SaveModel();
			}
			catch (Exception ex)
			{
				Logger.LogWarning(ex.Message);
			}
		}

		/// <summary>
		/// Called for each row as the grid renders: it marks selected rows and sets the header
		/// checkbox to checked when all entries are selected, indeterminate when some are, and
		/// clear when none are.
		/// </summary>
		private void RenderRowWithSelectionMarker(GridRowRenderEventArgs args)
		{
			Repository repository = args.Item as Repository;

			foreach (var entry in SelectedRepositories)
			{
				if (entry.Key == repository)
					args.Class = entry.Value ? "k-selected" : "";
			}

			if (SelectedRepositories.Values.All(boolValue => boolValue))
			{
				FilterCheckBox.Indeterminate = false;
				FilterCheckBox.Class = "k-checked";
			}
			else if (SelectedRepositories.ContainsValue(true))
			{
				FilterCheckBox.Indeterminate = true;
				FilterCheckBox.Class = "";
			}
			else
			{
				FilterCheckBox.Indeterminate = false;
				FilterCheckBox.Class = "";
			}
		}

		/// <summary>
		/// PageLoading is set on the UI thread so the loader shows at once; ConfigureRepository
		/// clears it in its finally block.
		/// </summary>
		private void RequestReload()
		{
			PageLoading = true;
			Task.Run(() => ConfigureRepository(true));
		}

		/// <summary>
		/// Saves the model, then re-reads the repositories; any error is logged and shown as a
		/// notification, and the loader is hidden whatever happens.
		/// </summary>
		private void ConfigureRepository(Boolean silentOperation = false)
		{
			try
			{
				PersistSparxChanges();

				InvalidateData(silentOperation);
			}
			catch (Exception ex)
			{
				Logger.LogWarning(ex.Message);
				AlraNex.EAAddin.Frontend.Services.Notification.ShowError(NotificationRef, ex.Message, false);
			}
			finally
			{
				InvokeAsync(() =>
				{
					PageLoading = false;
					StateHasChanged();
				});
			}
		}

		/// <summary>
		/// The data is fetched on the calling thread; the swap runs on the dispatcher and is waited
		/// for, so the grid and selection change together before this method returns.
		/// </summary>
		private void InvalidateData(Boolean silentMode = false)
		{
			List<Repository> data = GetRepositoryData(silentMode);
			InvokeAsync(() =>
			{
				RepositoryData = data;
				// Clearing first removes entries for rows that no longer exist, and
				// ToggleSelectAll then adds an unselected entry for each new row.
				SelectedRepositories.Clear();
				ToggleSelectAll(false);
			}).GetAwaiter().GetResult();
		}

		/// <summary>
		/// The subtitle is the file name part of the connection string, shown in the toolbar
		/// tooltip.
		/// </summary>
		protected override void OnInitialized()
		{
			PageTitle = "Repositories";
			PageSubTitle = Path.GetFileName(ConnectionString);
			MainLayoutRef.SetTitle("Configure Repositories");
			MainLayoutRef.SetBranding(false);
		}

		/// <summary>
		/// Loading starts only after the first render so the page and loader appear before the data
		/// call blocks a background thread.
		/// </summary>
		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			if (firstRender)
			{
				PageLoading = true;
				StateHasChanged();
				Task.Run(FinalizePage);
			}
		}

		/// <summary>
		/// RepositoriesController.Get is called with the connection string and silent flag, and its
		/// result is materialized into a List.
		/// </summary>
		private List<Repository> GetRepositoryData(Boolean silentMode = false)
		{
			return (List<Repository>)RepositoriesController.Get(ConnectionString, silentMode).ToList();
		}

		/// <summary>
		/// Read from the application's startup configuration on each access.
		/// </summary>
		private string ConnectionString => App.StartupConfiguration.ConnectionString;
		[Inject] private ILogger<Configurations> Logger { get; set; }
		[Inject] private IJSRuntime JSRuntime { get; set; }
		private System.String _pageTitle;
		private System.String _pageSubTitle;
		private bool _dragOver { get; set; }
		private bool _dashDragOver { get; set; } = false;
		private List<Repository> _repositoryData;
		/// <summary>
		/// One controller instance is made per component, using the application's logger factory.
		/// </summary>
		private AlraNex.EAAddin.Backend.Controllers.RepositoriesController _repositoriesController = new(App.LoggerFactory);
		private TelerikCheckBox<bool> _filterCheckBox;
		private int _pageSize = AlraNex.EAAddin.Frontend.Services.Util.GetDefaultPageSize();
		private int _page = 1;
		private bool _selectAllState = false;
		/// <summary>
		/// Selection state per grid row, rebuilt by InvalidateData on every reload.
		/// </summary>
		private Dictionary<Repository, bool> _selectedRepositories = new();
		private bool _pageLoading = false;
		private TelerikDialog _activeDialog;
		private bool _dialogVisible = false;
		private FormMode? _operation = null;
		/// <summary>
		/// Holds the Location values of the repositories to delete, despite its name, and is filled
		/// just before each delete.
		/// </summary>
		private string[] _aliasesToDelete;
		private string _modalText;
		private string _inputFolderPath;
		/// <summary>
		/// Non-null defaults let the dialog bind to them before any Add or Edit has run.
		/// </summary>
		private Repository _originalRepository = new Repository(new RepositoryPath());
		private Repository _modifiedRepository = new Repository(new RepositoryPath());
		private TelerikNotification _notificationRef;
		private ModalComponent _modalRef;
		private ModalOptions _modalOptions = new();
		private bool _modalVisible = false;
		private MainLayout _mainLayoutRef;

		/// <summary>
		/// Runs on a background thread after the first render; notifications are shown only after
		/// the data load ends.
		/// </summary>
		private void FinalizePage()
		{
			ConfigureRepository(InvalidateOnInit);
			ShowPageNotifications();

			// The backing field is set directly here and the re-render is scheduled on the
			// dispatcher.
			_pageLoading = false;

			InvokeAsync(StateHasChanged);
		}

		private void ShowPageNotifications()
		{
			//Check if any notification present
			if (Notifications.Any())
			{
				// Each notification is posted to the dispatcher separately, because this runs off
				// the renderer's thread and NotificationRef must be used there.
				foreach (System.Tuple<string, string> notification in Notifications)
				{
					InvokeAsync(() =>
					{
						AlraNex.EAAddin.Frontend.Services.Notification.Notify(NotificationRef, notification.Item1, notification.Item2, true);
						StateHasChanged();
					});
				}
			}
		}
	}
}
