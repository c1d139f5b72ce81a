/*
 * Builds and shows a Telerik context menu from the ContextMenuItem objects in Items. Callers add
 * entries through the Add methods and then call ShowAsync with a mouse event to open the menu at
 * the pointer. Clicking an entry runs its OnClick delegate. If that delegate throws, the exception
 * is logged as a warning and goes no further. The added entries call the impacted service through
 * the BlazorAppContext parameter, so that parameter must be set before items are added.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace AlraNex.Blazor.Components
{
    public partial class ContextMenu : ComponentBase
    {
        [Inject] ILogger<ContextMenu> logger { get; set; }

        [Parameter] public List<ContextMenuItem> Items { get; set; } = new();
        [Parameter] public BlazorAppContext BlazorAppContext { get; set; }
        TelerikContextMenu<ContextMenuItem> Menu { get; set; }

        /// <summary>
        /// Catching here keeps an exception from an item's action inside this handler. Only the
        /// message is logged, not the stack trace.
        /// </summary>
        private void OnItemClick(ContextMenuItem item)
        {
            try
            {
                item.OnClick?.Invoke();
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex.Message);
            }
        }

        public async Task ShowAsync(MouseEventArgs args)
        {
            // The menu opens at the event's client (viewport) coordinates.
            await Menu.ShowAsync(args.ClientX, args.ClientY); 
        }

        /// <summary>
        /// Add usage item to the current menu item
        /// </summary>
        /// <param name="changeVm"></param>
        public void AddShowElementUsagesItem(IChangeVm changeVm)
        {
            if (changeVm == null)
                return;

            // Usages are looked up once, here. The count in the label is fixed when the item is
            // added, not when it is clicked.
            var usages = BlazorAppContext.ImpactedService.GetElementUsages(changeVm);
            var count = usages.Count();

            // An element with no usages gets no entry.
            if (count == 0)
                return;

            var item = new ContextMenuItem
            {
                Text = $"Show Usages ({count})",
                Icon = "bi-search",
                OnClick = () =>
                {
                    BlazorAppContext.ImpactedService.ShowElementUsages(changeVm);
                }
            };

            Items.Add(item);
        }

        /// <summary>
        /// Add review-mark to current menu item
        /// </summary>
        /// <param name="isReviewed"></param>
        /// <param name="guid"></param>
        public ContextMenuItem AddMarkAsReviewedItem(bool isReviewed, string guid)
        {
            var item = new ContextMenuItem
            {
                Text = isReviewed ? "Mark as Unreviewed" : "Mark as Reviewed",
                Icon = "bi-check2",
                OnClick = () =>
                {
                    // The work runs on a task that is not awaited, so OnClick returns before the
                    // save finishes. Exceptions thrown inside this task are not seen by
                    // OnItemClick's catch.
                    Task.Run(async () =>
                    {
                        // Passing the inverse flag makes the item a toggle: a reviewed element
                        // becomes unreviewed and the other way round. Both refreshes run only
                        // after the save completes.
                        await BlazorAppContext.ImpactedService.MarkAsReviewed(!isReviewed, guid);

                        BlazorAppContext.RefreshService.RefreshImpacted();
                        BlazorAppContext.RefreshService.RefreshTreeViewer();
                    });
                }
            };

            Items.Add(item);

            // The new entry is returned as well as appended, so the caller can adjust it.
            return item;
        }
    }
}
