/*
 * Code-behind for a list of impacted diagrams. On its first render it subscribes to refresh and
 * load events from the services on BlazorAppContext, and Dispose removes those same subscriptions.
 * A load event runs Load, which finds the diagram holding an element, records the selection, moves
 * the list to that diagram's page and expands it. Load also stores a selector that the next render
 * scrolls into view through JS. The context menu offers review actions that mark the diagram and
 * then ask the refresh service to update other views.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Blazor;
using AlraNex.Blazor.Components;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Impacted;
using AlraNex.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace AlraNex.Blazor.ImpactedLists
{
	public partial class DiagramList: IDisposable
	{
		[Inject]
		private ILogger<DiagramList> logger { get; set; }

		[Inject]
		private IJSRuntime JS { get; set; }

		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		private ContextMenu ContextMenu { get; set; }

		private DiffController diffController { get; set; }

		private List<ContextMenuItem> ContextMenuItems { get; set; } = new List<ContextMenuItem>();

		private string scrollIntoView { get; set; }

		private bool isLoading { get; set; }

		/// <summary>
		/// This method is called when instance is no longer needed
		/// so that's the place where object is cleared up
		/// </summary>
		void IDisposable.Dispose()
		{
			// The guard skips unsubscribing when the parameter was never set. The three handlers
			// removed here are the ones added on first render; left attached, the services' events
			// would keep this component referenced and keep calling it after disposal.
			if (BlazorAppContext is not null)
			{
				BlazorAppContext.RefreshService.OnRefreshImpactedDiagrams -= OnRefresh;
				BlazorAppContext.RefreshService.OnRefreshAll -= OnRefresh;
				BlazorAppContext.LoadService.OnLoadImpactedDiagrams -= OnLoadImpactedDiagrams;
			}

			BlazorAppContext = null;
			scrollIntoView = null;
			diffController = null;
		}

		/// <summary>
		/// Load is only reached through OnLoadImpactedDiagrams, which is subscribed here, so
		/// diffController is assigned before any Load runs.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender)
			{
				diffController = BlazorAppContext.DiffController;
				BlazorAppContext.RefreshService.OnRefreshImpactedDiagrams += OnRefresh;
				BlazorAppContext.RefreshService.OnRefreshAll += OnRefresh;
				BlazorAppContext.LoadService.OnLoadImpactedDiagrams += OnLoadImpactedDiagrams;
			}

			// Load sets scrollIntoView and then triggers a render, which lands here. The element
			// is scrolled within "#diagram_list" and the selector is cleared, so later renders
			// don't scroll again.
			if (!string.IsNullOrWhiteSpace(scrollIntoView))
			{
				await JS.InvokeVoidAsync("AlraNex.Helper.scrollIntoView", scrollIntoView, "#diagram_list");

				scrollIntoView = null;
			}

			await base.OnAfterRenderAsync(firstRender);
		}

		private void OnRefresh(object sender, EventArgs args)
		{
			// InvokeAsync puts StateHasChanged on the renderer's dispatcher, because these events
			// can be raised outside it.
			InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// The handler is async void to match the event signature, so Load must catch its own
		/// exceptions. Item1 to Item3 are passed in order as guid, diagramObject and diagramGuid.
		/// </summary>
		private async void OnLoadImpactedDiagrams(object sender, (string ImpactedElement, string Diagram, string SubElementGuid) args)
		{
			await Load(args.Item1, args.Item2, args.Item3);
		}

		private async Task Load(string guid, string diagramObject = null, string diagramGuid = null)
		{
			// A null or blank guid leaves the list and the selection untouched.
			if (!string.IsNullOrWhiteSpace(guid))
			{
				// This flag is shared with the delayed continuation below, so the loading
				// indicator appears only when Load takes longer than 250 ms.
				bool hasFinishedLoading = false;
				try
				{
					List<IChangeVm> impactedDiagrams = this.BlazorAppContext.Context.GetChangedDiagrams();
					if (impactedDiagrams == null)
					{
						// Returning here still runs the finally block, which resets isLoading and
						// re-renders.
						return;
					}

					// delay, so that isLoading doesn't flash everytime (and don't wait for it)
					_ = Task.Delay(250).ContinueWith(
						async (t) =>
					{
						if (!hasFinishedLoading)
						{
							isLoading = true;
						}
						await InvokeAsync(StateHasChanged);
					});

					string elementGuidForToggle = null;

					IChangeVm diagram;


					// With no diagramGuid, guid may be the diagram itself or an element on one.
					// With a diagramGuid, that diagram is looked up directly.
					if (string.IsNullOrWhiteSpace(diagramGuid))
					{
						// Find diagram from element's guid
						diagram = impactedDiagrams.Where(e => e.Guid == guid).FirstOrDefault();
						// Matches are diagrams containing guid, narrowed to those also holding
						// diagramObject when one is given. If narrowing finds none, any diagram
						// containing guid is accepted. Example: guid is on D1 and D2 and
						// diagramObject only on D2, so D2 is chosen; if diagramObject is on
						// neither, D1, the first, is chosen.
						if (diagram == null)
						{
							var elementOnDiagramWithoutPath = impactedDiagrams.Where(e => e.Elements.Contains(guid) && (string.IsNullOrEmpty(diagramObject) || e.Elements.Contains(diagramObject)));
							// Several matches are only logged; the first one is still used.
							if (elementOnDiagramWithoutPath.Count() > 1)
							{
								logger.LogDebug($"Element found on more than 1 diagram, namely on {elementOnDiagramWithoutPath.Count()} diagrams: {guid}");
							}
							else if (!elementOnDiagramWithoutPath.Any())
							{
								elementOnDiagramWithoutPath = impactedDiagrams.Where(e => e.Elements.Contains(guid));
							}

							diagram = elementOnDiagramWithoutPath.FirstOrDefault();
							if (diagram != null)
							{
								// An element found on a diagram becomes the sub-element to toggle;
								// when guid was the diagram itself, no sub-element is set.
								elementGuidForToggle = guid;
							}
						}
					}
					else
					{
						// Find the given diagram and the specified diagram object
						diagram = impactedDiagrams.Where(e => e.Guid == diagramGuid).FirstOrDefault();
						if (diagram != null)
						{
							// diagramObject takes precedence over guid as the sub-element; if the
							// diagram holds neither, the sub-element stays null.
							if (diagram.Elements.Contains(diagramObject))
							{
								elementGuidForToggle = diagramObject;
							}
							else if (diagram.Elements.Contains(guid))
							{
								elementGuidForToggle = guid;
							}
						}
					}

					// The selected diagram is kept when nothing was found, but SubElement is
					// always overwritten, possibly with null.
					if (!string.IsNullOrWhiteSpace(diagram?.Guid))
					{
						this.BlazorAppContext.Selected.ImpactedDiagram = diagram?.Guid;
					}
					this.BlazorAppContext.Selected.SubElement = elementGuidForToggle;

					if (diagram != null)
					{
						ImpactedElementsQuery query = new ImpactedElementsQuery() { Mode = QueryMode.Diagram };
						query.ItemsPerPage = 50;   // Currently this is hardcoded
						// The list's current filter, flags, query text and sort are copied so the
						// computed page matches what the list actually shows.
						ImpactedElementsQuery impactedDiagramsFilterQuery = this.BlazorAppContext.ImpactedDiagrams.FilterQuery;
						if (impactedDiagramsFilterQuery != null)
						{
							query.Filter = impactedDiagramsFilterQuery.Filter;
							query.DisplayFlags = impactedDiagramsFilterQuery.DisplayFlags;
							query.QueryString = impactedDiagramsFilterQuery.QueryString;
							query.Sort = impactedDiagramsFilterQuery.Sort;
						}

						var response = this.diffController.ImpactedDiagramsGetPageForElement(query, diagram.Guid, false);
						// Example: a response Page of 0 becomes page 1, and a negative value is
						// clamped to 1.
						int newPage = Math.Max(response.Page + 1, 1);
						BlazorAppContext.ImpactedDiagrams.Page = newPage;
						await BlazorAppContext.ImpactedDiagrams.PerformSearch(newPage);

						// Scroll into view
						scrollIntoView = $"#diagram_list [data-element-guid='{guid}']";
					}

					if (diagram != null)
					{
						// Expand the diagram itself
						this.BlazorAppContext.ImpactedDiagrams.ExpandGroupingElement(diagram.Guid);
					}

					await InvokeAsync(StateHasChanged);
				}
				catch (Exception ex)
				{
					// Errors are logged rather than rethrown, since the async void caller cannot
					// observe them.
					logger.LogWarning(ex, ex.Message);
				}
				finally
				{
					// Setting the flag here means a continuation that runs after completion leaves
					// isLoading false.
					hasFinishedLoading = true;
					isLoading = false;

					await InvokeAsync(StateHasChanged);
				}
			}
		}

		private async Task OnPageChanged(int page)
		{
			// Impacted is the same ImpactedDiagrams view model that Load searches.
			await this.Impacted.PerformSearch(page);
		}

		private void SelectDiagramInList(IChangeVm diagram, string elementGuid = "")
		{
			this.BlazorAppContext.LoadService.SelectElementOnDiagram(diagram, elementGuid);
		}

		private IAlraNexSession Session
		{
			get { return this.BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext(); }
		}

		private ImpactedVm Impacted
		{
			get { return this.BlazorAppContext.ImpactedDiagrams; }
		}

		private string AliasA
		{
			// "A" and "B" are the fallbacks when there is no active session or no alias is set.
			get { return Session?.AliasA ?? "A"; }
		}

		private string AliasB
		{
			get { return Session?.AliasB ?? "B"; }
		}

		private ImpactedService ImpactedService
		{
			get { return this.BlazorAppContext.ImpactedService; }
		}

		private bool HasSessionLoaded()
		{
			SessionState sessionState = this.BlazorAppContext.Context.UserSessionService.GetActiveSessionState();
			// This relies on the enum's numeric order: every state from Loaded through
			// DiagnosticsDone, inclusive, counts as loaded.
			return sessionState >= SessionState.Loaded && sessionState <= SessionState.DiagnosticsDone;
		}

		private async Task ToggleGroupingElement(IChangeVm diagram)
		{
			await this.Impacted.ToggleGroupingElement(diagram);
			// Re-render so the toggled expansion shows.
			StateHasChanged();
		}

		private bool IsReviewed(IChangeVm element)
		{
			return IsReviewed(element.Guid);
		}

		private bool IsReviewed(string guid)
		{
			return this.ImpactedService.IsReviewed(guid);
		}

		private string GetFormattedDiffState(IChangeVm diagram)
		{
			// The formatted state is recomputed against ImpactedElements on every call and then
			// read back from the diagram.
			ImpactedService.UpdateFormattedDiffStates(diagram, this.BlazorAppContext.ImpactedElements);
			return diagram.FormattedDiffState;
		}

		private bool IsGroupingElementExpanded(string guid)
		{
			// In diagrams-only mode nothing shows as expanded; otherwise only the diagram whose
			// properties are currently displayed does.
			if (this.BlazorAppContext.ImpactedDiagramsMode == ImpactedDiagramsMode.ShowDiagramsOnly)
			{
				return false;
			}

			return this.Impacted.PropertiesDisplayedForGuid == guid;
		}

		private async Task ShowContextMenu(IChangeVm diagram, MouseEventArgs args)
		{
			try
			{

				bool isReviewed = this.ImpactedService.IsReviewed(diagram.Guid);
				var hasFilter = this.Impacted.HasFilter();

				// Clearing the list each time the menu opens keeps items from an earlier diagram
				// from piling up.
				this.ContextMenuItems.Clear();

				var markAsReviewedMenuItem = this.ContextMenu.AddMarkAsReviewedItem(isReviewed, diagram.Guid);
				// The single-item entry is disabled for diagrams unmodified in both A and B.
				markAsReviewedMenuItem.Disabled = diagram.UnmodifiedInBoth;
				this.ContextMenuItems.Add(new ContextMenuItem()
				{
					Text = hasFilter ? "Mark Filtered Diagram as Reviewed" : "Mark Complete Diagram as Reviewed",
					Icon = "bi-check2-all",
					OnClick = async () => await MarkCompleteDiagramAsReviewed(diagram, true)
				});

				this.ContextMenuItems.Add(new ContextMenuItem()
				{
					Text = hasFilter ? "Mark Filtered Diagram as Unreviewed" : "Mark Complete Diagram as Unreviewed",
					Icon = "bi-check2-all",
					OnClick = async () => await MarkCompleteDiagramAsReviewed(diagram, false)
				});

				// With a filter active, the first two entries act on the filtered content, and
				// these two pass ignoreFilter so they cover the whole diagram.
				if (hasFilter)
				{
					this.ContextMenuItems.Add(new ContextMenuItem() { Separator = true });

					this.ContextMenuItems.Add(new ContextMenuItem()
					{
						Text = "Mark Complete Diagram as Reviewed",
						Icon = "bi-check2-all",
						OnClick = async () => await MarkCompleteDiagramAsReviewed(diagram, true, true)
					});

					this.ContextMenuItems.Add(new ContextMenuItem()
					{
						Text = "Mark Complete Diagram as Unreviewed",
						Icon = "bi-check2-all",
						OnClick = async () => await MarkCompleteDiagramAsReviewed(diagram, false, true)
					});
				}

				await this.ContextMenu.ShowAsync(args);

				// Selection runs on the thread pool without being awaited, after the menu is
				// shown.
				Task.Run(() => SelectDiagramInList(diagram));
			}
			catch (Exception ex)
			{
				logger.LogWarning(ex.Message);
			}
		}

		private async Task MarkCompleteDiagramAsReviewed(IChangeVm diagram, bool reviewed, bool ignoreFilter = false)
		{
			try
			{
				await this.BlazorAppContext.ImpactedService.MarkCompleteDiagramAsReviewed(
					reviewed,
					diagram.Guid,
					Impacted,
					ignoreFilter);

				// After marking, the impacted lists and the tree viewer are asked to refresh so
				// the new review state appears there.
				this.BlazorAppContext.RefreshService.RefreshImpacted();
				this.BlazorAppContext.RefreshService.RefreshTreeViewer();
			}
			catch (Exception ex)
			{
				// Failures are only logged; the review state may be left partly applied.
				logger.LogWarning(ex.Message);
			}
		}
	}
}
