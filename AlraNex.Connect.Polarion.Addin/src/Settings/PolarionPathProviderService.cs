/*
 * Provides the Polarion variant of the shared path provider. It adds no behaviour of its own and
 * only hands its injected services, plus a fixed application name, to PathProviderService.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging;

namespace AlraNex.Connect.Polarion.Addin.Settings;

public class PolarionPathProviderService : PathProviderService
{
    /// <summary>
    /// Given to the base constructor as its final argument instead of taking one from the caller.
    /// </summary>
    private const string APP = "Polarion";

    public PolarionPathProviderService(
        IFileNameProvider fileNameProvider,
        INameAndLinkService nameAndLinkService,
        IMessageBoxService messageBoxService,
        IEaOutputService eaOutputService,
        IAppHelperService appHelperService,
        LicenseControllerSettings licenseControllerSettings)
        : base(fileNameProvider, nameAndLinkService, messageBoxService, eaOutputService, appHelperService, licenseControllerSettings, APP)
    {
    }
}
