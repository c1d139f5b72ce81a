using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Web;
using AlraNex.EAAddin.Backend.Controllers;
using AlraNex.EAAddin.Backend.DataContracts.Responses;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Stores;
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.EAAddin.Commons;
using AlraNex.EAAddin.Frontend.Pages.Models;
using AlraNex.EAAddin.Frontend.Services;
using AlraNex.EAAddin.Frontend.Shared;
using AlraNex.Packager.DTO;
using TreeNode = AlraNex.Packager.TreeNode;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace AlraNex.EAAddin.Frontend.Pages.Views;

/// <summary>
/// Specify Page
/// </summary>
public partial class Specify
{
    /// <summary>
    /// Modal settings (to control modals' contents)
    /// </summary>
    private ModalSettings _modalSettings = new();

    /// <summary>
    /// Modal: Create/Edit Specification
    /// </summary>
    private TelerikDialog _specificationModal;

    /// <summary>
    /// Modal: Delete Specification(s)
    /// </summary>
    private TelerikDialog _deleteSpecificationModal;
    private TelerikDialog _dependencyInformationModal;
    private bool _specificationModalVisibility;
    private bool _deleteSpecificationModalVisibility;
    private bool _dependencyInformationModalVisibility;

    /// <summary>
    /// The Tree were the user selects EA packages
    /// </summary>
    private TelerikTreeView _localTreeView;
    private bool _loading;

    /// <summary>
    /// Is the modal showing an already existing specification
    /// </summary>
    private bool _isAlreadyExistingSpecification;

    private bool _isSaving;

    /// <summary>
    /// Has the user typed into the name field (then the name is not derived from the selected EA Package)
    /// </summary>
    private bool _payloadHasChanged;

    /// <summary>
    /// Is the modal editing a specification (instead of creating one)
    /// </summary>
    private bool _isEditingSpecification;

    /// <summary>
    /// Is the dependency diagram currently loading
    /// </summary>
    private bool _isDiagramLoading;

    private SpecificationsController _controller;

    private bool _doRerenderPackageViewer;
    private bool _forceRerender;

    private string _title;
    private string _subtitle;

    /// <summary>
    /// Also delete the EA Packages from the model when deleting specifications
    /// </summary>
    private bool _deleteSpecificationFromModel;

    /// <summary>
    /// The list of specifications
    /// </summary>
    private List<Specification> _specifications = [];

    /// <summary>
    /// The tree that backs the EA Packages tree views
    /// </summary>
    private IEnumerable<TreeNode> _tree = new List<TreeNode>();

    private List<Specification> _selectedSpecifications = [];

    /// <summary>
    /// EA Packages selected in the EA Packages' tree view
    /// </summary>
    private List<TreeNode> _selectedTreeNodes = [];

    [CascadingParameter] private MainLayout _mainLayout { get; set; }

    [Inject] private ILogger<Specify> _logger { get; set; }

    [Inject] private NavigationManager _navigationManager { get; set; }

    [Inject] private IJSRuntime _jsRuntime { get; set; }

    /// <summary>
    /// Should the diagram preview display hidden dependencies (suppress connectors)
    /// Is toggled on button 'reload diagram preview'
    /// </summary>
    private bool _showHiddenDependencies;

    /// <summary>
    /// Should the left sidebar (specification overview) be collapsed
    /// Is toggled on button 'toggle left sidebar'
    /// </summary>
    private bool _isLeftSidebarCollapsed = false;

    /// <summary>
    /// Should the right sidebar (ea package overview) be collapsed
    /// Is toggled on button 'toggle right sidebar'
    /// </summary>
    private bool _isRightSidebarCollapsed = false;

    /// <summary>
    /// Open specifications (expanded items in the EA Packages' tree view)
    /// </summary>
    private IEnumerable<object> _openSpecifications = new List<TreeNode>();

    /// <summary>
    /// Selected EA Packages (part of the modal 'create/edit')
    /// </summary>
    private IEnumerable<object> _selectedEaPackages = new List<TreeNode>();

    /// <summary>
    /// EA Packages which cannot be selected (part of the modal 'create/edit')
    /// </summary>
    private IEnumerable<object> _disabledTreeViewEaPackages = new List<TreeNode>();

    /// <summary>
    /// Expanded items of the tree in the modal 'create/edit'
    /// </summary>
    private IEnumerable<object> _expandedTreeViewEaPackages = new List<TreeNode>();

    /// <summary>
    /// Available texts of the notification component
    /// </summary>
    private TelerikNotification _notificationComponent;

    /// <summary>
    /// Get the connectionString of the Enterprise Architect repository
    /// </summary>
    private string ConnectionString => App.StartupConfiguration.ConnectionString;

    /// <summary>
    /// Filter of the dependency diagram
    /// </summary>
    private string _mountedDiagram = "";

