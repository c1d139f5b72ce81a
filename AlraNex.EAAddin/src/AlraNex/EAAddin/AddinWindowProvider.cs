using AlraNex.Configuration;
using AlraNex.EAAddin.Commons.Models;

namespace AlraNex.EAAddin;

/// <summary>Window provider of an add-in window: keeps the chosen theme and applies it to the hosting form.</summary>
public class AddinWindowProvider : IWindowProvider
{
    [Newtonsoft.Json.JsonIgnore] public AddinHostingForm? MainWindow { get; set; }

    public AlraNexConstants.Theme Theme { get; private set; } = AddinSettings.Instance.Theme;

    public void SetTheme(AlraNexConstants.Theme theme)
    {
        Theme = theme;
        MainWindow?.ApplyDarkMode(theme == AlraNexConstants.Theme.Dark);
    }

    public void SetDarkMode(bool isDarkMode) => MainWindow?.ApplyDarkMode(isDarkMode);
}
