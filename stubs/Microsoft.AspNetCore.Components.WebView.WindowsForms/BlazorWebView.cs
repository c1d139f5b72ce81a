// Stand-in for Microsoft.AspNetCore.Components.WebView.WindowsForms (not served here; WebView2 is
// Windows-only and nothing runs it on this machine): the BlazorWebView control with the members
// its hosting forms set. It holds the WebView2 control, host page, start path, root components and
// services; it starts no renderer and raises none of its events (nothing hosts it here).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Microsoft.AspNetCore.Components.WebView
{
    public enum UrlLoadingStrategy
    {
        OpenExternally,
        OpenInWebView,
        CancelLoad
    }

    public class UrlLoadingEventArgs : EventArgs
    {
        public UrlLoadingEventArgs(Uri url, UrlLoadingStrategy urlLoadingStrategy)
        {
            Url = url;
            UrlLoadingStrategy = urlLoadingStrategy;
        }

        public Uri Url { get; }

        public UrlLoadingStrategy UrlLoadingStrategy { get; set; }
    }

    public class BlazorWebViewInitializingEventArgs : EventArgs
    {
        public string BrowserExecutableFolder { get; set; }

        public string UserDataFolder { get; set; }

        public CoreWebView2EnvironmentOptions EnvironmentOptions { get; set; }
    }

    public class BlazorWebViewInitializedEventArgs : EventArgs
    {
        public WebView2 WebView { get; internal set; }
    }
}

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms
{
    public class RootComponent
    {
        public RootComponent(string selector, Type componentType, IDictionary<string, object> parameters)
        {
            Selector = selector ?? throw new ArgumentNullException(nameof(selector));
            ComponentType = componentType ?? throw new ArgumentNullException(nameof(componentType));
            Parameters = parameters;
        }

        public string Selector { get; }

        public Type ComponentType { get; }

        public IDictionary<string, object> Parameters { get; }
    }

    public class RootComponentsCollection : ObservableCollection<RootComponent>
    {
        public void Add<TComponent>(string selector, IDictionary<string, object> parameters = null) where TComponent : IComponent
            => Add(new RootComponent(selector, typeof(TComponent), parameters));
    }

    public class BlazorWebView : ContainerControl
    {
        public BlazorWebView()
        {
            WebView = new WebView2 { Dock = DockStyle.Fill };
            Controls.Add(WebView);
        }

        public WebView2 WebView { get; }

        public string HostPage { get; set; }

        public string StartPath { get; set; } = "/";

        public RootComponentsCollection RootComponents { get; } = new RootComponentsCollection();

        public IServiceProvider Services { get; set; }

        /// <summary>
        /// No code here invokes these three events, so a UrlLoading handler never gets to set
        /// UrlLoadingStrategy and neither initialization event fires. In the library, UrlLoading is
        /// raised for navigations and the initializing and initialized events are raised around
        /// WebView2 setup.
        /// </summary>
        public event EventHandler<UrlLoadingEventArgs> UrlLoading;

        public event EventHandler<BlazorWebViewInitializingEventArgs> BlazorWebViewInitializing;

        public event EventHandler<BlazorWebViewInitializedEventArgs> BlazorWebViewInitialized;
    }
}
