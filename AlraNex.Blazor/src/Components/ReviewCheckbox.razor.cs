/*
 * Toggles the review state of one element from a checkbox. MarkAsReviewed saves the state under
 * both the element's Guid and its RepresentedElement. It then expands the grouping element if one
 * was given and refreshes the impacted view in the current mode before re-rendering. Any failure
 * along the way is logged as a warning.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models.Impacted;
using AlraNex.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace AlraNex.Blazor.Components
{
    public partial class ReviewCheckbox
    {
        [Parameter] public BlazorAppContext BlazorAppContext { get; set; }
        [Parameter] public IChangeVm Element { get; set; }
        [Parameter] public IChangeVm GroupingElement { get; set; }
        [Parameter] public ImpactedVm Impacted { get; set; }

        ILogger _logger;

        protected override void OnInitialized()
        {
            // The logger comes from the app context rather than injection. It exists only after
            // initialization and needs BlazorAppContext to be set by then.
            _logger = BlazorAppContext.CreateLogger<ReviewCheckbox>();
            base.OnInitialized();
        }

        ImpactedService ImpactedService => BlazorAppContext.ImpactedService;
        private async Task MarkAsReviewed(bool reviewed, IChangeVm element)
        {
            try
            {
                await ImpactedService.MarkAsReviewed(reviewed, new[] { element.Guid, element.RepresentedElement });
                await Refresh();
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex.Message);
            }
        }
        private async Task Refresh()
        {
            if (GroupingElement != null)
            {
                // Expansion happens before the refresh, so the refreshed impacted view is built
                // with this group already expanded.
                Impacted.ExpandGroupingElement(GroupingElement.Guid);
            }
            BlazorAppContext.RefreshService.RefreshImpacted(Impacted.Mode);
        }
    }
}
