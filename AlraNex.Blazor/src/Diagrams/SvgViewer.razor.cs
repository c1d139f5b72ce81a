/*
 * Shows one branch's diagram as raw SVG markup, with zoom, pan, centering and sync buttons, a
 * pop-out toggle, a Take/Remove dropdown, a change-count badge and a take-whole-diagram overlay.
 * Load fetches the SVG from DiagramService and sets one-shot flags (refresh, reset, center,
 * highlight, clear) instead of calling JavaScript directly. OnAfterRenderAsync runs
 * PerformPostRenderActions after each render, which consumes those flags once the new SVG is in
 * the page. Every viewer command goes through ExecuteCommand to the JS function
 * "AlraNex.SvgViewer.executeCommand", keyed by the normalized branch. Take-over actions call
 * DiagramController or MergeController and then ask LoadService to reload the viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.DiagramViewer;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace AlraNex.Blazor.Diagrams
{
    /// <summary>
    /// Blazor component with a hand-written render tree; state fields are changed by Load and the
    /// take-over handlers and read back in BuildRenderTree and PerformPostRenderActions.
    /// </summary>
    public class SvgViewer : ComponentBase, IDisposable
    {
        [Inject]
        private ILogger<SvgViewer> logger { get; set; }
        [Inject]
        private IJSRuntime JS { get; set; }
    
        [Parameter]
        public BlazorAppContext BlazorAppContext { get; set; }
        [Parameter]
        public Branch Branch { get; set; }
        [Parameter]
        public bool IsDiagramDisclaimerHidden { get; set; }
        [Parameter]
        public bool IsPopOutWindow { get; set; }
        [Parameter]
        public TinyKeyValueList<bool> IsPopOutOpened { get; set; }

        /// <summary>
        /// Set once in OnInitialized from the normalized branch and used as the id of the diagram
        /// container div.
        /// </summary>
        private string markupId = "";
        /// <summary>
        /// Guid last accepted by Load; a second Load with the same guid skips the SVG fetch unless
        /// force is true. It is cleared on session start so the next Load fetches again.
        /// </summary>
        private string previousDiagramGuid = "";

        /// <summary>
        /// While true, a spinner overlay is rendered; set before the new SVG is rendered and
        /// cleared after the post-render reset, or at once when centering is chosen.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// When true, the container gets the "locked" class and a wait tooltip, and a spinner image
        /// is rendered.
        /// </summary>
        private bool isTakeOverInProgress;

        private string svg = "";

        /// <summary>
        /// Count shown in the badge; refreshed from DiagramController.NumChanges after renders and
        /// set to zero by TakeOverAllDiagramChanges and on session start.
        /// </summary>
        private int numDiagramChanges;
        /// <summary>
        /// One-shot flags set by Load and consumed, then reset, by PerformPostRenderActions after
        /// the next render.
        /// </summary>
        private bool resetView;
        private bool centerElement;
        private bool refreshSvgViewer;
        private bool clearHighlight;

        /// <summary>
        /// Element to center on and highlight after the next render; set to null after it has been
        /// highlighted.
        /// </summary>
        private string elementToHighlight;
        /// <summary>
        /// Guid of the diagram whose SVG is shown; set only when Load found a non-empty SVG, and
        /// used for change counts and take-all.
        /// </summary>
        private string currentDiagramGuid;
        
        /// <summary>
        /// On first render each viewer stores itself under its Branch here when it is in a pop-out
        /// window, and in main otherwise.
        /// </summary>
        private TinyKeyValueList<SvgViewer> popouts = new TinyKeyValueList<SvgViewer>(3);
        private TinyKeyValueList<SvgViewer> main = new TinyKeyValueList<SvgViewer>(3);

        /// <summary>
        /// True when svg is null, empty or whitespace; it disables every toolbar button and turns
        /// ExecuteCommand into a no-op.
        /// </summary>
        private bool AreButtonsDisabled => !HasSvg();
       
        /// <summary>
        /// Sequence numbers are fixed literals per call site, which Blazor's diffing relies on; a
        /// new element needs its own unused number rather than a renumbering of existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // E.g. for Branch.B the class is "svg-viewer height-limited no-padding branch-b", plus
            // "has-diagram" once an SVG is loaded.
            __builder.AddAttribute(1, "class", 
                $"svg-viewer height-limited no-padding " 
                + $"branch-{Branch.ToString().ToLower()} " 
                + $"{(string.IsNullOrWhiteSpace(svg) ? "" : "has-diagram")}");
            
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", $"height-limited svg-diagram-container {(isTakeOverInProgress ? "locked" : "")}");
            __builder.AddAttribute(4, "id", markupId);
            __builder.AddAttribute(5, "data-branch", Utils.Normalize(Branch));
            __builder.AddAttribute(6, "title", isTakeOverInProgress ? "Please wait for the taking to finish" : "");

            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", $"btn-group svg-buttons {(string.IsNullOrWhiteSpace(svg) ? "" : "has-diagram")}");
            __builder.AddAttribute(9, "id", "svg-btn");
            __builder.AddAttribute(10, "role", "group");

            __builder.OpenElement(11, "a");
            __builder.AddAttribute(12, "type", "button");
            __builder.AddAttribute(13, "class", $"btn btn-default {(AreButtonsDisabled ? "disabled" : "")}");
            // Stopping propagation and preventing the default keeps a toolbar click from reaching
            // the diagram container beneath or following the anchor.
            __builder.AddEventStopPropagationAttribute(14, "onclick", true);
            __builder.AddEventPreventDefaultAttribute(15, "onclick", true);
            // The button passes no argument, so ignoreSiblingPropagation is false, unlike the
            // post-render reset, which passes true.
            __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ResetView()));
            __builder.AddAttribute(17, "disabled", AreButtonsDisabled);
            __builder.AddAttribute(18, "title", "Reset");
            __builder.AddMarkupContent(19, "<i class=\"bi bi-arrow-repeat\"></i>");
            __builder.CloseElement();
            
            __builder.AddMarkupContent(20, "\n            ");
            
            __builder.OpenElement(21, "a");
            __builder.AddAttribute(22, "type", "button");
            __builder.AddAttribute(23, "class", $"btn btn-default {(AreButtonsDisabled ? "disabled" : "")}");
            __builder.AddEventStopPropagationAttribute(24, "onclick", true);
            __builder.AddEventPreventDefaultAttribute(25, "onclick", true);
            __builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZoomOut()));
            __builder.AddAttribute(27, "disabled", AreButtonsDisabled);
            __builder.AddAttribute(28, "title", "Zoom out");
            __builder.AddMarkupContent(29, "<i class=\"bi bi-zoom-out\"></i>");
            __builder.CloseElement();
            
            __builder.AddMarkupContent(30, "\n            ");
            
            __builder.OpenElement(31, "a");
            __builder.AddAttribute(32, "type", "button");
            __builder.AddAttribute(33, "class", $"btn btn-default {(AreButtonsDisabled ? "disabled" : "")}");
            __builder.AddEventStopPropagationAttribute(34, "onclick", true);
            __builder.AddEventPreventDefaultAttribute(35, "onclick", true);
            __builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZoomIn()));
            __builder.AddAttribute(37, "disabled", AreButtonsDisabled);
            __builder.AddAttribute(38, "title", "Zoom in");
            __builder.AddMarkupContent(39, "<i class=\"bi bi-zoom-in\"></i>");
            __builder.CloseElement();
            
            __builder.AddMarkupContent(40, "\n            ");
            
            __builder.OpenElement(41, "a");
            __builder.AddAttribute(42, "type", "button");
            __builder.AddAttribute(43, "class", $"btn btn-default {(AreButtonsDisabled ? "disabled" : "")}");
            __builder.AddEventStopPropagationAttribute(44, "onclick", true);
            __builder.AddEventPreventDefaultAttribute(45, "onclick", true);
            // Called with no element, so the empty guid goes to the JS command, which decides what
            // the selected element is.
            __builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CenterElement()));
            __builder.AddAttribute(47, "disabled", AreButtonsDisabled);
            __builder.AddAttribute(48, "title", "Center selected element");
            __builder.AddMarkupContent(49, "<i class=\"bi bi-arrows-move\"></i>");
            __builder.CloseElement();

            // Synchronize and the pop-out toggle are rendered only in the main window, not inside
            // a pop-out.
            if (!IsPopOutWindow)
            {
                __builder.OpenElement(50, "a");
                __builder.AddAttribute(51, "type", "button");
                __builder.AddAttribute(52, "class", $"btn btn-default {(AreButtonsDisabled ? "disabled" : "")}");
                __builder.AddEventStopPropagationAttribute(53, "onclick", true);
                __builder.AddEventPreventDefaultAttribute(54, "onclick", true);
                __builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Synchronize()));
                __builder.AddAttribute(56, "disabled", AreButtonsDisabled);
                __builder.AddAttribute(57, "title", "Synchronize zoom and pan");
                __builder.AddMarkupContent(58, "<i class=\"bi bi-arrow-left-right\"></i>");
                __builder.CloseElement();
                
                __builder.OpenElement(59, "a");
                __builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TogglePopOutWindow()));
                // The shared IsPopOutOpened entry for this branch drives the class, the tooltip
                // and the icon; TogglePopOutWindow and the close callback update it.
                __builder.AddAttribute(61, "class", $"btn btn-default {(IsPopOutOpened[Branch] ? "popup-opened" : "")}");
                __builder.AddAttribute(62, "title", $"{(IsPopOutOpened[Branch] ? "Close popup window" : "Open in popup window")}");
                __builder.OpenElement(63, "i");
                __builder.AddAttribute(64, "class", $"bi {(IsPopOutOpened[Branch] ? "bi-x-lg" : "bi-box-arrow-up-right")}");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            
            __builder.CloseElement();

            // Spinner shown over the diagram while a take-over is marked in progress.
            if (isTakeOverInProgress)
            {
                __builder.AddMarkupContent(65, "<img class=\"loading-spinner ajax-loader\" src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" alt>");
            }

            if (!IsPopOutWindow)
            {
                __builder.OpenElement(66, "div");
                __builder.AddAttribute(67, "class", "use-buttons");

                // ShowUseButtons returns false when only branch A is shown or when no take-over
                // type is allowed for the current selection, so the dropdown is left out.
                if (ShowUseButtons())
                {
                    __builder.OpenElement(68, "div");
                    __builder.AddAttribute(69, "class", "dropdown dropup");

                    __builder.OpenElement(70, "button");
                    __builder.AddAttribute(71, "class", "useButton on-diagram");
                    __builder.AddAttribute(72, "type", "button");
                    __builder.AddAttribute(73, "id", "dropdownMenuButton");
                    __builder.AddAttribute(74, "data-bs-toggle", "dropdown");
                    __builder.AddAttribute(75, "aria-haspopup", "true");
                    __builder.AddAttribute(76, "aria-expanded", "true");
                    // On the merged diagram the actions remove changes; on every other branch they
                    // take them.
                    __builder.AddAttribute(77, "title", $"{(IsMergeDiagram() ? "Remove..." : "Take...")}");
                    __builder.AddContent(78, $"{(IsMergeDiagram() ? "Remove" : "Take")}");
                    __builder.CloseElement();
                    
                    __builder.AddMarkupContent(79, "\n\t\t\t\t\t\t");
                    
                    __builder.OpenElement(80, "div");
                    __builder.AddAttribute(81, "class", "dropdown-menu diagram-buttons");
                    __builder.AddAttribute(82, "aria-labelledby", "dropdownMenuButton");

                    // One dropdown item per TakeOverButtonTypes value that IsTakeOverAllowed
                    // accepts; each check queries DiagramController again.
                    foreach (TakeOverButtonTypes buttonType in Enum.GetValues(typeof(TakeOverButtonTypes)))
                    {
                        if (!IsTakeOverAllowed(buttonType))
                        {
                            continue;
                        }
                        
                        __builder.OpenElement(83, "button");
                        __builder.AddAttribute(84, "type", "button");
                        __builder.AddAttribute(85, "class", "dropdown-item useButton on-diagram");
                        __builder.AddAttribute(86, "title", $"{GetTakeOverButtonTooltip(buttonType)}");
                        // The foreach variable is fresh on each iteration, so each item's lambda
                        // keeps its own button type.
                        __builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { TakeOverDiagramChange(buttonType); }));
                        __builder.OpenElement(88, "i");
                        __builder.AddAttribute(89, "class", $"bi {(IsMergeDiagram() ? "bi-x" : "bi-check2")}");
                        __builder.CloseElement();
                        
                        __builder.AddMarkupContent(90, "\n\t\t\t\t\t\t\t\t\t\t");
                        
                        __builder.OpenElement(91, "span");
                        __builder.AddContent(92, $"{GetTakeOverButtonCaption(buttonType)}");
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                __builder.CloseElement();
            }

            if (isLoading)
            {
                __builder.AddMarkupContent(93, "<div class=\"spinner-wrapper\"><div class=\"spinner\"><img class=\"ajax-loader\" src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" alt></div></div>");
            }

            // The SVG string is inserted as raw markup without HTML encoding, so the JS viewer can
            // work on real SVG elements.
            __builder.AddContent(94, (MarkupString)svg);

            // The badge is hidden when only branch A is shown; e.g. a count of 1 gives the tooltip
            // "1 change compared to Merge Preview".
            if (!BlazorAppContext.Context.ShowOnlyBranchA && numDiagramChanges > 0)
            {
                __builder.OpenElement(95, "span");
                __builder.AddAttribute(96, "class", "number-of-changes-label badge");
                __builder.AddAttribute(97, "title", $"{numDiagramChanges} {(numDiagramChanges == 1 ? "change" : "changes")} compared to Merge Preview");
                __builder.AddContent(98, numDiagramChanges);
                __builder.CloseElement();
            }

            // Whole-diagram take-over is offered only in merge mode, on a non-merged branch, with
            // a loaded SVG and at least one change.
            if (IsTakeOverAllButtonsOverlayShown())
            {
                __builder.OpenElement(99, "div");
                __builder.AddAttribute(100, "class", "take-over-buttons-overlay");
                __builder.OpenElement(101, "button");
                __builder.AddAttribute(102, "class", "useButton on-diagram");
                __builder.AddAttribute(103, "type", "button");
                __builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TakeOverAllDiagramChanges));
                __builder.AddAttribute(105, "title", $"Take over the complete diagram from {GetAlias()} (including its properties) at once");
                __builder.AddMarkupContent(106, "\n\t\t\t\t\tTake Diagram ");
                __builder.AddContent(107, $"{GetAlias()}");
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();
            __builder.CloseElement();
        }
        
        /// <summary>
        /// Drops the references to the shared pop-out state, the SVG string, the registries and the
        /// guids.
        /// </summary>
        public void Dispose()
        {
            IsPopOutOpened = null;
            svg = null;
            popouts = null;
            main = null;
            elementToHighlight = null;
            currentDiagramGuid = null;
        }

        /// <summary>
        /// Computed once, so markupId keeps the branch this instance had when it was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            markupId = $"branch{Utils.Normalize(Branch)}Diagram";
        }

        /// <summary>
        /// The first render loads the selected diagram, subscribes to session loading and registers
        /// the instance. Every render then runs the queued post-render actions.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await PerformInitialSelection();

                // On session start, all displayed state is cleared and previousDiagramGuid is
                // reset, so the next Load fetches again; no re-render is requested here.
                BlazorAppContext.RefreshService.OnSessionStartedLoading += (sender, args) =>
                {
                    svg = "";
                    numDiagramChanges = 0;
                    isTakeOverInProgress = false;
                    previousDiagramGuid = "";
                    elementToHighlight = "";
                    currentDiagramGuid = "";
                };
                
                (IsPopOutWindow ? popouts : main)[Branch] = this;
            }
            
            await PerformPostRenderActions();
            await base.OnAfterRenderAsync(firstRender);
        }
        
        /// <summary>
        /// Loads the diagram impacted by the current selection, if there is one; otherwise the
        /// viewer stays empty.
        /// </summary>
        private async Task PerformInitialSelection()
        {
            SelectionVm selected = BlazorAppContext.Selected;

            if (selected.HasImpactedDiagram())
            {
                await Load(selected.ImpactedDiagram);
            }
        }

        /// <summary>
        /// Order matters: the JS viewer is refreshed before reset or centering so they act on the
        /// new SVG, and centering reads elementToHighlight before the highlight step sets it to
        /// null.
        /// </summary>
        private async Task PerformPostRenderActions()
        {
            // Number of diagram changes may change during MICO check, wherein semantic information is not yet available
            if (!string.IsNullOrWhiteSpace(currentDiagramGuid) 
                && BlazorAppContext.Context.GetActivePreMergeContext() != null)
            {
                // Queried after every render while a diagram is shown and a pre-merge context is
                // active; a re-render is requested only when the count differs, which prevents an
                // endless render loop.
                int numChanges = BlazorAppContext.DiagramController.NumChanges(Branch, currentDiagramGuid);

                if (numChanges != numDiagramChanges)
                {
                    numDiagramChanges = numChanges;
                    StateHasChanged();
                }
            }

            if (refreshSvgViewer)
            {
                // The flag is cleared before the await, so a render that happens during the JS
                // call does not start a second refresh.
                refreshSvgViewer = false;
                
                try
                {
                    await JS.InvokeVoidAsync("AlraNex.SvgViewer.refreshSvgViewer", Utils.Normalize(Branch));
                }
                catch (Exception e)
                {
                    // JS interop failures are logged as warnings and not rethrown, so a failed
                    // refresh does not break rendering.
                    logger.LogWarning(e, e.Message);
                }
            }
            
            if (resetView)
            {
                resetView = false;
                // The reset skips sibling propagation, and the spinner is hidden only once the
                // reset has run.
                await ResetView(true);
                isLoading = false;
                await InvokeAsync(StateHasChanged);
            }
            
            if (centerElement)
            {
                centerElement = false;
                // Centers on the pending element with both propagation flags true, then
                // re-renders.
                await CenterElement(elementToHighlight, true, true);
                await InvokeAsync(StateHasChanged);
            }
            
            // Highlighting runs after centering and clears the field, so it happens once per Load.
            if (!string.IsNullOrWhiteSpace(elementToHighlight))
            {
                BlazorAppContext.DiagramService.Highlight(elementToHighlight);
                elementToHighlight = null;
            }

            if (clearHighlight)
            {
                BlazorAppContext.DiagramService.ClearHighlight();
                clearHighlight = false;
            }
        }
                
        /// <summary>
        /// E.g. Load("g1") twice in a row fetches only on the first call; the second still sets the
        /// highlight target and queues a reset or a centering. Passing force true fetches again.
        /// </summary>
        public async Task Load(string diagramGuid, string subElementGuid = null, bool force = false)
        {
            // Shows a white 'loading' screen
            await InvokeAsync(StateHasChanged);
            
            if (force || diagramGuid != previousDiagramGuid)
            {
                previousDiagramGuid = diagramGuid;

                // Clear the highlight if no Svg exists
                string newSvg = BlazorAppContext.DiagramService.GetSvg(diagramGuid, Branch);
                
                // previousDiagramGuid is already updated, but svg and currentDiagramGuid keep
                // their old values; the method returns before any reset or centering is queued.
                if (string.IsNullOrWhiteSpace(newSvg))
                {
                    clearHighlight = true;
                    await InvokeAsync(StateHasChanged);
                    return;
                }
                
                // Two renders follow: one with the spinner, then one with the new SVG, after which
                // the next post-render pass refreshes the JS viewer.
                isLoading = true;
                await InvokeAsync(StateHasChanged);

                currentDiagramGuid = diagramGuid;
                svg = newSvg;
                await InvokeAsync(StateHasChanged);
                refreshSvgViewer = true; // Init on the next render cycle so that the svg has rendered
            }

            // An explicit sub-element wins; otherwise the element highlighted in the current
            // selection is used, which may be null.
            elementToHighlight = subElementGuid ?? BlazorAppContext.Selected.HighlightedElement;
           
            AlraNexConstants.SyncBy syncBy = BlazorAppContext.DiagramService.GetSyncBySetting();

            // With sync by selected element and an element to show, the view centers on it and the
            // spinner is dropped at once; otherwise the view is reset after render.
            if (syncBy == AlraNexConstants.SyncBy.SelectedElement && elementToHighlight != null)
            {
                isLoading = false;
                await InvokeAsync(StateHasChanged);
                centerElement = true;
            }
            else
            {
                resetView = true;
            }
        }
        
        /// <summary>
        /// Empties the SVG, which disables the buttons. previousDiagramGuid is kept, so reloading
        /// the same guid afterwards needs force.
        /// </summary>
        public async Task Reset()
        {
            svg = "";
            isLoading = false;
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Forwards ignoreSiblingPropagation to JS: the toolbar passes false and the post-render
        /// reset passes true.
        /// </summary>
        public async Task ResetView(bool ignoreSiblingPropagation = false)
        {
            await ExecuteCommand("reset", "", null, false, ignoreSiblingPropagation);
        }
        
        public async Task ZoomOut()
        {
            await ExecuteCommand("zoomOut", "", null, false, false);
        }
        
        public async Task ZoomIn()
        {
            await ExecuteCommand("zoomIn", "", null, false, false);
        }
        
        public async Task CenterElement(string element = "", bool stopPropagation = false, bool ignoreSiblingPropagation = false)
        {
            await ExecuteCommand("centerElement", element, null, stopPropagation, ignoreSiblingPropagation);
        }

        public async Task Synchronize()
        {
            await ExecuteCommand("synchronize", "", null, false, false);
        }
        
        /// <summary>
        /// With a WindowProvider, a native pop-out window is opened or closed and IsPopOutOpened is
        /// updated; without one, the toggle is handed to JS with the normalized branch, the branch
        /// name and the context's hash code.
        /// </summary>
        private async Task TogglePopOutWindow()
        {
            await Task.Run(() => 
            {
                InvokeAsync(async () =>
                {
                    try
                    {
                        IWindowProvider windowProvider = BlazorAppContext.Context.WindowProvider;

                        if (windowProvider != null)
                        {
                            if (IsPopOutOpened[Branch])
                            {
                                windowProvider.ClosePopOutWindow(Branch);
                                IsPopOutOpened[Branch] = false;
                            }
                            else
                            {
                                windowProvider.OpenPopOutWindow(BlazorAppContext.Context.LoggerFactory, Branch, BlazorAppContext);
                                // When the window is closed from outside, the flag is reset and
                                // the viewer refreshed so the toolbar icon switches back.
                                windowProvider.OnClosePopOutWindow(Branch, () =>
                                {
                                    IsPopOutOpened[Branch] = false;
                                    BlazorAppContext.RefreshService.RefreshDiagramViewer();
                                });
                                IsPopOutOpened[Branch] = true;   
                            }
                            
                            // The viewer is refreshed after either toggle so the button state
                            // matches IsPopOutOpened.
                            BlazorAppContext.RefreshService.RefreshDiagramViewer();
                            return;
                        }

                        int BlazorAppContextHashCode = BlazorAppContext.GetHashCode();
                        await JS.InvokeVoidAsync("AlraNex.SvgViewer.togglePopOutWindow", 
                            Utils.Normalize(Branch), Branch.ToString(), BlazorAppContextHashCode);
                    }
                    catch (Exception e)
                    {
                        logger.LogWarning(e, e.Message);
                    }
                });
                
            });
        }

        private bool IsBranchBDiagram()
        {
            return Branch == Branch.B;
        }

        private bool IsMergeDiagram()
        {
            return Branch == Branch.Merged;
        }

        private string GetAlias()
        {
            return Branch.ToString();
        }

        /// <summary>
        /// E.g. Both with a selected element and diagram object sends two ids; a type whose
        /// selection part is missing adds nothing, and an empty list sends no request.
        /// </summary>
        private void TakeOverDiagramChange(TakeOverButtonTypes type)
        {
            BlazorAppContext blazorAppContext = BlazorAppContext;
            List<string> elementsToTakeOver = new List<string>();
            
            if (type == TakeOverButtonTypes.Element || type == TakeOverButtonTypes.Both)
            {
                if (blazorAppContext.Selected.HasDiagramElement())
                {
                    elementsToTakeOver.Add(blazorAppContext.Selected.DiagramElement);
                }
            }
            
            if (type == TakeOverButtonTypes.DiagramRepresentation || type == TakeOverButtonTypes.Both)
            {
                if (blazorAppContext.Selected.HasDiagramObject())
                {
                    elementsToTakeOver.Add(blazorAppContext.Selected.DiagramObject);
                }
            }
            
            if (elementsToTakeOver.Any())
            {
                TakeOverDiagramChangesPostCommand request = new TakeOverDiagramChangesPostCommand
                {
                    Branch = Branch, 
                    IdsToTakeOver = elementsToTakeOver.ToArray()
                };
                
                // Marks the session as changed before the controller call, then reloads the
                // diagram and refreshes the tree so both show the result.
                BlazorAppContext.Context.SetHasUserChanges();
                UseResponse response = BlazorAppContext.DiagramController.TakeOverDiagramChanges(request);
                BlazorAppContext.LoadService.ReloadDiagramViewer();
                BlazorAppContext.RefreshService.RefreshTreeViewer();
            }
        }

        private void TakeOverAllDiagramChanges()
        {
            BlazorAppContext blazorAppContext = BlazorAppContext;
            // The count is zeroed first, so the overlay disappears on the next render before fresh
            // counts arrive.
            numDiagramChanges = 0;
            
            // Takes the current diagram and its contents recursively from this branch, limited by
            // the impacted element and diagram filter queries.
            ClientPostCommand takeCommand = new ClientPostCommand
            {
                Branch = Branch,
                UseAll = false,
                Elements = new [] {currentDiagramGuid},
                UseRecursive = true,
                TakeQueryMatchingElementsOnly = false,
                ElementsQuery = blazorAppContext.ImpactedElements.FilterQuery,
                DiagramsQuery = blazorAppContext.ImpactedDiagrams.FilterQuery
            };
            
            BlazorAppContext.MergeController.UseFromBranch(takeCommand);
            BlazorAppContext.LoadService.ReloadDiagramViewer();
        }

        private bool IsTakeOverAllButtonsOverlayShown()
        {
            return IsMergeMode() && !IsMergeDiagram() && numDiagramChanges > 0 && HasSvg();
        }
        
        private bool HasSvg()
        {
            return !string.IsNullOrWhiteSpace(svg);
        }

        /// <summary>
        /// Only BlazorAppContext is null-checked; Context and SessionFileManager must be set.
        /// </summary>
        private IAlraNexSession Session => BlazorAppContext?.Context.SessionFileManager.GetActiveSessionContext();

        private bool IsMergeMode()
        {
            return Session != null 
                   && Session.UIConfiguration != null 
                   && Session.UIConfiguration.Perspective == Backend.DataContracts.Models.Configurations.PerspectiveEnum.Merge;
        }
        
        /// <summary>
        /// Returns false when no diagram element is selected. Otherwise the controller is asked on
        /// each call and the flag for the requested type is picked; an unknown type is logged and
        /// returns false.
        /// </summary>
        private bool IsTakeOverAllowed(TakeOverButtonTypes type)
        {
            BlazorAppContext blazorAppContext = BlazorAppContext;
            bool result = false;
            
            if (blazorAppContext.Selected.HasDiagramElement())
            {
                IsTakeOverAllowedResponse response = BlazorAppContext.DiagramController.IsTakeOverAllowed(Branch, blazorAppContext.Selected.DiagramElement, blazorAppContext.Selected.DiagramObject);

                switch (type)
                {
                    case TakeOverButtonTypes.Element:
                        result = response.IsElementAllowed;
                        break;
                    case TakeOverButtonTypes.DiagramRepresentation:
                        result = response.IsDiagramRepresentationAllowed;
                        break;
                    case TakeOverButtonTypes.Both:
                        result = response.IsBothAllowed;
                        break;
                    default:
                        logger.LogWarning($"Could not determine result for unknown TakeOverButtonType '{type}'.");
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Re-renders so the Take/Remove dropdown reflects the newly clicked element.
        /// </summary>
        public void OnElementClicked()
        {
            StateHasChanged();
        }
        
        /// <summary>
        /// E.g. Element on branch B gives "Take Element"; Both on the merged branch gives "Remove
        /// both the Element and Diagram Representation".
        /// </summary>
        private string GetTakeOverButtonTooltip(TakeOverButtonTypes type)
        {
            return $"{(IsMergeDiagram() ? "Remove" : "Take")} {(type == TakeOverButtonTypes.Both ? "both the Element and Diagram Representation" : GetTakeOverButtonCaption(type))}";
        }
        
        /// <summary>
        /// Only DiagramRepresentation gets a spaced caption; every other value uses its enum name.
        /// </summary>
        private string GetTakeOverButtonCaption(TakeOverButtonTypes type)
        {
            switch (type)
            {
                case TakeOverButtonTypes.DiagramRepresentation:
                    return "Diagram Representation";
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// Returns true as soon as any button type is allowed, so later types are not queried.
        /// </summary>
        private bool ShowUseButtons()
        {
            if (BlazorAppContext.Context.ShowOnlyBranchA)
            {
                return false;
            }
            
            foreach (TakeOverButtonTypes taken in Enum.GetValues(typeof(TakeOverButtonTypes)))
            {
                if (IsTakeOverAllowed(taken))
                {
                    return true;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Does nothing while no SVG is loaded. Otherwise the normalized branch, command, guid,
        /// data and both propagation flags are passed to JS in that order, and errors are logged
        /// without being rethrown.
        /// </summary>
        public async Task ExecuteCommand(string command, string guid = "", object data = null, bool stopPropagation = false, bool ignoreSiblingPropagation = true)
        {
            if (AreButtonsDisabled) return;
            
            try
            {
                await JS.InvokeVoidAsync("AlraNex.SvgViewer.executeCommand", Utils.Normalize(Branch),
                    command, guid, data, stopPropagation, ignoreSiblingPropagation);
            }
            catch (Exception e)
            {
                logger.LogWarning(e, e.Message);
            }
        }
    }
}
