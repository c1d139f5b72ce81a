/*
 * Stores each new page size and page number passed to these handlers in the fields that hold the
 * table's paging state.
 */
using Microsoft.AspNetCore.Components;

namespace AlraNex.EAAddin.Frontend.Pages.Views {

	public partial class Violations : ComponentBase {
		#region "Event handling"
		private void GridPageSizeChanged(int newPageSize) {
			this.PageSize = newPageSize;
		}

		private void GridCurrentPageChanged(int newcurrentPage) {
			this.CurrentPage = newcurrentPage;
		}
		#endregion
	}
}
