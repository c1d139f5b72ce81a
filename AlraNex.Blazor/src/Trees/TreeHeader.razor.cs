/*
 * Renders the header of one branch's tree panel: a filter indicator, an alias badge, a Take
 * dropdown in merge mode, and model details such as size, dates, commit data and connection
 * string. Data arrives only after the first render, when the component subscribes to
 * RefreshService events and calls Refresh. Refresh copies the active session's configuration item
 * for this Branch into private fields and queues a re-render. Later events either re-render or
 * re-run Refresh, and Dispose unsubscribes. The Take actions send a ClientPostCommand to the
 * MergeController and refresh the viewers when entries changed.
 */
using AlraNex.Backend.DataContracts.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Commands;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.DataContracts.Models.Responses;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace AlraNex.Blazor.Trees
{
	public class TreeHeader : ComponentBase, IDisposable
    {
		[Inject]
		private ILogger<TreeHeader> logger { get; set; }

		#region members
		/// <summary>
		/// Refresh caches this from the configuration item. It is null until the first Refresh and
		/// whenever no session is active, which is why most render branches check it.
		/// </summary>
		private ModelDetails details;
        private IConfigurationItem configItem;
        private string title;
        private string titleText;
        private string tooltip;
        private string fileIcon;
        /// <summary>
        /// Holds the first letter of the Branch name and is set on first render; alias falls back
        /// to it when the configuration item has no alias.
        /// </summary>
        private string defaultAlias;
        private string alias;
        private bool hasTitle;
        private bool isFileInVcs;
        private bool isStandaloneFile;
        private bool isFile;
        /// <summary>
        /// Only assigned here, so it stays true and every check against it passes.
        /// </summary>
        private bool areModelDetailsReady = true;
        /// <summary>
        /// Set while TakeSubtree runs, so IsTakePossible refuses a second take.
        /// </summary>
        private bool isTakeInProgress = false;
        #endregion

        [Parameter]
        public BlazorAppContext BlazorAppContext { get; set; }

        [Parameter]
        public Branch Branch { get; set; }

        [Parameter]
        public bool AreDetailsShown { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "panel-heading text-center");
            // On the very first render defaultAlias is still null, so the id reads
            // "branchTree-tree-header". Once it is set, Branch.B gives "branchBTree-tree-header".
            builder.AddAttribute(2, "id", "branch" + defaultAlias + "Tree-tree-header");
            builder.AddMarkupContent(3, "<div class=\"top-left\"></div>\n\n\t\n\t");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "top-right");
            // The funnel shows when either filter string is non-blank or the active session has a
            // non-empty Filter.
            if (HasAnyActiveFilterQuery() || HasCustomRoot())
            {
                builder.AddMarkupContent(6, "<span class=\"active-filter-indicator\" title=\"The Tree Viewer is currently filtered and may not show all elements available\"><i class=\"bi bi-funnel me-1\"></i></span>");
            }
            // The badge is hidden when only branch A is shown. Branch B is labelled "Theirs" and
            // any other branch "Mine".
            if (!this.BlazorAppContext.Context.ShowOnlyBranchA)
            {
                builder.OpenElement(7, "span");
                builder.AddAttribute(8, "title", "Alias of Version " + Branch.ToString());
                builder.AddAttribute(9, "class", "badge alias");
                builder.AddContent(10, alias);
                builder.AddContent(11, " / ");
                builder.AddContent(12, Branch == Branch.B ? "Theirs" : "Mine");
                builder.CloseElement();
            }
            // The Take dropdown appears in merge perspective, which is also assumed when no
            // session or UI configuration exists.
            if (IsMergeMode())
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "take-subtree-button");
                builder.OpenElement(15, "button");
                // Whenever no tree node is selected, the button is greyed by class and disabled by
                // attribute together.
                builder.AddAttribute(16, "class", "useButton " + (this.BlazorAppContext.Selected.HasTreeNode() ? "" : "disabled"));
                builder.AddAttribute(17, "type", "button");
                builder.AddAttribute(18, "data-bs-toggle", "dropdown");
                builder.AddAttribute(19, "disabled", !this.BlazorAppContext.Selected.HasTreeNode());
                builder.AddAttribute(20, "title", "Actions for selected element");
                builder.AddMarkupContent(21, "\n\t\t\t\t\tTake\n\t\t\t\t");
                builder.CloseElement();
                builder.AddMarkupContent(22, "\n\t\t\t\t");
                builder.OpenElement(23, "ul");
                builder.AddAttribute(24, "class", "dropdown-menu dropdown-menu-end shadowed");
                builder.OpenElement(25, "li");
                builder.OpenElement(26, "a");
                builder.AddAttribute(27, "class", "dropdown-item py-2 " + (this.BlazorAppContext.Selected.HasChildNodes() ? "" : "disabled"));
                // Because the callback is created with this as receiver, Blazor re-renders this
                // header after the take finishes.
                builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TakeSubtreeOfSelectedNode(Branch, false)));
                builder.AddAttribute(29, "title", GetTakeSubtreeTooltip(false));
                builder.AddMarkupContent(30, "<i class=\"bi bi-hand-index-thumb\"></i>&nbsp;&nbsp;Complete Subtree\n\t\t\t\t\t\t");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(31, "\n\t\t\t\t\t");
                builder.OpenElement(32, "li");
                builder.OpenElement(33, "a");
                // Only a class disables this item, so a click still reaches TakeSubtree, which
                // returns early when no filter is applied.
                builder.AddAttribute(34, "class", "dropdown-item py-2 " + (this.BlazorAppContext.HasAnyFilterApplied() ? "" : "disabled"));
                builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TakeSubtreeOfSelectedNode(Branch, true)));
                builder.AddAttribute(36, "title", GetTakeSubtreeTooltip(true));
                builder.AddMarkupContent(37, "<i class=\"bi bi-funnel\"></i>&nbsp;&nbsp;Matching the Filter\n\t\t\t\t\t\t");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(38, "\n\n\t");
            builder.OpenElement(39, "ul");
            builder.AddAttribute(40, "class", "undecorated");
            builder.AddAttribute(41, "title", areModelDetailsReady ? tooltip : "");
            builder.OpenElement(42, "li");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "text-ellipsis model-details");
            // isFile is true only when details is non-null, so reading FileExtension here cannot
            // hit a null details.
            if (areModelDetailsReady && isFile && !string.IsNullOrWhiteSpace(details.FileExtension))
            {
                builder.OpenElement(45, "img");
                builder.AddAttribute(46, "class", "model-icon file-icon");
                builder.AddAttribute(47, "alt");
                builder.AddAttribute(48, "src", "_content/AlraNex.Blazor/images/model-types/" + fileIcon);
                builder.CloseElement();
            }
            // Database models get a fixed database icon instead of a file-type icon.
            if (areModelDetailsReady && details != null && details.IsDatabase)
            {
                builder.AddMarkupContent(49, "<img class=\"model-icon\" alt src=\"_content/AlraNex.Blazor/images/model-types/database.png\">");
            }
            builder.OpenElement(50, "span");
            // A model without a title shows an empty name here, because titleText is set to ""
            // rather than to the alias.
            builder.AddContent(51, areModelDetailsReady ? titleText : defaultAlias);
            builder.AddContent(52, "\u00A0");
            builder.CloseElement();
            // File size appears only when details are expanded, whereas the provider name below
            // appears for non-file models regardless of AreDetailsShown.
            if (areModelDetailsReady && details != null && AreDetailsExpanded() && isFile && !string.IsNullOrWhiteSpace(details.FileSize))
            {
                builder.OpenElement(53, "span");
                builder.AddAttribute(54, "class", "details text-ellipsis");
                builder.AddContent(55, "(");
                builder.AddContent(56, details.FileSize);
                builder.AddContent(57, ")");
                builder.CloseElement();
            }
            if (areModelDetailsReady && details != null && !isFile && !string.IsNullOrWhiteSpace(details.ProviderName))
            {
                builder.OpenElement(58, "span");
                builder.AddAttribute(59, "class", "details text-ellipsis");
                builder.AddContent(60, "(");
                builder.AddContent(61, details.ProviderName);
                builder.AddContent(62, ")");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            // Standalone files, those not under version control, show the configuration item's
            // displayed connection string, then the modification date, with "Unknown" for a blank
            // date.
            if (AreDetailsExpanded() && isStandaloneFile)
            {
                builder.OpenElement(63, "li");
                builder.AddAttribute(64, "class", "details text-ellipsis");
                builder.AddAttribute(65, "id", "tree" + Branch.ToString() + "_details");
                builder.AddContent(66, configItem.DisplayedConnectionString);
                builder.CloseElement();
            }
            if (AreDetailsExpanded() && isStandaloneFile && details != null)
            {
                builder.OpenElement(67, "li");
                builder.AddAttribute(68, "class", "details text-ellipsis");
                builder.AddAttribute(69, "id", "tree" + Branch.ToString() + "_details_modified");
                builder.AddMarkupContent(70, "\n\t\t\t\tModified: ");
                builder.AddContent(71, string.IsNullOrWhiteSpace(details.DateModified) ? "Unknown" : details.DateModified);
                builder.CloseElement();
            }
            // Files under version control show revision and author instead, each falling back to
            // "Unknown"; isFileInVcs already implies that details is non-null.
            if (AreDetailsExpanded() && isFileInVcs)
            {
                builder.OpenElement(72, "li");
                builder.AddAttribute(73, "class", "details text-ellipsis");
                builder.AddMarkupContent(74, "\n\t\t\t\tRevision: ");
                builder.AddContent(75, string.IsNullOrWhiteSpace(details.CommitRevision) ? "Unknown" : details.CommitRevision);
                builder.CloseElement();
                builder.AddMarkupContent(76, "\n\t\t\t");
                builder.OpenElement(77, "li");
                builder.AddAttribute(78, "class", "details text-ellipsis");
                builder.AddMarkupContent(79, "\n\t\t\t\tAuthor: ");
                builder.AddContent(80, string.IsNullOrWhiteSpace(details.CommitAuthor) ? "Unknown" : details.CommitAuthor);
                builder.CloseElement();
            }
            // AreDetailsExpanded already ensures details is non-null. Line breaks become " · " so
            // the text fits one ellipsized line: "a", a newline, then "b" shows as "a · b".
            if (AreDetailsExpanded() && !string.IsNullOrWhiteSpace(details.AdditionalInformation))
            {
                builder.OpenElement(81, "li");
                builder.AddAttribute(82, "class", "details text-ellipsis");
                builder.OpenElement(83, "span");
                builder.AddAttribute(84, "class", "details text-ellipsis");
                builder.AddContent(85, details.AdditionalInformation.Replace("\n", " · "));
                builder.CloseElement();
                builder.CloseElement();
            }
            if (AreDetailsExpanded() && details.IsDatabase)
            {
                builder.OpenElement(86, "li");
                // The connection string wraps freely unless additional information is present, in
                // which case it is also truncated with an ellipsis.
                builder.AddAttribute(87, "class", "details pre-wrap overflow-auto " + (string.IsNullOrWhiteSpace(details.AdditionalInformation) ? "" : "text-ellipsis"));
                builder.AddContent(88, details.DisplayedConnectionString);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Removes the RefreshService handlers added on first render and clears references to help
        /// release memory.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Handlers are removed before BlazorAppContext is cleared, because unsubscribing
            // reaches RefreshService through it. Removing a handler that was never added does
            // nothing.
            this.BlazorAppContext.RefreshService.OnRefreshTreeViewer -= OnRerender;
            this.BlazorAppContext.RefreshService.OnRefreshAll -= OnRerender;
            this.BlazorAppContext.RefreshService.OnResetAll -= OnReload;
            this.BlazorAppContext.RefreshService.OnSessionStartedLoading -= OnReload;
            this.BlazorAppContext = null;
            details = null;
            configItem = null;
            title = null;
            titleText = null;
            tooltip = null;
            fileIcon = null;
            defaultAlias = null;
            alias = null;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Setup waits for the first render, so that render uses the unset fields and an empty
            // title.
            if (firstRender)
            {
                // Takes the first character of the enum name, so Branch.B gives "B". The alias
                // must be set before Refresh, which falls back to it.
                defaultAlias = Branch.ToString().ElementAt(0).ToString();
                alias = defaultAlias;
                this.BlazorAppContext.RefreshService.OnRefreshTreeViewer += OnRerender;
                this.BlazorAppContext.RefreshService.OnRefreshAll += OnRerender;
                this.BlazorAppContext.RefreshService.OnResetAll += OnReload;
                this.BlazorAppContext.RefreshService.OnSessionStartedLoading += OnReload;

                // Refresh ends by queueing StateHasChanged, which triggers the second render that
                // shows the loaded data.
                Refresh();
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        private void OnRerender(object sender, EventArgs args)
        {
            // Events may be raised outside the renderer's synchronization context, so the render
            // request goes through InvokeAsync.
            InvokeAsync(StateHasChanged);
        }

        private void OnReload(object sender, EventArgs args)
        {
            // Unlike OnRerender, this re-reads the session data before rendering; it handles
            // resets and sessions that start loading.
            InvokeAsync(Refresh);
        }

        private void Refresh()
        {
            var session = this.BlazorAppContext.Context.GetActiveSessionContext();
            if (session != null)
            {
                // Uses the first configuration item whose version maps to this Branch. If none
                // matches, every cached field keeps its previous value.
                configItem = session.ConfigurationList
                    .Where(c => c.DiffAndMergeVersion.ToBranch() == Branch)
                    .FirstOrDefault();
                if (configItem != null)
                {
                    details = configItem.Details;
                    title = configItem.Title;
                    hasTitle = !string.IsNullOrWhiteSpace(title);
                    isFile = details != null && details.IsFile;
                    // Standalone and in-VCS exclude each other and both require isFile, so at most
                    // one of the two detail blocks renders.
                    isStandaloneFile = isFile && !details.IsFileInVcs;
                    isFileInVcs = isFile && details.IsFileInVcs;
                    alias = string.IsNullOrWhiteSpace(configItem.Alias) ? defaultAlias : configItem.Alias;
                    titleText = hasTitle ? title : "";
                    // With title "Model" and model tooltip "Local file", the tooltip is "Model", a
                    // newline, then "Local file". With neither, it is just a newline.
                    tooltip = titleText + "\n" + (details != null && !string.IsNullOrWhiteSpace(details.Tooltip) ? details.Tooltip : "");
                    fileIcon = Utils.GetIcon(configItem.Type.Id);
                }
            }
            else
			{
                // Without an active session, every field is reset to empty values and the alias
                // returns to its default letter.
                details = null;
                title = "";
                hasTitle = false;
                isFile = false;
                isStandaloneFile = false;
                isFileInVcs = false;
                alias = defaultAlias;
                titleText = "";
                tooltip = "";
                fileIcon = "";
            }

            InvokeAsync(StateHasChanged);
        }

        private bool AreDetailsExpanded()
        {
            // Details expand only when the parent asks for them and details have been loaded.
            return (AreDetailsShown && details != null && areModelDetailsReady);
        }

        private bool HasAnyActiveFilterQuery()
        {
            var context = this.BlazorAppContext;
            return (!String.IsNullOrWhiteSpace(context.ImpactedElements.FilterString) || (!String.IsNullOrWhiteSpace(context.ImpactedDiagrams.FilterString)));
        }

        private bool HasCustomRoot()
        {
            // True when the active session has a non-empty Filter collection; together with the
            // filter strings, it drives the funnel indicator.
            return (Session != null && Session.Filter != null && Session.Filter.Any());
        }

        private bool IsMergeMode()
        {
            return (Perspective == PerspectiveEnum.Merge);
        }

        private PerspectiveEnum Perspective
        {
            get
            {
                // When the session or its UI configuration is missing, this defaults to Merge, so
                // the Take dropdown shows even before a session is loaded.
                if (Session == null || Session.UIConfiguration == null)
                { 
                    return PerspectiveEnum.Merge; 
                }
                return Session.UIConfiguration.Perspective;
            }

            set 
            { 
                // Without a UI configuration the setter does nothing.
                if(Session?.UIConfiguration != null)
				{
                    Session.UIConfiguration.Perspective = value;
				}
            }
        }

        private IAlraNexSession Session
        {
            get
            {
                // Each access fetches the session again through the session file manager, so it
                // reflects whichever session is active at that moment.
                return this.BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext();
            }
        }

        public void TakeSubtreeOfSelectedNode(Branch branch, bool matchingFilterOnly = false)
		{
            // Does nothing while a take is running, outside merge mode, or when no tree node is
            // selected.
            if (IsTakePossible())
            {
                var context = this.BlazorAppContext;
                TakeSubtree(branch, context.Selected.TreeNode.Id, matchingFilterOnly); // the UI has the information if some column in the tree is selected, so it has to pass the guid to take
            }
        }

        public void TakeSubtree(Branch branch, string guid, bool matchingFilterOnly = false)
        {
            var context = this.BlazorAppContext;
            // A filter-only take with no filter applied returns without sending a command or
            // touching isTakeInProgress.
            if (matchingFilterOnly && !context.HasAnyFilterApplied())
			{
                return;
			}
            isTakeInProgress = true;

            try
            {
                // The command carries only this one guid, with UseRecursive set and the current
                // element and diagram filter queries attached; TakeQueryMatchingElementsOnly
                // limits it to elements that match them.
                System.Collections.Generic.List<string> guids = new System.Collections.Generic.List<string>() { guid };

                var usePostCmd = new ClientPostCommand
                {
                    Branch = branch,
                    DiagramsQuery = context.ImpactedDiagrams.FilterQuery,
                    ElementsQuery = context.ImpactedElements.FilterQuery,
                    Elements = guids,
                    IgnoreLargeValues = false,
                    Reset = false,
                    TakeQueryMatchingElementsOnly = matchingFilterOnly,
                    UseRecursive = true,
                    UseAll = false
                };
                UseResponse response = this.BlazorAppContext.MergeController.UseFromBranch(usePostCmd);

                // The viewers are reloaded only when the merge controller reports affected
                // entries, so a take that changes nothing triggers no refresh.
                if (response.MergeEntriesAffected.Any())
                {
                    this.BlazorAppContext.LoadService.ReloadDiagramViewer();
                    this.BlazorAppContext.RefreshService.RefreshTreeViewer();
                    this.BlazorAppContext.RefreshService.RefreshPropertyViewer();
                }
			} catch (Exception ex) {
                // Failures are logged as warnings and not rethrown, and finally clears the flag so
                // later takes are not blocked.
                logger.LogWarning(ex, ex.Message);
            } finally {
                isTakeInProgress = false;
			}
        }

        private string GetTakeSubtreeTooltip(bool takeQueryMatchingElementsOnly)
		{
            // The false variant describes taking all children, and the true variant only children
            // that match the filter queries.
            return "Take all changes made in the element that is currenty selected in the Tree Viewer, " + (takeQueryMatchingElementsOnly ? "including only those children with their changes that match the currently set filter queries." : "including all children and their changes.");
        }

        private bool IsTakePossible()
        {
            var context = this.BlazorAppContext;
            // Reads the selection and perspective at call time, not their state at the last
            // render.
            return !isTakeInProgress && IsMergeMode() && context.Selected.HasTreeNode();
        }
    }
}
