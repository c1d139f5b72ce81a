/*
 * Opens a window that hosts the add-in's Blazor frontend in a BlazorWebView filling the form. It
 * loads index.html from wwwroot beside the executable and starts at the startup URL plus query.
 * The App root component resolves services from the given provider. The public methods may be
 * called from any thread.
 */
using System.Drawing;
using System.IO;
using AlraNex.EAAddin.Commons;
using AlraNex.EAAddin.Frontend;
using Microsoft.AspNetCore.Components.WebView.WindowsForms;

namespace AlraNex.EAAddin;

/// <summary>Window hosting the add-in frontend (067 App) in a BlazorWebView, one per model connection.</summary>
public class AddinHostingForm : Form
{
    private readonly BlazorWebView _blazorWebView;

    public AddinHostingForm(IServiceProvider serviceProvider, string executableDirectory, AddinStartupConfiguration startupConfiguration)
    {
        Text = "AlraNex";
        Size = new Size(1400, 900);
        StartPosition = FormStartPosition.CenterScreen;
        _blazorWebView = new BlazorWebView
        {
            Dock = DockStyle.Fill,
            HostPage = Path.Combine(executableDirectory, "wwwroot", "index.html"),
            StartPath = startupConfiguration.Url + startupConfiguration.Query,
            Services = serviceProvider
        };
        // "#app" must match an element in index.html. The nameof keys keep the parameter names in
        // step with App's properties.
        _blazorWebView.RootComponents.Add<App>("#app", new Dictionary<string, object>
        {
            [nameof(App.StartupConfigurationArg)] = startupConfiguration,
            [nameof(App.FileDialogsArg)] = new FileDialogs()
        });
        Controls.Add(_blazorWebView);
        ApplyDarkMode(startupConfiguration.Theme == Configuration.AlraNexConstants.Theme.Dark);
    }

    public void ApplyDarkMode(bool isDarkMode)
    {
        void Apply() => BackColor = isDarkMode ? Color.FromArgb(32, 32, 32) : SystemColors.Control;
        // From another thread, Invoke runs the change synchronously on the UI thread. During
        // construction no window handle exists yet, so Apply runs directly.
        if (InvokeRequired) Invoke(Apply); else Apply();
    }

    public void BringToForeground()
    {
        void Bring()
        {
            // The form is restored first, because activating a minimized window leaves it
            // minimized.
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Activate();
            BringToFront();
        }
        if (InvokeRequired) Invoke(Bring); else Bring();
    }
}