    /// <summary>
    /// Ids of ancestors of the selected EA Packages
    /// </summary>
    private List<string> _ancestorEaPackageIds = new();

    /// <summary>
    /// Ids of descendants of the selected EA Packages
    /// </summary>
    private List<string> _descendantEaPackageIds = new();

    private int _page = 1;
    private int _pageSize = 10;
    protected List<int?> PageSizes { get; set; } = new() { 10, 25, 50 };
    private string _rawSvg = "";
    /// <summary>
    /// Setting the SVG also raises _forceRerender, so the next OnAfterRenderAsync pass tells the
    /// JavaScript graph to refresh against the new markup.
    /// </summary>
    private string _diagramSvg
    {
        get => _rawSvg;
        set
        {
            _rawSvg = value;
            _forceRerender = true;
        }
    }

    /// <summary>
    /// Filter of the dependency diagram; a changed filter reloads and resets the diagram
    /// </summary>
    private string MountedDiagram
    {
        get => _mountedDiagram;
        set
        {
            // Only a changed filter reloads the diagram and resets zoom and position. Setting the
            // same text again does nothing.
            if (_mountedDiagram != value)
            {
                Task.Run(() =>
                {
                    _ = RefreshDiagram();
                    _ = ResetDiagramView();
                });
            }

            _mountedDiagram = value;
        }
    }

    /// <summary>
    /// Initialize
    /// </summary>
    protected override async void OnInitialized()
    {
        base.OnInitialized();

        _controller = new SpecificationsController(App.LoggerFactory);
        _title = "Manage";
        // Only the file name is shown, e.g. a connection string "C:\models\plant.qeax" gives
        // "plant.qeax".
        _subtitle = Path.GetFileName(ConnectionString);

        _logger.LogInformation("Testing information");

        await ReloadPage();
    }

    /// <summary>
    /// Reload the specifications and keep the selection of those which still exist
    /// </summary>
    private async Task ReloadSpecifications()
    {
        // The selection is remembered by Guid because reloading creates new Specification
        // instances. Afterwards only specifications that still exist stay selected, so deleted
        // ones drop out.
        List<string> selectedGuids = _selectedSpecifications.Select(s => s.Guid).ToList();
        List<Specification> specifications = await LoadSpecifications();

        _specifications = new List<Specification>(specifications);
        _selectedSpecifications = _specifications.Where(s => selectedGuids.Contains(s.Guid)).ToList();
    }

    /// <summary>
    /// Toggle selecting all specifications in the top-left list TelerikGrid
    /// </summary>
    private void ToggleSelectAllSpecifications(bool isChecked)
    {
        if (isChecked)
        {
            _selectedSpecifications.Clear();
            _selectedSpecifications.AddRange(_specifications);
        }
        else
        {
            _selectedSpecifications.Clear();
        }

        _ = RefreshDiagram();
    }

    /// <summary>
    /// Un-/check a specification's checkbox
    /// </summary>
    private void ToggleSpecificationCheckbox(Specification specification, bool isChecked)
    {
        if (!isChecked)
        {
            // Looked up by Guid rather than by reference. If nothing matches, Find returns null
            // and Remove of null leaves the list unchanged.
            _selectedSpecifications.Remove(_selectedSpecifications.Find(s => s.Guid == specification.Guid));
        }
        else
        {
            _selectedSpecifications.Add(specification);
        }

        _ = RefreshDiagram();
    }

    /// <summary>
    /// Is a specification selected
    /// </summary>
    /// <returns>Selected state</returns>
    private bool IsSelected(Specification specification)
        => _selectedSpecifications.Select(s => s.Guid).Contains(specification.Guid);

    /// <summary>
    /// Reload the specifications, the dependency diagram and the EA Packages' tree
    /// </summary>
    private async Task ReloadPage()
    {
        _loading = true;
        await InvokeAsync(StateHasChanged);

        await Task.Run(async () =>
        {
            try
            {
                _ = ReloadSpecifications();
                _ = RefreshDiagram();
                _tree = LoadTreeViewItems();
            }
            catch (Exception e)
            {
                _logger.LogWarning(e.Message);
                Notification.ShowError(_notificationComponent, e.Message, false);
            }
            finally
            {
                _loading = false;
                await InvokeAsync(StateHasChanged);
            }
        });
    }

    /// <summary>
    /// Reload button's action
    /// </summary>
    private async Task Refresh()
    {
        await ReloadPage();
    }

    /// <summary>
    /// After-render callback
    /// </summary>
    /// <param name="firstRender">Is it first render</param>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            _mainLayout.SetTitle("Manage Components");
            _mainLayout.SetBranding(false);

            Uri uri = new(_navigationManager.Uri);
            string query = uri.Query;
            NameValueCollection qscoll = HttpUtility.ParseQueryString(query);

