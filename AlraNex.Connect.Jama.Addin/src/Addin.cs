/*
 * Specializes the shared add-in base for a Jama connector keyed by int ids, passing every injected
 * service straight to the base constructor. It adds only three Jama-specific pieces: the
 * external-id tag name, the connector's feature set, and the assembly reported as the add-in's
 * own.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.Licensing.RLM.UI;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Features;
using AlraNex.Connect.Common.Addin.Licensing;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Jama.Addin.Mapping;
using AlraNex.Connect.Jama.Addin.Services;
using AlraNex.Connect.Jama.Addin.Settings;
using Microsoft.Extensions.Logging;

namespace AlraNex.Connect.Jama.Addin
{
  public class Addin : AddInBase<int, PackageConfigurationJama, JamaUserSettings, JamaServerSetting, JamaServerInfo>
  {
    public Addin(IErrorHandler errorHandler,
                 ISettingsService<JamaUserSettings, JamaServerSetting> settingsService,
                 JamaConnector connector,
                 IAppHelperService appHelperService,
                 IDialogService<JamaUserSettings, JamaServerSetting> dialogService,
                 IAddinLicensing addinLicensing,
                 ILoggerFactory loggerFactory,
                 IPathProviderService pathProviderService,
                 IEaOutputService eaOutput,
                 INameAndLinkService nameAndLinkService,
                 IJamaServerInfoService serverInfoService,
                 IServiceProvider serviceProvider)
      : base(errorHandler, settingsService, connector, appHelperService, dialogService,
             addinLicensing, loggerFactory, pathProviderService, eaOutput, nameAndLinkService,
             serverInfoService, serviceProvider)
    { }

    /// <summary>
    /// Tag name given to the base class as the external-id tag.
    /// </summary>
    protected override string ExternalIdTagName => "jama_id";

    protected override void InitializeConnectorFeatures()
    {
      // Create and delete are added unconditionally, before the defaults map is merged.
      _settingsService.AddinFeatures.Add(Feature.CreateElements);
      _settingsService.AddinFeatures.Add(Feature.DeleteElements);

      Dictionary<Feature, bool> defaultFeatures = new Dictionary<Feature, bool>();

      // The defaults map has no entries, so this method itself contributes only the two features
      // added above.
      _settingsService.AddinFeatures.AddFeatures(defaultFeatures, false);
    }

    protected override Assembly GetExecutingAddinAssembly()
    {
      // typeof(Addin).Assembly names the assembly holding this class, even when the call comes
      // from base-class code compiled elsewhere.
      return typeof(Addin).Assembly;
    }
  }
}
