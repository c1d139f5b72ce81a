/*
 * Settings service for Jama user and server settings whose only change is to the validation step.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Jama.Addin.Settings;

public class JamaSettingsService : SettingsService<JamaUserSettings, JamaServerSetting>
{
    public JamaSettingsService(IPathProviderService pathProviderService,
        INameAndLinkService? nameAndLinkService,
        IEaOutputService eaOutput)
        : base(pathProviderService, nameAndLinkService, eaOutput)
    {
    }

    /// <summary>
    /// A null or empty item URL template is replaced with the default before the base check. The
    /// settings object passed in is therefore changed even if validation then fails, while a
    /// whitespace-only template is kept.
    /// </summary>
    protected override bool SettingsAreValid(JamaUserSettings settings)
    {
        if (string.IsNullOrEmpty(settings.ALMItemUrlTemplate))
        {
            settings.ALMItemUrlTemplate = JamaUserSettings.ALM_URL_TEMPLATE;
        }

        return base.SettingsAreValid(settings);
    }
}
