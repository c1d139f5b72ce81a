using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Backend.Implementation.Utils;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace AlraNex.EAAddin.Frontend.Pages.Views {
	public partial class Violations {

		#region "Fields"
		private string pageTitle;
		private string modelName;
		private List<AlraNex.Backend.DataContracts.Models.ViewModels.Violation> items = new(0);
		/// <summary>Items to show in kendo grid</summary>
		List<AlraNex.Backend.DataContracts.Models.ViewModels.Violation> Items {
			get => items;
			set => items = value;
		}

		/// <summary>Backend controller</summary>
		Backend.Controllers.ViolationsController Controller;

		/// <summary>Table page size setting</summary>
		private int PageSize = Services.Util.GetDefaultPageSize();

		/// <summary>Table current page setting</summary>
		private int CurrentPage = 1;

		/// <summary>Available table page sizes</summary>
		private readonly List<int?> PageSizes = Services.Util.PageSizes;

		/// Working status indicator.
		private bool IsWorking = false;

		/// Main layout
		[CascadingParameter]
		Frontend.Shared.MainLayout Layout { get; set; }

		/// Notification
		private TelerikNotification NotificationComponent { get; set; }
		#endregion

		#region "Private properties"
		/// Connection string to default model (from App configuration)
		private string ConnectionString => App.StartupConfiguration.ConnectionString;

		/// Name of default model database (from App configuration)
		private string ModelFileName => Path.GetFileName(ConnectionString);

		/// <summary>
		/// Logger instance
		/// </summary>
		[Inject] private ILogger<Violations> Logger { get; set; }

		/// <summary>
		/// JavaScript Runtime
		/// </summary>
		[Inject] IJSRuntime JsRuntime { get; set; }
		#endregion

		#region "Lifecycle methods"
		protected override void OnInitialized() {
			this.Controller = new Backend.Controllers.ViolationsController(App.LoggerFactory);
			this.pageTitle = "Model Inconsistencies";
			this.modelName = ModelFileName;
			this.Layout.SetTitle(pageTitle);
			this.Layout.SetBranding(false);
		}
		#endregion

		#region "Private methods"
		/// <summary>Copies violations data to clipboard</summary>
		void CopyToClipboard() {
			// Reads CSV from the backend rather than the grid, so it copies all violations
			// regardless of paging or filters.
			var csv = Controller.GetViolationsAsCsv( ConnectionString );
			// Nothing is copied and no success message shown when the CSV is empty or whitespace.
			if (!string.IsNullOrWhiteSpace( csv )) {
				this.JsRuntime.InvokeVoidAsync( "AlraNex.Main.copyToClipboard", csv );
				Services.Notification.ShowSuccess( this.NotificationComponent, "Successfully copied to clipboard.", true );
				this.InvokeAsync(() => this.StateHasChanged());
			}
		}

		/// <summary>Saves violations data to CSV file</summary>
		void SaveAsCsv() {
			// For a connection string ending in "Model.qeax" the file is named
			// "Model_Violations.csv".
			var fileName = Path.GetFileNameWithoutExtension(ConnectionString) + "_Violations.csv";
			this.JsRuntime.InvokeVoidAsync( "AlraNex.Dialogs.jsSaveAsFile", fileName,
				Convert.ToBase64String( System.Text.Encoding.Default.GetBytes( ViolationsUtils.ConvertToCsv( Items, this.Logger, true ) ) ) );
		}

		/// Saves current EA model
		void SaveModel() {
			try {
				Backend.Utils.EnterpriseArchitectUtils.SaveModel();
			} catch (Exception x) {
				this.Logger.LogWarning( x, x.Message );
			}
		}

		/// Updates grid items
		void UpdateItems(bool force = false) {
			this.Items = Get( force );
		}

		/// <summary>
		///  OnAfterRender lifecycle method override
		/// </summary>
		protected override void OnAfterRender(bool firstRender) {
			base.OnAfterRender(firstRender);
			if (firstRender) {
				// Runs off the render thread so loading never blocks the first paint; only the
				// first render starts it, later renders would otherwise reload on every state
				// change.
				Task.Run( () => this.RefreshAsync( false ) );
			}
		}

		/// <summary>
		/// Gets model violations
		/// </summary>
		/// <param name="force">Parameter to force update</param>
		/// <returns>Mapped classes collection</returns>
		private List<AlraNex.Backend.DataContracts.Models.ViewModels.Violation> Get(bool force = false) {
			var reply = this.Controller.Get( this.ConnectionString, force );
			// A null reply becomes an empty list, so Items is never null for the grid and the
			// buttons.
			return reply is not null ? reply.ToList() : new List<AlraNex.Backend.DataContracts.Models.ViewModels.Violation>(0);
		}
		#endregion

		#region "Reload methods"
		/// <summary>
		/// Reloads data with forced update
		/// </summary>
		private Task ReloadAsync() => this.RefreshAsync( force:true );
		#endregion

		#region "EventHandlers"
		/// <summary>Refreshes violations in the background</summary>
		/// <param name="force">Parameter to force update</param>
		async Task RefreshAsync(bool force = false) {
			this.IsWorking = true;
			await this.InvokeAsync(() => this.StateHasChanged());

			// Saving and loading run on a worker thread; grid updates must return to the renderer
			// through InvokeAsync.
			await Task.Run(async () => {
				try {
					try {
						// The model is saved before reading violations so the list reflects
						// unsaved edits.
						this.SaveModel();
						this.UpdateItems(force);
						// An empty list after a successful load means the model is consistent, so
						// the user is told so instead of seeing an empty grid.
						if (!this.Items.Any()) {
							Services.Notification.ShowSuccess(this.NotificationComponent, "Congratulations! Your model is consistent.", true);
						}
					} catch (Exception x) {
						this.Logger.LogWarning(x, x.Message);
						Services.Notification.ShowError(this.NotificationComponent, x.Message, false);
					}
				}
				finally {
					this.IsWorking = false;
					await this.InvokeAsync(() => this.StateHasChanged());
				}
			});
		}
		#endregion
	}
}
