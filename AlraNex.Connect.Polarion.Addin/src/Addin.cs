using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Features;
using AlraNex.Connect.Common.Addin.Licensing;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Polarion.Addin.Mapping;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Addin.Services;
using AlraNex.Connect.Polarion.Addin.Configuration;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System;
using System.Reflection;
using AlraNex.Connect.Common.Addin.Images;

namespace AlraNex.Connect.Polarion.Addin
{
    /// <summary>
    /// Class representing the Polarion EA Addin, Extends the base class to use the Polarion
    /// specific Connector, Settings and Settings Service
    /// </summary>
    public class Addin : AddInBase<string, PackageConfigurationPolarion, PolarionUserSettings, PolarionServerSetting,PolarionServerInfo>
    {
        protected override string ExternalIdTagName
        {
            // Tag that stores the Polarion work item id on a model element; changing it breaks the
            // lookup for elements tagged under the old name.
            get { return "polarion_id"; }
        }

        /// <summary>
        /// Constructor for Addin class using dependency injection
        /// </summary>
        public Addin(IErrorHandler errorHandler,
            ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService,
            PolarionConnector connector,
            IAppHelperService appHelperService,
            IDialogService<PolarionUserSettings,PolarionServerSetting> dialogService,
            IAddinLicensing addinLicensing,
            ILoggerFactory loggerFactory,
            IPathProviderService pathProviderService,
            IEaOutputService eaOutput,
            INameAndLinkService nameAndLinkService,
            IPolarionServerInfoService serverInfoService,
            IServiceProvider serviceProvider) : base(errorHandler, settingsService, connector, appHelperService, dialogService, addinLicensing, loggerFactory, pathProviderService, eaOutput,
                nameAndLinkService,serverInfoService, serviceProvider)
        {
        }

        /// <summary>
        /// Initializes features which the EA-Addin should have or not have.
        /// Features are independent from the Connector.
        /// </summary>
        protected override void InitializeConnectorFeatures()
        {
            // Links and Types are enabled for this plug-in; anything not added here stays off.
            _settingsService.AddinFeatures.Add(Feature.Links);
            _settingsService.AddinFeatures.Add(Feature.Types);

            // An empty map is passed, so this call adds no further features beyond Links and
            // Types.
            Dictionary<Feature, bool> addfeatures = new();
            _settingsService.AddinFeatures.AddFeatures(addfeatures, false);
        }
        
        /// <summary>
        /// Returns the Polarion assembly. Needed to get the plugin-icon found in the assembly.
        /// </summary>
        /// <returns>Polarion assembly</returns>
        protected override Assembly GetExecutingAddinAssembly()
        {
            // typeof(Addin) resolves to this Polarion assembly, not the assembly of the base
            // class, so the base looks up the plug-in icon here.
            return typeof(Addin).Assembly;
        }
    }
}
