using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Blazor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlraNex.Component
{
    /// <summary>
    /// Main desktop window: hosts the Blazor App in a BlazorWebView, handing it the shared Context.
    /// </summary>
    public class AlraNexHostingForm : Form
    {
        private readonly ILogger logger;

        public AlraNexHostingForm(ILoggerFactory loggerFactory, IServiceProvider serviceProvider, StartupConfiguration startupConfiguration, Context context)
        {
            logger = loggerFactory.CreateLogger<AlraNexHostingForm>();
            Context = context;
            Services = serviceProvider;
            StartupConfiguration = startupConfiguration;
            Text = "AlraNex";
            Size = new Size(1400, 900);
            StartPosition = FormStartPosition.CenterScreen;
            BlazorWebView = CreateWebView(serviceProvider);
            BlazorWebView.RootComponents.Add<App>("#app", new Dictionary<string, object> { { nameof(App.Context), context } });
            Controls.Add(BlazorWebView);
        }

        public Context Context { get; }

        public IServiceProvider Services { get; }

        public StartupConfiguration StartupConfiguration { get; }

        public BlazorWebView BlazorWebView { get; }

        /// <summary>Set by ExitNow so closing skips the exit confirmation.</summary>
        internal bool ForceClose { get; set; }

        /// <summary>Web view on the shared host page (wwwroot/index.html) and this run's services.</summary>
        internal static BlazorWebView CreateWebView(IServiceProvider serviceProvider)
        {
            return new BlazorWebView { Dock = DockStyle.Fill, HostPage = "wwwroot/index.html", Services = serviceProvider };
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close asks; closes from code (Exit/ExitNow, restart) pass straight through.
            if (!ForceClose && Context.ConfirmExit && e.CloseReason == CloseReason.UserClosing &&
                MessageBox.Show(this, "Do you really want to exit AlraNex?", "AlraNex", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            logger.LogDebug("Closing hosting form.");
            base.OnFormClosing(e);
        }
    }
}
