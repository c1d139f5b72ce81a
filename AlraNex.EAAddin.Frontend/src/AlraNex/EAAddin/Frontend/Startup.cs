/*
 * Sets up the Blazor Server host: services for HTTP clients, Razor pages, server-side Blazor and
 * Telerik, then a request pipeline that ends in the Blazor hub and a fallback to the _Host page.
 * Circuit and hub timeouts all use AlraNexConfiguration.Timeouts.BlazorServer.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using AlraNex.Configuration;

namespace AlraNex.EAAddin.Frontend
{
	public class Startup
	{
		public Startup(IConfiguration configuration)
		{
			Configuration = configuration;
		}

		public IConfiguration Configuration { get; }

		// This method gets called by the runtime. Use this method to add services to the container.
		public void ConfigureServices(IServiceCollection services)
		{
			services.AddHttpClient();
			services.AddRazorPages();
			services
				.AddServerSideBlazor()
				.AddCircuitOptions(options =>
				{
					// How long a disconnected circuit is held for reconnecting, and how long a
					// script call may take before it fails.
					options.DisconnectedCircuitRetentionPeriod = AlraNexConfiguration.Timeouts.BlazorServer;
					options.JSInteropDefaultCallTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
				});
			services.AddTelerikBlazor();
		}

		// This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
		public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
		{
			if (env.IsDevelopment())
			{
				app.UseDeveloperExceptionPage();
			}
			else
			{
				// Outside Development, errors go to the /Error page and HSTS headers are added.
				app.UseExceptionHandler("/Error");
				app.UseHsts();
			}

			app.UseHttpsRedirection();
			app.UseStaticFiles();

			app.UseRouting();

			app.UseEndpoints(endpoints =>
			{
				endpoints.MapControllers();
				endpoints.MapBlazorHub(options =>
				{
					options.WebSockets.CloseTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
					options.LongPolling.PollTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
					options.TransportSendTimeout = AlraNexConfiguration.Timeouts.BlazorServer;
				});
				// Any path not matched by a controller or the hub serves the _Host page, so deep
				// links into Blazor routes still load.
				endpoints.MapFallbackToPage("/_Host");
			});
		}
	}
}
