/*
 * Jama user settings that add an item URL template to the shared user settings and carry it over
 * when settings are transferred.
 */
using AlraNex.Connect.Common.Addin.Settings;

namespace AlraNex.Connect.Jama.Addin.Settings;

public class JamaUserSettings : UserSettings<JamaServerSetting>
{
    public const string ALM_URL_TEMPLATE = "##SERVER##/perspective.req###URL_FRAGMENT##";

    private string _almItemUrlTemplate = ALM_URL_TEMPLATE;

    public string ALMItemUrlTemplate
    {
        get { return _almItemUrlTemplate; }
        set { _almItemUrlTemplate = value; }
    }

    public override void TransferSettings(UserSettings<JamaServerSetting> settingsToCopy)
    {
        base.TransferSettings(settingsToCopy);

        // Only a JamaUserSettings source carries a template; any other source leaves the current
        // template as it is.
        if (settingsToCopy is JamaUserSettings userSettings)
        {
            ALMItemUrlTemplate = userSettings.ALMItemUrlTemplate;
        }
    }
}
