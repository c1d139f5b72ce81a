/*
 * Starts the add-in in the background when constructed and, until that start has finished, answers
 * EA's menu requests with one placeholder entry instead of the real menus. The two callbacks share
 * the loading flag, and each of them clears it, so later menu requests go to the base class. It
 * also gives EA the MDG technology XML read from an embedded resource.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Proxy;
using MelteBex.Components.MessagingFramework.Contracts;
using Sharpnado.Tasks;

namespace AlraNex.Connect.Common.Proxy
{
    /// <summary>
    /// Implement this class as base proxy for integrating your EAAddin connectivity into EA without
    /// having to deal with COM interfaces, etc.
    /// This class starts the EAAddin in the background and shows a loading entry until it is ready.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ProxyBase : EAProxyBase
    {
        private String localizedName;
        /// <summary>
        /// Starts true and is set false by AddinLoaded or AddinStartupError; while it is true, menu
        /// requests get the placeholder.
        /// </summary>
        private bool IsLoading = true;

        public ProxyBase(string addinFullPath, string addinDisplayName)
            :base (addinFullPath, addinDisplayName)
        {
            localizedName = addinDisplayName;

            // The constructor returns without waiting for the startup task; the monitor's
            // callbacks clear the loading flag later.
            TaskMonitor.Create(StartAddinAsync(), this.AddinLoaded, this.AddinStartupError);
        }

        public override object EA_GetMenuItems(EA.Repository repository, string location, string menuName)
        {
            if (IsLoading)
            {
                // Returns a plain string, for example "X - loading...", instead of the base
                // class's menu result.
                return localizedName + " - loading...";
            }

            return base.EA_GetMenuItems(repository, location, menuName);
        }

        public void AddinLoaded(ITaskMonitor taskMonitor)
        {
            FileLogger.AddLogEntry("Addin loaded.");

            LogStartupInfo("Addin loaded.");
            IsLoading = false;
        }

        public void AddinStartupError(ITaskMonitor taskMonitor)
        {
            // Cleared on failure too, so after a failed start the menus also fall through to the
            // base implementation.
            IsLoading = false;

            LogStartupError(taskMonitor.Exception);
        }
        public override object EA_OnInitializeTechnologies(EA.Repository repository)
        {
            base.EA_OnInitializeTechnologies(repository);
            // The base call's return value is discarded; EA gets the embedded MDG XML instead.
            return GetTechnologyXML();
        }

        private string GetTechnologyXML()
        {
            Assembly ThisAssembly = typeof(ProxyBase).Assembly;
            // Resource names carry the assembly name as a prefix, for example assembly Foo gives
            // "Foo.AlranexMDG.xml".
            String MDGResourceName = ThisAssembly.GetName().Name + ".AlranexMDG.xml";
            var stream = ThisAssembly.GetManifestResourceStream(MDGResourceName);
            if (stream == null)
            {
                LogStartupInfo("AlranexMDG resource not found - id: " + MDGResourceName);
                // A missing resource is logged and gives an empty string rather than an exception.
                return string.Empty;
            }

            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
