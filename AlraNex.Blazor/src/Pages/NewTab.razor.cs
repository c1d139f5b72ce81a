/*
 * When the /newtab route is reached, opens the site's origin with the current query string in a
 * new browser tab, then calls a JavaScript helper. Any failure in these calls is only logged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace AlraNex.Blazor.Pages
{
	[Route("/newtab")]
	public class NewTab : ComponentBase
	{
		[Inject]
		private ILogger<NewTab> logger { get; set; }

		[Inject]
		private NavigationManager NavManager { get; set; }

		[Inject]
		private Microsoft.JSInterop.IJSRuntime JS { get; set; }

		protected override async Task OnInitializedAsync()
		{
			try
			{
				var uri = new Uri(NavManager.Uri);
				var url = $"{uri.Scheme}://{uri.Host}:{uri.Port}{uri.Query}";
				await JS.InvokeVoidAsync("open", url, "_blank");

				await JS.InvokeVoidAsync("AlraNex.Helper.goBack");
			}
			catch (Exception e)
			{
				Microsoft.Extensions.Logging.LoggerExtensions.LogWarning(logger, e.Message, Array.Empty<object>());
			}

			await base.OnInitializedAsync();
		}
	}
}
