// Stand-in for Microsoft.AspNetCore.Components.WebView.WindowsForms (not served here):
// AddWindowsFormsBlazorWebView registers the shared Blazor WebView services of the real
// Microsoft.AspNetCore.Components.WebView package and returns the builder the callers expect.
using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms
{
    public interface IWindowsFormsBlazorWebViewBuilder
    {
        IServiceCollection Services { get; }
    }

    internal sealed class WindowsFormsBlazorWebViewBuilder(IServiceCollection services) : IWindowsFormsBlazorWebViewBuilder
    {
        public IServiceCollection Services { get; } = services;
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class BlazorWebViewServiceCollectionExtensions
    {
        public static IWindowsFormsBlazorWebViewBuilder AddWindowsFormsBlazorWebView(this IServiceCollection services)
        {
            services.AddBlazorWebView();
            return new WindowsFormsBlazorWebViewBuilder(services);
        }
    }
}
