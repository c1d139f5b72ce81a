/*
 * Renders the filter input for an impacted elements or diagrams list, with an autocomplete hint
 * list and buttons to apply, inspect, clear and run the filter, the Filters child component and a
 * bulk review toggle. Typing writes the text into the ImpactedVm and asks a JavaScript filter
 * module for hints. Arrow keys move the selection, Tab applies it, Escape closes the list, and
 * Enter or the search button runs the search through the view model and reloads the tree viewer.
 * After the first render the component subscribes to refresh events for its mode and hands the
 * JavaScript module a .NET reference. Through that reference the module calls ApplySelectedHint
 * and FetchPropertyValueHints, and Dispose removes the subscriptions and releases the reference.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Models.Impacted;
using AlraNex.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AlraNex.Blazor.Views.ImpactedLists;

namespace AlraNex.Blazor.ImpactedLists
{
	public class FilterPanel : ComponentBase, IDisposable
	{
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "filter-panel p-1");
			__builder.AddAttribute(2, "style", "display: flex;");
			__builder.OpenElement(3, "label");
			__builder.AddAttribute(4, "class", "search-label");
			__builder.AddAttribute(5, "style", "flex: 1;");
			// The inspect and clear actions need non-whitespace pending text, and the apply tick
			// additionally needs HasPendingChange.
			if (!string.IsNullOrWhiteSpace(Impacted.PendingFilterString))
			{
				if (Impacted.HasPendingChange)
				{
					__builder.OpenElement(6, "span");
					__builder.AddAttribute(7, "class", "action apply-filter");
					__builder.AddAttribute(8, "title", "Apply Filter");
					__builder.OpenElement(9, "i");
					__builder.AddAttribute(10, "class", "bi bi-check");
					__builder.AddEventStopPropagationAttribute(11, "onclick", true);
					__builder.AddEventPreventDefaultAttribute(12, "onclick", true);
					__builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PerformSearch));
					__builder.CloseElement();
					__builder.CloseElement();
				}

				__builder.OpenElement(14, "span");
				__builder.AddAttribute(15, "class", "action inspect-filter-button");
				__builder.AddAttribute(16, "title", "Inspect");
				__builder.OpenElement(17, "i");
				__builder.AddAttribute(18, "class", "bi bi-eye-fill");
				__builder.AddEventStopPropagationAttribute(19, "onclick", true);
				__builder.AddEventPreventDefaultAttribute(20, "onclick", true);
				__builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InspectCurrentFilterString));
				__builder.CloseElement();
				__builder.CloseElement();

				if (!Impacted.IsFilterDisabled)
				{
					__builder.OpenElement(22, "span");
					__builder.AddAttribute(23, "class", "clear-filter-button " + (Impacted.IsFilterDisabled ? "not-allowed" : ""));
					__builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Impacted.ClearFilter));
					__builder.AddAttribute(25, "title", "Clear Filter");
					__builder.AddMarkupContent(26, "×");
					__builder.CloseElement();
				}
			}

			__builder.OpenElement(27, "input");
			// The id comes from the mode name, so QueryMode.Element gives "filter-elements-input".
			__builder.AddAttribute(28, "id", "filter-" + Impacted.Mode.ToString().ToLower() + "s-input");
			__builder.AddAttribute(29, "type", "text");
			__builder.AddAttribute(30, "placeholder", "Search...");
			__builder.AddAttribute(31, "disabled", Impacted.IsFilterDisabled);
			// "pending" follows HasPendingChange, while the clear-button class follows
			// FilterString rather than the pending text.
			__builder.AddAttribute(32, "class", "form-control filter-panel-input " + (Impacted.HasPendingChange ? "pending" : "") + " " + (!string.IsNullOrWhiteSpace(Impacted.FilterString) ? "has-clear-filter-button" : ""));
			// Every keystroke updates FilterString and recomputes hints, while the onchange binder
			// below writes PendingFilterString only when the browser raises change.
			__builder.AddAttribute(33, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
			__builder.AddAttribute(34, "spellcheck", "false");
			__builder.AddAttribute(35, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDown));
			__builder.AddAttribute(36, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, e => OnBlur(e)));
			__builder.AddAttribute(37, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, e => OnFocus(e)));
			__builder.AddAttribute(38, "value", BindConverter.FormatValue(Impacted.PendingFilterString));
			__builder.AddAttribute(39, "onchange", EventCallback.Factory.CreateBinder(this, __value => Impacted.PendingFilterString = __value, Impacted.PendingFilterString));
			// Tells the renderer that the browser itself changes the value attribute through the
			// onchange binding.
			__builder.SetUpdatesAttributeName("value");
			__builder.AddElementReferenceCapture(40, __value => filterStringInput = __value);
			__builder.CloseElement();

			// The list is rendered only while hints is non-empty, so clearing hints is how the
			// list gets hidden.
			if (hints.Any())
			{
				__builder.OpenElement(41, "ul");
				__builder.AddAttribute(42, "class", "autocomplete-hints " + Impacted.Mode.ToString() + "s shadowed");
				if (IsShowingHintsFromHistory())
				{
					__builder.AddMarkupContent(43, "<li class=\"recent-filters\"><span>Recent Filters</span></li>");
				}

				foreach (var hint in hints)
				{
					__builder.OpenElement(44, "li");
					// Selection is matched by reference, so only the exact object held in
					// selectedHint is marked, not another hint with the same text.
					__builder.AddAttribute(45, "class", "hint text-ellipsis " + (hint.IsFromHistory ? "is-from-history" : "") + " " + (hint.HasDivider ? "hasDivider" : "") + " " + (ReferenceEquals(selectedHint, hint) ? "selected" : ""));
					__builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplyHintValue(hint)));
					__builder.OpenElement(47, "span");
					__builder.AddAttribute(48, "title", hint.Value);
					// GetHintDisplayValue HTML-encodes every text piece before it is wrapped as
					// raw markup.
					__builder.AddContent(49, new MarkupString(GetHintDisplayValue(hint.Value)));
					__builder.CloseElement();
					__builder.CloseElement();
				}

				__builder.CloseElement();
			}

			__builder.CloseElement();
			__builder.AddMarkupContent(50, "\n\n\t\n\t");
			__builder.OpenElement(51, "div");
			__builder.AddAttribute(52, "class", "dropdown filter-panel-buttons ms-1");
			__builder.OpenElement(53, "button");
			__builder.AddAttribute(54, "disabled", Impacted.IsFilterDisabled);
			__builder.AddAttribute(55, "class", "btn btn-default filter-button " + (Impacted.IsFilterDisabled ? "disabled" : "") + " " + (Impacted.HasPendingChange ? "pending" : ""));
			__builder.AddAttribute(56, "title", "Search");
			__builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Search));
			__builder.AddMarkupContent(58, "<i class=\"bi bi-search\"></i>");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(59, "\n\t\n\t\n\t");
			__builder.OpenComponent<Filters>(60);
			__builder.AddComponentParameter(61, "Impacted", Impacted);
			__builder.AddComponentParameter(62, "BlazorAppContext", BlazorAppContext);
			__builder.CloseComponent();
			__builder.AddMarkupContent(63, "\n\n\t\n\t");
			__builder.OpenElement(64, "div");
			__builder.AddAttribute(65, "class", "dropdown filter-panel-buttons");
			__builder.OpenElement(66, "button");
			// Review marks can only be toggled when filtering is enabled and the data holds at
			// least one ChangeVm.
			__builder.AddAttribute(67, "disabled", Impacted.IsFilterDisabled || !Impacted.Data.ChangeVms.Any());
			__builder.AddAttribute(68, "class", "btn btn-default toggle-review-button " + (Impacted.IsFilterDisabled || !Impacted.Data.ChangeVms.Any() ? "disabled" : ""));
			__builder.AddAttribute(69, "title", "Toggle review marks of all matching elements in the search result");
			__builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleReviewed));
			__builder.AddMarkupContent(71, "<i class=\"bi bi-check2-all\"></i>");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}

		#nullable disable
		[Inject]
		private ILogger<FilterPanel> logger { get; set; }

		[Inject]
		private IJSRuntime JS { get; set; }

		/// <summary>
		/// Holds hints unique by Value, in the order the JavaScript module returned them.
		/// </summary>
		private List<Hint> hints = [];

		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		[Parameter]
		public ImpactedVm Impacted { get; set; }

		/// <summary>
		/// Set to the first hint after each calculation, and null when no hints exist.
		/// </summary>
		private Hint selectedHint = null;

		DotNetObjectReference<FilterPanel> objRef;

		/// <summary>
		/// Assigned on first render before objRef is created, so JavaScript calls made through
		/// objRef find it set.
		/// </summary>
		private DiffController diffController;

		void IDisposable.Dispose()
		{
			// All three handlers are removed even though at most two were added; for a standard C#
			// event, removing a delegate that was never added has no effect.
			if (BlazorAppContext is not null)
			{
				BlazorAppContext.RefreshService.OnRefreshAll -= OnRefresh;
				BlazorAppContext.RefreshService.OnRefreshImpactedElements -= OnRefresh;
				BlazorAppContext.RefreshService.OnRefreshImpactedDiagrams -= OnRefresh;
			}

			BlazorAppContext = null;
			Impacted = null;
			diffController = null;
			hints = null;
			selectedHint = null;
			objRef?.Dispose();
			objRef = null;
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender)
			{
				diffController = BlazorAppContext.DiffController;

				BlazorAppContext.RefreshService.OnRefreshAll += OnRefresh;

				// A mode other than Element or Diagram is refreshed only by OnRefreshAll.
				if (this.Impacted.Mode == QueryMode.Element)
				{
					BlazorAppContext.RefreshService.OnRefreshImpactedElements += OnRefresh;
				}
				else if (this.Impacted.Mode == QueryMode.Diagram)
				{
					BlazorAppContext.RefreshService.OnRefreshImpactedDiagrams += OnRefresh;
				}

				objRef = DotNetObjectReference.Create(this);

				try
				{
					// A failing JavaScript init is logged as a warning and does not stop the
					// render cycle.
					await this.JS.InvokeVoidAsync("AlraNex.Filter.init", objRef);
				}
				catch (Exception e)
				{
					this.logger.LogWarning(e, e.Message);
				}
			}

			await base.OnAfterRenderAsync(firstRender);
		}

		private void OnRefresh(object sender, object args)
		{
			// InvokeAsync runs the re-render on the component's dispatcher, whatever thread raises
			// the refresh event.
			InvokeAsync(StateHasChanged);
		}

		private bool IsShowingHintsFromHistory()
		{
			return hints.Where(hint => hint.IsFromHistory).Any();
		}

		private async Task OnKeyDown(KeyboardEventArgs e)
		{
			if (e.Key == "ArrowUp")
			{
				this.MoveSelectedHintUp();
			}
			else if (e.Key == "ArrowDown")
			{
				this.MoveSelectedHintDown();
			}
			else if (e.Code == "Enter" || e.Code == "NumpadEnter")
			{
				await Search();
			}
			else if (e.Key == "Escape")
			{
				CloseHintList();
			}
			else if (e.Key == "Tab")
			{
				await this.ApplySelectedHint();
			}
			else if (e.Key == "Space" && e.CtrlKey)
			{
				await ShowHintList();
			}
		}

		private async Task OnInput(ChangeEventArgs e)
		{
			this.Impacted.FilterString = e.Value.ToString();
			await this.CalculateHints();
		}

		/// <summary>
		/// Wraps around: with three hints, moving up from index 0 selects index 2. Nothing changes
		/// when there is no selection or the selected hint is no longer in the list.
		/// </summary>
		private void MoveSelectedHintUp()
		{
			if (this.selectedHint is not null)
			{
				int selectedIndex = hints.IndexOf(selectedHint);
				if (selectedIndex != -1)
				{
					if (selectedIndex > 0)
					{
						selectedHint = hints.ElementAt(selectedIndex - 1);
					}
					else if (selectedIndex == 0)
					{
						selectedHint = hints.LastOrDefault();
					}
				}
			}
		}

		/// <summary>
		/// Wraps around: with three hints, moving down from index 2 selects index 0.
		/// </summary>
		private void MoveSelectedHintDown()
		{
			if (this.selectedHint is not null)
			{
				int selectedIndex = hints.IndexOf(selectedHint);
				if (selectedIndex != -1)
				{
					if (selectedIndex < hints.Count - 1)
					{
						selectedHint = hints.ElementAt(selectedIndex + 1);
					}
					else if (selectedIndex == hints.Count - 1)
					{
						selectedHint = hints.FirstOrDefault();
					}
				}
			}
		}

		/// <summary>
		/// Invoked by the JavaScript module through objRef as well as by Tab. Does nothing without
		/// a selection.
		/// </summary>
		[JSInvokable]
		public async Task ApplySelectedHint()
		{
			if (selectedHint is not null)
			{
				await ApplyHintValue(selectedHint);
			}
		}

		private async Task ApplyHintValue(Hint hint)
		{
			if (hint is null)
			{
				return;
			}

			var currentValue = this.Impacted.PendingFilterString;
			// A zero or negative InsertOffset drops that many trailing characters. For example,
			// "name:ab" with offset -2 keeps "name:" before the hint is appended. A positive
			// offset exceeds the string length, and Substring then throws.
			var filterValue = currentValue.Substring(0, currentValue.Length + hint.InsertOffset);
			// Avoids a doubled '#': "tag#" plus hint "#x" becomes "tag#x".
			filterValue += filterValue.EndsWith("#") && hint.Value.StartsWith("#") ? hint.Value.Substring(1) : hint.Value;

			this.Impacted.FilterString = filterValue;
			this.Impacted.RefreshPendingChange();
			// After the text is updated, the hints are recalculated for the new filter after a 200
			// ms wait.
			await Task.Delay(200);
			await this.ShowHintList();
		}

		[JSInvokable]
		public IEnumerable<string> FetchPropertyValueHints(PropertyValueHintsQuery query)
		{
			// Runs synchronously on the diff controller and returns only the hint strings of its
			// response.
			PropertyValueHintsResponse response = this.diffController.FetchPropertyValueHints(query);
			return response.Hints;
		}

		private async Task CalculateHints()
		{
			// Clearing first means a failing JavaScript call leaves an empty list and a null
			// selection.
			hints.Clear();
			try
			{
				var filterString = this.Impacted.PendingFilterString;
				// Every visual flag is removed from the text before it is sent for hint
				// calculation.
				foreach (var flagToRemove in FilterService.VISUAL_FLAGS)
				{
					filterString = filterString.Replace(flagToRemove, "");
				}

				// The boolean argument is true only in Element mode.
				Hint[] calculatedHints = await JS.InvokeAsync<Hint[]>("AlraNex.Filter.calculateHints", filterString, this.Impacted.Mode == QueryMode.Element);
				foreach (var hint in calculatedHints)
				{
					// Hints repeating an earlier Value are dropped, so the first occurrence wins.
					if (!hints.Where(h => h.Value == hint.Value).Any())
					{
						hints.Add(hint);
					}
				}
			}
			catch (Exception e)
			{
				this.logger.LogWarning(e, e.Message);
			}

			this.selectedHint = this.hints?.FirstOrDefault();
		}

		private async Task ShowHintList()
		{
			await CalculateHints();
		}

		private async Task OnFocus(FocusEventArgs e)
		{
			await this.ShowHintList();
		}

		private async Task OnBlur(FocusEventArgs e)
		{
			// The 150 ms wait keeps the list rendered briefly after focus leaves, so a click on a
			// hint can still reach its handler before the list is cleared.
			this.Impacted.RefreshPendingChange();
			await Task.Delay(150);
			CloseHintList();
		}

		private void CloseHintList()
		{
			hints.Clear();
		}

		ElementReference filterStringInput;

		/// <summary>
		/// Steps run in order: pending state is refreshed, the search runs, success is shown and
		/// the tree viewer reloads. Any exception is logged and skips the remaining steps.
		/// </summary>
		private async Task Search()
		{
			try
			{
				if (this.Impacted.IsFilterDisabled)
				{
					return;
				}

				Impacted.RefreshPendingChange();
				await this.Impacted.PerformSearch();
				await this.Impacted.ShowSuccessInSearchBox();
				BlazorAppContext.LoadService.ReloadTreeViewer();
			}
			catch (Exception e)
			{
				logger.LogWarning(e.Message);
			}
		}

		/// <summary>
		/// Case-insensitive highlight of the first match only. For example, hint "ElementName" with
		/// filter "name" matches at index 7 and yields "&lt;span&gt;Element&lt;/span&gt;&lt;span
		/// class='highlight-hint'&gt;Name&lt;/span&gt;&lt;span&gt;&lt;/span&gt;". Without a match,
		/// the whole hint is returned encoded.
		/// </summary>
		private string GetHintDisplayValue(string hint)
		{
			string filterString = Impacted.FilterString;
			if (!string.IsNullOrWhiteSpace(hint)
				&& !string.IsNullOrWhiteSpace(filterString)
				&& hint.ToLower().IndexOf(filterString.ToLower()) != -1)
			{
				int filterStringIndex = hint.ToLower().IndexOf(filterString.ToLower());
				var beforeMatch = WebUtility.HtmlEncode(hint.Substring(0, filterStringIndex));
				var matchText = WebUtility.HtmlEncode(hint.Substring(filterStringIndex, filterString.Length));
				var afterMatch = WebUtility.HtmlEncode(hint.Substring(filterStringIndex + filterString.Length));
				return $"<span>{beforeMatch}</span><span class='highlight-hint'>{matchText}</span><span>{afterMatch}</span>";
			}

			return WebUtility.HtmlEncode(hint);
		}

		/// <summary>
		/// The search runs first so that the toggle applies to the current result set.
		/// </summary>
		private async Task ToggleReviewed()
		{
			try
			{
				await this.Impacted.PerformSearch();
				await this.BlazorAppContext.ImpactedService.ToggleReviewed(this.Impacted);
			}
			catch (Exception e)
			{
				this.logger.LogWarning(e.Message);
			}
		}

		private void InspectCurrentFilterString()
		{
			// The current filter text is wrapped as an unnamed saved filter so it can be
			// inspected.
			UserSavedFilter filter = new UserSavedFilter("", this.Impacted.FilterString);
			this.BlazorAppContext.InspectFilter(filter, this.Impacted.Mode == QueryMode.Element);

			FilterDialogContext dialogContext = new FilterDialogContext
			{
				QueryMode = this.Impacted.Mode
			};

			BlazorAppContext.DialogService.OpenDialog(DialogService.Dialog.InspectFilter, dialogContext);
		}

		/// <summary>
		/// Unlike Search, this runs only the view model search, without refreshing pending state,
		/// showing success or reloading the tree viewer.
		/// </summary>
		private async Task PerformSearch(MouseEventArgs e)
		{
			try
			{
				await this.Impacted.PerformSearch();
			}
			catch (Exception e1)
			{
				this.logger.LogWarning(e1.Message);
			}
		}
	}
}
