/*
 * Acts as the root component. It makes sure a Context exists that uses the injected logger
 * factory, then routes by URL over this assembly's pages. A matched route renders its page inside
 * MainLayout, with the Context cascaded to it, and moves focus to the first h1 after navigation.
 * An unmatched route shows a "Not found" title and an alert paragraph in the same layout.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using MelteBex.Components.Licensing.RLM;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation;
using AlraNex.Blazor.Shared;

namespace AlraNex.Blazor
{
	public class App : ComponentBase
	{
		#region members
		/// <summary>
		/// Being static, one dictionary is shared by every App instance in the process, and the
		/// concurrent type allows access from several threads at once.
		/// </summary>
		public static ConcurrentDictionary<string, LicenseController> LicenseControllers = new ConcurrentDictionary<string, LicenseController>();
		[Inject]
		private ILoggerFactory loggerFactory { get; set; }
		#endregion

		[Parameter]
		public Context Context { get; set; }

		protected override void OnInitialized()
		{
			// A Context supplied by the caller is kept; a new one is built only when none is
			// passed.
			if (Context == null)
			{
				Context = new Context(loggerFactory, null);
			}

			// This line runs in both cases, so even a passed-in Context logs through the injected
			// factory.
			Context.LoggerFactory = loggerFactory;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The integer arguments are sequence numbers that Blazor uses to match output between
			// renders, so each call keeps a fixed number.
			builder.OpenComponent<Router>(0);
			builder.AddComponentParameter(1, "AppAssembly", typeof(App).Assembly);
			// The cascading value wraps both the routed page and the focus helper, so any
			// component below them can receive the Context.
			builder.AddAttribute(2, "Found", (RenderFragment<RouteData>)(routeData => foundBuilder =>
			{
				foundBuilder.OpenComponent<CascadingValue<Context>>(3);
				foundBuilder.AddComponentParameter(4, "Value", Context);
				foundBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(contentBuilder =>
				{
					contentBuilder.OpenComponent<RouteView>(6);
					contentBuilder.AddComponentParameter(7, "RouteData", routeData);
					contentBuilder.AddComponentParameter(8, "DefaultLayout", typeof(MainLayout));
					contentBuilder.CloseComponent();
					contentBuilder.AddMarkupContent(9, "\r\n\t\t\t");
					contentBuilder.OpenComponent<FocusOnNavigate>(10);
					contentBuilder.AddComponentParameter(11, "RouteData", routeData);
					contentBuilder.AddComponentParameter(12, "Selector", "h1");
					contentBuilder.CloseComponent();
				}));
				foundBuilder.CloseComponent();
			}));
			builder.AddAttribute(13, "NotFound", (RenderFragment)(notFoundBuilder =>
			{
				notFoundBuilder.OpenComponent<PageTitle>(14);
				notFoundBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(titleBuilder =>
				{
					titleBuilder.AddContent(16, "Not found");
				}));
				notFoundBuilder.CloseComponent();
				notFoundBuilder.AddMarkupContent(17, "\r\n        ");
				notFoundBuilder.OpenComponent<LayoutView>(18);
				notFoundBuilder.AddComponentParameter(19, "Layout", typeof(MainLayout));
				notFoundBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(layoutBuilder =>
				{
					layoutBuilder.AddMarkupContent(21, "<p role=\"alert\">Sorry, there's nothing at this address.</p>");
				}));
				notFoundBuilder.CloseComponent();
			}));
			builder.CloseComponent();
		}
	}
}
