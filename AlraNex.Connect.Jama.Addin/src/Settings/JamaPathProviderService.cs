/*
 * Path provider for the Jama add-in that forwards every dependency unchanged to the shared path
 * provider and only adds the fixed add-in name.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;

using MelteBex.Components.Licensing.RLM;

namespace AlraNex.Connect.Jama.Addin.Settings;

public class JamaPathProviderService : PathProviderService
{
    /// <summary>
    /// Passed as the last base constructor argument, so callers cannot supply a different add-in
    /// name.
    /// </summary>
    private const string ADDIN_NAME = "Jama";

    public JamaPathProviderService(
        IFileNameProvider fileNameProvider,
        INameAndLinkService? nameAndLinkService,
        IMessageBoxService? messageBoxService,
        IEaOutputService? eaOutput, IAppHelperService? appHelperService,
        LicenseControllerSettings? licenseControllerSettings) : base(fileNameProvider, nameAndLinkService,
        messageBoxService, eaOutput, appHelperService, licenseControllerSettings, ADDIN_NAME)
    {
    }
}
