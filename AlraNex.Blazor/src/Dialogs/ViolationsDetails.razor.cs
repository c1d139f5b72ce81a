/*
 * Backs a dialog that lists the context's model violations and exports them as CSV text, either to
 * the clipboard or to a file. The violations and whether a window provider exists are read once,
 * after the first render, and a re-render is then forced so the markup sees them. Both exports
 * format the same list with ViolationsUtils.ConvertToCsv and reach the clipboard or save dialog
 * through named JavaScript functions.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Utils;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace AlraNex.Blazor.Dialogs
{
    public partial class ViolationsDetails : IDisposable
    {
        [Parameter]
        public BlazorAppContext BlazorAppContext { get; set; }

        [Inject]
        private ILogger<ViolationsDetails> logger { get; set; }

        [Inject]
        private IJSRuntime JS { get; set; }

        /// <summary>
        /// Starts empty so the markup can render before the first-render load runs.
        /// </summary>
        IEnumerable<Violation> violations = Enumerable.Empty<Violation>();
        bool hasWindowProvider;

        void IDisposable.Dispose()
        {
            BlazorAppContext = null;
            violations = null;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Loading only on the first render keeps later renders from re-reading the context.
            if (firstRender)
            {
                violations = this.BlazorAppContext.Context.GetModelViolations();
                hasWindowProvider = this.BlazorAppContext.Context.WindowProvider != null;

                // The data arrives after rendering, so without this call the dialog would keep
                // showing the empty list.
                this.StateHasChanged();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        private async Task CopyViolationsToClipboard()
        {
            try
            {
                await this.JS.InvokeVoidAsync("AlraNex.Helper.copyTextToClipboard", ViolationsUtils.ConvertToCsv(this.violations, logger));
            }
            catch (Exception ex)
            {
                this.logger.LogWarning(ex, ex.Message);
            }
            await this.BlazorAppContext.ToastService.ShowSuccess("Successfully copied inconsistencies to clipboard", "Copy to Clipboard");
        }

        private async Task SaveViolationsAsCsv()
        {
            try
            {
                // The JavaScript dialog returns the chosen path, offering a fixed default file
                // name.
                string selectedFile = await this.JS.InvokeAsync<string>("AlraNex.Dialogs.showSaveCsvFileDialog","Model_Inconsistencies.csv");

                // A blank path, such as from a cancelled dialog, skips both the write and the
                // success toast.
                if (!String.IsNullOrWhiteSpace(selectedFile))
                {
                    // WriteAllText replaces any existing file at that path.
                    File.WriteAllText(selectedFile, ViolationsUtils.ConvertToCsv(this.violations, logger));
                    await this.BlazorAppContext.ToastService.ShowSuccess("Successfully saved inconsistencies to " + selectedFile + ".", "Save as CSV");
                }
            }
            catch (Exception ex)
            {
                this.logger.LogWarning(ex, ex.Message);
                await this.BlazorAppContext.ToastService.ShowWarning("Something went wrong!", "Warning");
            }
        }

        private void Close()
        {
            this.BlazorAppContext.DialogService.CloseDialog();
        }
    }
}
