/*
 * Redirects the root route on initialization: an Enterprise edition with a non-blank start URL
 * setting goes there, anything else goes to "/web", and the incoming query string is appended to
 * either target.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace AlraNex.Blazor.Pages
{
	[Route("/")]
	public class Dispatcher : ComponentBase
	{
		[Inject] private Microsoft.Extensions.Logging.ILogger<Dispatcher> logger { get; set; }
		[Inject] private Microsoft.Extensions.Configuration.IConfiguration Config { get; set; }
		[Inject] private NavigationManager NavManager { get; set; }

		protected override void OnInitialized()
		{
			var currentUri = new Uri(NavManager.Uri);
			// Example: StartUrl "/portal" and request "/?a=1" yields "/portal?a=1".
			if ( StartupConfiguration.Instance.Edition == Edition.Enterprise && !string.IsNullOrWhiteSpace(Config["AlraNex:StartUrl"])) {
				try
				{
					NavManager.NavigateTo(Config["AlraNex:StartUrl"] + currentUri.Query);
					return;
				}
				catch (Exception ex) 
				{
					// Only the message is logged, and execution then falls through to the "/web"
					// redirect.
					logger.LogError(ex.Message);
				}
			}
			try
			{
				NavManager.NavigateTo("/web" + currentUri.Query);
			}
			catch (Exception ex) 
			{
				logger.LogError(ex.Message);
			}

			base.OnInitialized();
		}
	}
}
