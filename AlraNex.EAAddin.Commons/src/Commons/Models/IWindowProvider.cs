/*
 * Contract for a window that can switch its theme and dark mode.
 */
using AlraNex.Configuration;

namespace AlraNex.EAAddin.Commons.Models;

public interface IWindowProvider
{
    void SetTheme(AlraNexConstants.Theme theme);

    void SetDarkMode(bool isDarkMode);
}