            // Shows a success message passed in the query string, e.g. "?success=Saved" shows
            // "Saved". A query without a "success" key shows nothing.
            if (qscoll.HasKeys() && qscoll["success"] is not null)
            {
                Notification.ShowSuccess(_notificationComponent, qscoll["success"], false);
            }

            // Hands this component to the JavaScript graph so it can call the [JSInvokable]
            // handlers ComponentClicked, EaPackageClicked, EdgeClicked and DiagramClicked.
            await _jsRuntime.InvokeVoidAsync("AlraNex.DependencyGraph.init", DotNetObjectReference.Create(this));
        }

        // This runs in two steps. StateHasChanged first renders the new SVG into the page. The
        // following after-render pass then calls the JavaScript refresh on the DOM that now holds
        // it. Calling refresh in the same pass would act on the old markup.
        if (_forceRerender)
        {
            _forceRerender = false;
            _doRerenderPackageViewer = true;
            StateHasChanged();
        }

        // Cleared before the await, so a render that starts during the JavaScript call does not
        // refresh the graph a second time.
        if (_doRerenderPackageViewer)
        {
            _doRerenderPackageViewer = false;

            await _jsRuntime.InvokeVoidAsync("AlraNex.DependencyGraph.refresh");
        }
    }

    /// <summary>
    /// Highlight selected specifications in the specifications list
    /// </summary>
    private void GridRowRenderHandler(GridRowRenderEventArgs args)
    {
        if (args.Item is Specification specification && IsSelected(specification))
        {
            args.Class += " k-selected";
        }
    }

    /// <summary>
    /// Hande click on a specification in the specifications list
    /// </summary>
    private void RowClickHandler(GridRowClickEventArgs e)
    {
        // A row click toggles the clicked specification in or out of the selection.
        Specification specification = (Specification)e.Item;

        if (_selectedSpecifications.Contains(specification))
        {
            _selectedSpecifications.Remove(specification);
        }
        else
        {
            _selectedSpecifications.Add(specification);
        }

        _ = RefreshDiagram();
    }

    /// <summary>
    /// Handle changing the selected ea packages in the tree
    /// </summary>
    private void EaPackagesChangeHandler(IEnumerable<object> newItems)
    {
        // A selection in the package tree replaces the specification selection, so the diagram
        // highlights only the chosen packages.
        _selectedTreeNodes.Clear();
        _selectedSpecifications.Clear();
        
        // The tree view is bound to TreeNode items, so every selected item is a TreeNode.
        foreach (TreeNode newItem in newItems)
        {
            _selectedTreeNodes.Add(newItem);
        }

        _ = RefreshDiagram();
    }

    /// <summary>
    /// Are some, but not all specifications selected
    /// </summary>
    /// <returns>Indeterminate state of the header checkbox</returns>
    private bool IsSelectionIndeterminate()
    {
        int selectedStructureElements = _selectedSpecifications.Count;
        int allStructureElements = _specifications.Count;

        // True only for a partial selection, e.g. 3 of 10. It is false for 0 of 10 and for 10 of
        // 10, which lets the header checkbox show its mixed state.
        return selectedStructureElements > 0 && selectedStructureElements < allStructureElements;
    }

    /// <summary>
    /// The tree from which the user can choose ea packages
    /// </summary>
    /// <returns>Tree from EA</returns>
    private ConcurrentBag<TreeNode> LoadTreeViewItems()
    {
        ConcurrentBag<TreeNode> tree = _controller.Tree(ConnectionString, true);

        return Task.FromResult(tree).Result;
    }

    /// <summary>
    /// Load specifications (as: SpecificationsController.Get) async
    /// </summary>
    /// <returns>Specifications</returns>
    private async Task<List<Specification>> LoadSpecifications()
    {
        List<Specification> output = _controller.Get(App.LoggerFactory, ConnectionString);
        output.Sort();
        return await Task.FromResult(output);
    }

    /// <summary>
    /// Select the chosen specifications and EA Packages in the dependency diagram and reload it
    /// </summary>
    private async Task RefreshDiagram()
    {
        try
        {
            _isDiagramLoading = true;
            await InvokeAsync(StateHasChanged);

            // Specification Guids and package keys go to the diagram together as one list of ids
            // to highlight.
            List<string> selectedIds = new();
            selectedIds.AddRange(_selectedSpecifications.Select(s => s.Guid));
            selectedIds.AddRange(_selectedTreeNodes.Select(n => n.Key));
            _controller.SelectInDiagram(ConnectionString, selectedIds.ToArray());

            // The SVG depends on the hidden-dependency toggle, the search filter and dark mode, so
            // changing any of these needs a new call.
            _diagramSvg = _controller.Diagram(ConnectionString, _showHiddenDependencies, true, MountedDiagram,
                _mainLayout.IsDarkMode);
        }
        catch (Exception e)
        {
            _logger.LogWarning(e.Message);
        }
        finally
        {
            _isDiagramLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Toggle hidden dependencies and reload the diagram preview
    /// </summary>
    private async Task RefreshDiagramViewer()
    {
        // The flag is flipped before the refresh so the diagram is drawn with the new setting. The
        // button label reads the same flag.
        _showHiddenDependencies = !_showHiddenDependencies;

        await Task.Run(async () =>
        {
            await RefreshDiagram();
            await InvokeAsync(StateHasChanged);
        });
    }

    /// <summary>
    /// Reset zoom and position of the dependency diagram
    /// </summary>
    private async Task ResetDiagramView()
    {
        await _jsRuntime.InvokeVoidAsync("AlraNex.DependencyGraph.resetView");
    }

    /// <summary>
    /// Apply a changed value of the specification modal
    /// </summary>
    private void OnValueChangeHandler(TelerikDialog model, string? name = null, string? author = null, string? description = null)
    {
        // Only fields passed as non-null are written. Each text box passes just its own field, so
        // the other fields stay as they are.
        if (name != null)
        {
            _modifyingSpecification.Name = name;
        }

        if (author != null)
        {
            _modifyingSpecification.Author = author;
        }

        if (description != null)
        {
            _modifyingSpecification.Description = description;
        }

        // Makes sure a comparison snapshot exists for EvaluateModelState.
        if (_localBackSpecificationModel == null)
        {
            _localBackSpecificationModel = new Specification(new ComponentMetadataDTO());
        }

        _ = _jsRuntime.InvokeAsync<string>("console.info", "Changed value successfully");
        model.Refresh();
    }

    /// <summary>
    /// Does the modified specification differ from the original one
    /// </summary>
    private bool EvaluateModelState()
    {
        // Returns false when there is no snapshot. Otherwise it returns true as soon as Name,
        // Author, Description or IsReadOnly differs. This drives the "*" marker and enables the
        // Save and Reset buttons.
        return _localBackSpecificationModel != null
               && (_localBackSpecificationModel.Name != _modifyingSpecification.Name
                   || _localBackSpecificationModel.Author != _modifyingSpecification.Author
                   || _localBackSpecificationModel.Description != _modifyingSpecification.Description
                   || _localBackSpecificationModel.IsReadOnly != _modifyingSpecification.IsReadOnly);
    }

    /// <summary>
    /// Clear the filter of the dependency diagram
    /// </summary>
    private void ClearDiagramFilter()
    {
        MountedDiagram = "";
    }

    /// <summary>
    /// The add button's action which opens the specification create modal
    /// </summary>
    private void OnAddButtonClicked()
    {
        // With an empty package tree nothing could be mapped, so the create modal is not opened.
        if (_tree.Any())
        {
            InitCreateSpecificationModal();
            OpenSpecificationModal();
        }
    }

    /// <summary>
    /// Set all necessary default values of the specification create modal
    /// </summary>
    private void InitCreateSpecificationModal()
    {
        _isEditingSpecification = false;
        _modalSettings.Title = "Create a new Component";
        _modifyingSpecification = new Specification();
        _localBackSpecificationModel = new Specification();
        _modalSettings.shownTab = "main";
        _modalSettings.isTreeDisabled = false;
        _modalSettings.hasCreateButton = true;
        _modalSettings.hasSaveButton = false;
        _modalSettings.hasResetButton = false;
        _modalSettings.hasTabs = false;
        _modalSettings.hasCheckboxes = true;
        _isAlreadyExistingSpecification = false;
        _payloadHasChanged = false;
        _selectedEaPackages = new List<TreeNode>();
        // Starts with every top-level node of the tree expanded.
        _expandedTreeViewEaPackages = new List<TreeNode>(_tree);
        // In create mode, packages that are already mapped to a component start out disabled. A
        // key that is not found in the tree yields a null entry.
        _disabledTreeViewEaPackages = _controller.AlreadyMappedEaPackages(App.LoggerFactory, ConnectionString).Disabled.Select(key => FindNode(key));
        _ancestorEaPackageIds = new List<string>();
        _descendantEaPackageIds = new List<string>();
    }

    /// <summary>
    /// Set the specification edit modal's values
    /// </summary>
    private void OpenEditSpecificationModal(Specification specification)
    {
        _isEditingSpecification = true;
        _modalSettings.Title = specification.Name;
        // This snapshot of the opened specification is the baseline for change detection and for
        // Reset.
        _localBackSpecificationModel = new Specification
        {
            Guid = specification.Guid,
            Name = specification.Name,
            Author = specification.Author,
            Description = specification.Description,
            Dependencies = specification.Dependencies,
            EaPackages = specification.EaPackages,
            IsReadOnly = specification.IsReadOnly
        };

        // Keeps the tab that was shown last and falls back to "main" only when no tab is set.
        if (string.IsNullOrWhiteSpace(_modalSettings.shownTab))
        {
            _modalSettings.shownTab = "main";
        }

        _modalSettings.isTreeDisabled = true;
        _modalSettings.hasCreateButton = false;
        _modalSettings.hasSaveButton = true;
        _modalSettings.hasResetButton = true;
        _modalSettings.hasTabs = true;
        _modalSettings.hasCheckboxes = false;
        _isAlreadyExistingSpecification = true;
        _payloadHasChanged = false;
        _modifyingSpecification.Guid = specification.Guid;
        _modifyingSpecification.Name = specification.Name;
        _modifyingSpecification.Author = specification.Author;
        _modifyingSpecification.Description = specification.Description;
        _modifyingSpecification.Dependencies = specification.Dependencies;
        _modifyingSpecification.EaPackages = specification.EaPackages;
        _modifyingSpecification.IsReadOnly = specification.IsReadOnly;
        _selectedEaPackages = new List<TreeNode>();
        _expandedTreeViewEaPackages = new List<TreeNode>(_tree);
        _disabledTreeViewEaPackages = new List<TreeNode>();
        _ancestorEaPackageIds = new List<string>();
        _descendantEaPackageIds = new List<string>();

        // The component's own packages are shown as selected and disabled, so the tree cannot
        // change the mapping while editing. Keys missing from the tree are skipped.
        foreach (string key in specification.EaPackages)
        {
            TreeNode? packageNode = FindNode(key);

            if (packageNode is null)
            {
                continue;
            }
            
            _selectedEaPackages = _selectedEaPackages.Append(packageNode);
            _disabledTreeViewEaPackages = _disabledTreeViewEaPackages.Append(packageNode);
        }
    }

    /// <summary>
    /// Close the specification modals
    /// </summary>
    private void CloseSpecificationModal()
    {
        _specificationModalVisibility = false;
        _deleteSpecificationModalVisibility = false;
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Reset the edit specification modal.
    /// </summary>
    private void OnResetSpecificationClicked()
    {
        // Reset opens the modal again from the snapshot. This restores every field and rebuilds
        // the snapshot from itself.
        OpenEditSpecificationModal(_localBackSpecificationModel);
        _specificationModal.Refresh();
    }

    /// <summary>
    /// Are EA Packages selected for the new specification
    /// </summary>
    private bool HasSelectedEaPackages()
    {
        return _selectedEaPackages.Any();
    }

    /// <summary>
    /// Update a specification
    /// </summary>
    private async Task UpdateSpecification()
    {
        // The modal closes and the loader shows before the save, so the user cannot edit during
        // the update.
        _isSaving = false;
        _modalSettings.isTreeDisabled = true;
        CloseSpecificationModal();
        _loading = true;
        await InvokeAsync(StateHasChanged);

        await Task.Run(async () =>
        {
            try
            {
                _controller.Update(_modifyingSpecification, ConnectionString);

                // Sets a flag on the shared context so that package data is reloaded the next time
                // a view first renders after the change.
                App.Context.InvalidatePackagesOnFirstRender = true;

                await _jsRuntime.InvokeAsync<string>("console.info", "Specification created");

                _ = ReloadSpecifications();
                _ = RefreshDiagram();
            }
            catch (Exception e)
            {
                _logger.LogWarning(e.Message);
            }

            _modalSettings.isTreeDisabled = false;
            _loading = false;
        });
    }

    /// <summary>
    /// Create a specification
    /// </summary>
    private async Task CreateSpecification()
    {
        _loading = true;
        await InvokeAsync(StateHasChanged);

        await Task.Run(async () =>
        {
            CloseSpecificationModal();

            try
            {
                // Entries in _selectedEaPackages are package keys (strings), because
                // NoneHandlerEvaluatingEaPackages appends node.Key.
                _modifyingSpecification.EaPackages = _selectedEaPackages
                    .Where(item => !_disabledTreeViewEaPackages.Contains((string)item))
                    .Select(item => (string)item)
                    .ToList();

                Specification createdSpecification =
                    _controller.Create(_modifyingSpecification, ConnectionString);

                App.Context.InvalidatePackagesOnFirstRender = true;

                await _jsRuntime.InvokeAsync<string>("console.info", "Specification created");

                _ = ReloadSpecifications();
                // The new component is added to the selection so the refreshed diagram highlights
                // it.
                _selectedSpecifications.Add(createdSpecification);
                _ = RefreshDiagram();
            }
            catch (Exception e)
            {
                _logger.LogWarning(e.Message);
            }

            _loading = false;
        });
    }

    /// <summary>
    /// Select a specification clicked in the diagram
    /// </summary>
    [JSInvokable]
    public void ComponentClicked(string id, bool ctrlKeyPressed)
    {
        // A plain click replaces the whole selection. With Ctrl held, a click toggles the clicked
        // component within the current selection.
        if (!ctrlKeyPressed)
        {
            _selectedTreeNodes.Clear();
            _selectedSpecifications.Clear();
        }

        // An id that matches no specification still clears the selection (without Ctrl) and
        // refreshes the diagram.
        var specification = _specifications.Where(e => e.Guid == id).FirstOrDefault();
        if (specification != null){
            if (ctrlKeyPressed && _selectedSpecifications.Contains(specification))
            {
                _selectedSpecifications.Remove(specification);
            }
            else
            {
                _selectedSpecifications.Add(specification);
            }
            StateHasChanged();
        }

        _ = Task.Run(RefreshDiagram);
    }

    /// <summary>
    /// Select EA Packages clicked in the diagram in the EA Packages' tree view
    /// </summary>
    [JSInvokable]
    public void EaPackageClicked(string id, bool ctrlKeyPressed)
    {
        List<TreeNode> updatedTreeNodes = new();
        // Starts from the expanded items already open, so that revealing the clicked package only
        // adds to them.
        List<object> updatedExpandedItems = new(_openSpecifications);

        if (ctrlKeyPressed)
        {
            // Maintain existing selection
            updatedTreeNodes = _selectedTreeNodes;
        }

        TreeNode? selectedNode = FindNode(id);

        if (selectedNode is not null)
        {
            // Every ancestor of the clicked package is expanded so the package becomes visible in
            // the tree. Ancestors that are not in the tree are skipped.
            var ancestorIds =
                PackagerStore.Instance.Get(ConnectionString, App.LoggerFactory)?.GetAncestors(id).Select(i => i.Id);

            if (ancestorIds is not null)
            {
                foreach (var ancestorId in ancestorIds)
                {
                    var newNode = FindNode(ancestorId);

                    if (newNode is not null)
                    {
                        updatedExpandedItems.Add(newNode);
                    }
                }
            }

            updatedExpandedItems.Add(selectedNode);

            if (ctrlKeyPressed && updatedTreeNodes.Contains(selectedNode))
            {
                updatedTreeNodes.Remove(selectedNode);
            }
            else
            {
                updatedTreeNodes.Add(selectedNode);
            }
        }

        // Without Ctrl, a package click drops any specification selection.
        if (!ctrlKeyPressed)
        {
            _selectedSpecifications.Clear();
        }

        _selectedTreeNodes = updatedTreeNodes;
        _openSpecifications = updatedExpandedItems;

        StateHasChanged();
        _ = Task.Run(RefreshDiagram);
    }

    /// <summary>
    /// Show the details of a dependency clicked in the diagram
    /// </summary>
    /// <param name="source">Source of the dependency</param>
    /// <param name="target">Target of the dependency</param>
    [JSInvokable]
    public void EdgeClicked(string source, string target)
    {
        // Clicking an edge clears the selection, then opens the dependency details for source to
        // target. If loading fails, the modal shows the previous response.
        _selectedTreeNodes.Clear();
        _selectedSpecifications.Clear();

        try
        {
            _referencesResponse = _controller.References(source, target, ConnectionString);
        }
        catch (Exception e)
        {
            _logger.LogWarning(e.Message);
        }

        _dependencyInformationModalVisibility = true;
        StateHasChanged();

        _ = Task.Run(RefreshDiagram);
    }

    /// <summary>
    /// Clear selection in the diagram
    /// </summary>
    [JSInvokable]
    public void DiagramClicked()
    {
        _selectedTreeNodes.Clear();
        _selectedSpecifications.Clear();

        StateHasChanged();

        _ = Task.Run(RefreshDiagram);
    }

    /// <summary>
    /// Find a tree node in the tree by a given EA guid (key)
    /// </summary>
    /// <param name="key">EA guid</param>
    /// <returns>Matching tree node or null</returns>
    private TreeNode? FindNode(string key)
    {
        // The search is depth-first over each root and returns the first node with a matching key
        // in tree order, or null.
        foreach (var node in _tree)
        {
            var output = NodeInTree(node, key);

            if (output is not null)
            {
                return output;
            }
        }
#pragma warning disable CS8603
        return null;
#pragma warning restore CS8603
    }

    /// <summary>
    /// Recursive inline function checking if a given node as the given id or has a descendant with that key
    /// </summary>
    /// <param name="node">Node</param>
    /// <param name="id">EA guid</param>
    /// <returns>Matching tree node or null</returns>
    private TreeNode? NodeInTree(TreeNode? node, string id)
    {
        if (node is null)
        {
            return null;
        }

        // Keys are compared by exact, case-sensitive string equality.
        if (node.Key == id)
        {
            return node;
        }

        foreach (var childNode in node.Children)
        {
            var output = NodeInTree(childNode, id);

            if (output is not null)
            {
                return output;
            }
        }
#pragma warning disable CS8603
        return null;
#pragma warning restore CS8603
    }

    /// <summary>
    /// Check if an EA Package is mapped to any specification
    /// </summary>
    /// <param name="eaGuid">EA Package guid</param>
    /// <returns>True if a specification refers to the EA Package</returns>
    private bool IsEaPackageMapped(string eaGuid)
    {
        if (_specifications == null)
        {
            return false;
        }

        // A package counts as mapped when any specification lists its key. Specifications whose
        // EaPackages is null are skipped.
        return _specifications.Where(s => s.EaPackages != null && s.EaPackages.Where(key => key == eaGuid).Any()).Any();
    }

    /// <summary>
    /// The filename of the database
    /// </summary>
    private string ActiveDatabaseFileName => Path.GetFileName(ConnectionString);

    /// <summary>
    /// Add or remove an EA Package to/from the selection of the modal
    /// </summary>
    private void NoneHandlerEvaluatingEaPackages(bool value, TreeNode node)
    {
        // The selection holds keys, not nodes. In create mode, until the user types a name, the
        // name follows the package last checked. Unchecking a package empties the name.
        _selectedEaPackages = value ? _selectedEaPackages.Append(node.Key) : _selectedEaPackages.Where(item => (string)item != node.Key);

        if (!_isEditingSpecification && !_payloadHasChanged)
        {
            _modifyingSpecification.Name = value ? node.Title : "";
        }
    }

    /// <summary>
    /// Is an EA Package not selectable in the modal
    /// </summary>
    private bool IsEaPackageDisabled(string eaGuid)
    {
        // A package is disabled when any of these holds:
        if (_isEditingSpecification || !IsEaPackageMapped(eaGuid))
        {
            if (!_descendantEaPackageIds.Contains(eaGuid) && !_ancestorEaPackageIds.Contains(eaGuid))
            {
                return _disabledTreeViewEaPackages.Where(item => (item as TreeNode)?.Key == eaGuid).Any();
            }
        }

        return true;
    }

    /// <summary>
    /// Keep selectable EA Packages and collect the descendants and ancestors of the selection
    /// </summary>
    private void EvaluateCheckboxOnSelectionChange(IEnumerable<object> items)
    {
        // Only packages that are selectable right now stay selected. The ancestor and descendant
        // lists are then rebuilt from the full item list.
        _selectedEaPackages = items.Where(item => !IsEaPackageDisabled((string)item));
        _descendantEaPackageIds.Clear();

        foreach (string key in items)
        {
            var descendants = PackagerStore.Instance.Get(ConnectionString, App.LoggerFactory)?.GetDescendants(key);

            if (descendants == null)
            {
                continue;
            }

            foreach (var descendant in descendants)
            {
                // The package itself and duplicates are left out, e.g. selecting A with child B
                // adds only B.
                if (descendant.Id != key && !_descendantEaPackageIds.Contains(descendant.Id))
                {
                    _descendantEaPackageIds.Add(descendant.Id);
                }
            }
        }

        _ancestorEaPackageIds.Clear();

        foreach (string key in items)
        {
            // Walks up the chain of Parent keys until reaching a node without a parent, or a
            // parent that is missing from the tree.
            for (TreeNode? node = FindNode(key); node?.Parent != null; node = FindNode(node.Parent))
            {
                if (node.Parent != key)
                {
                    _ancestorEaPackageIds.Add(node.Parent);
                }
            }
        }

        StateHasChanged();
    }

    /// <summary>
    /// Handle clicking a tree view item (I.E. an EA-PACKAGE)
    /// </summary>
    private void PackageItemClickHandler(TreeViewItemClickEventArgs args)
    {
        // Package clicks change the selection only in the create modal, where checkboxes are
        // shown. In the edit modal the tree is read-only.
        if (!_modalSettings.hasCheckboxes)
        {
            return;
        }
        
        // Clicks on disabled packages are ignored.
        if (args.Item is TreeNode { } node && !IsEaPackageDisabled(node.Key))
        {
            // Toggles the clicked package, then recomputes which packages are blocked by the new
            // selection.
            NoneHandlerEvaluatingEaPackages(!_selectedEaPackages.Contains(node.Key), node);
            EvaluateCheckboxOnSelectionChange(_selectedEaPackages);
            _specificationModal.Refresh();
        }
    }

    /// <summary>
    /// Open the specification edit modal
    /// </summary>
    private void OnEditButtonClicked()
    {
        // Editing needs exactly one selected specification, matching the Edit button's Enabled
        // rule.
        if (_selectedSpecifications.Count() == 1)
        {
            OpenEditSpecificationModal(_selectedSpecifications.First());

            OpenSpecificationModal();
        }
    }

    /// <summary>
    /// Open the specification deletion modal
    /// </summary>
    private void OnDeleteButtonClicked()
    {
        if (_selectedSpecifications.Any())
        {
            OpenSpecificationRemoveModal();
        }
    }

    /// <summary>
    /// Open the specification modal
    /// </summary>
    private void OpenSpecificationModal()
    {
        _specificationModalVisibility = true;

        StateHasChanged();
    }

    /// <summary>
    /// Open the specification deletion modal
    /// </summary>
    private void OpenSpecificationRemoveModal()
    {
        _deleteSpecificationModalVisibility = true;

        StateHasChanged();
    }

    /// <summary>
    /// Removes the selected specifications
    /// </summary>
    private async Task RemoveSelectedSpecifications()
    {
        // With nothing selected, no delete call is made and the loader is not shown.
        if (!_selectedSpecifications.Any())
        {
            return;
        }

        _loading = true;
        await InvokeAsync(StateHasChanged);
        CloseSpecificationModal();

        await Task.Run(async () =>
        {
            try
            {
                // Whether the packages are also removed from the model follows the checkbox in the
                // delete modal.
                _controller.Delete(
                    ConnectionString,
                    _selectedSpecifications
                        .Select(item => item.Guid)
                        .ToArray(),
                    _deleteSpecificationFromModel
                );

                App.Context.InvalidatePackagesOnFirstRender = true;

                await _jsRuntime.InvokeAsync<string>("console.info", "Specifications deleted");

                _ = ReloadSpecifications();
                _ = RefreshDiagram();
            }
            catch (Exception e)
            {
                _logger.LogWarning(e.Message);
            }

            _loading = false;
            await InvokeAsync(StateHasChanged);
        });
    }

    /// <summary>
    /// Show the details of a dependency's source or target
    /// </summary>
    private void ShowDependencyInformation(Reference reference, bool isSource)
    {
        // The details card shows either end of the reference, chosen by isSource.
        ReferenceEndpoint endpoint = isSource ? reference.Source : reference.Target;

        _dependencyInformationModel.Element = endpoint.Element;
        _dependencyInformationModel.Diagrams = endpoint.Diagrams;
        _dependencyInformationModel.GroupingElement = endpoint.GroupingElement;
        _dependencyInformationModel.GroupingElementDiagrams = endpoint.GroupingElementDiagrams;

        _dependencyInformationModal.Refresh();
    }

    /// <summary>
    /// Show an element (optionally on a diagram) in Enterprise Architect
    /// </summary>
    private void ShowInEnterpriseArchitect(string guid, string diagramGuid = "")
    {
        try
        {
            EnterpriseArchitectUtils.ShowInEA(guid, diagramGuid);
        }
        catch (Exception e)
        {
            _logger.LogWarning(e.Message);
        }
    }

    /// <summary>
    /// Show the selected EA Package in the project browser of Enterprise Architect
    /// </summary>
    private void OnZoomClicked()
    {
        // Zooming needs exactly one selected package, because the project browser can show only
        // one element.
        if (_selectedTreeNodes.Count() == 1)
        {
            TreeNode? node = _selectedTreeNodes.FirstOrDefault();

            if (node is not null)
            {
                try
                {
                    EnterpriseArchitectUtils.ShowInEA(node.Key, "");
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e.Message);
                }
            }
        }
    }

    private void ToggleLeftSidebar() => _isLeftSidebarCollapsed = !_isLeftSidebarCollapsed;

    private void ToggleRightSidebar() => _isRightSidebarCollapsed = !_isRightSidebarCollapsed;

    /// <summary>
    /// Show the main tab of the specification modal
    /// </summary>
    private void OnMainTabClicked()
    {
        _modalSettings.shownTab = "main";
        _specificationModal.Refresh();
    }

    /// <summary>
    /// Show the details tab of the specification modal
    /// </summary>
    private void OnDetailsTabClicked()
    {
        _modalSettings.shownTab = "details";
        _specificationModal.Refresh();
    }

    /// <summary>
    /// Apply the read-only checkbox of the details tab
    /// </summary>
    private void OnReadOnlyChanged(object value)
    {
        // A null value leaves IsReadOnly unchanged, but the dialog is still refreshed.
        if (value != null)
        {
            _modifyingSpecification.IsReadOnly = (bool)value;
        }

        _specificationModal.Refresh();
    }

    private ReferencesResponse _referencesResponse = new();
    private ReferenceEndpoint _dependencyInformationModel = new();
    private Specification _modifyingSpecification = new();
    private Specification _localBackSpecificationModel = new();
}
