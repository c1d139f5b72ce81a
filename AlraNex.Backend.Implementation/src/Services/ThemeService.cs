using System;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Configuration.Shared;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using static AlraNex.Configuration.Shared.SharedConstants;

namespace AlraNex.Backend.Implementation.Services;

/// <summary>
/// A service containing all relevant implementations of theme related changes and events.
/// </summary>
public abstract class ThemeService
{
    private readonly ILogger<ThemeService> logger;
    
    /// <summary>
    /// The configured theme type (e.g. <see cref="Theme.System"/> or <see cref="Theme.Dark"/>).
    /// </summary>
    public Theme ConfiguredTheme { get; private set; }
    
    /// <summary>
    /// The actually applied theme (e.g. <see cref="Theme.Light"/> or <see cref="Theme.Dark"/>).
    /// </summary>
    public Theme AppliedTheme { get; private set; }
    
    private readonly WeakEvent<Theme> weakThemeChanged = new();
    
    /// <summary>
    /// An event raised when the <see cref="AppliedTheme"/> has changed.
    /// </summary>
    public event EventHandler<Theme>? OnThemeChanged
    {
        add => weakThemeChanged.AddListener(value);
        remove => weakThemeChanged.RemoveListener(value);
    }

    /// <summary>
    /// Creates a new instance of the ThemeService class.
    /// </summary>
    /// <param name="logger">The logger used to log warnings that might occur.</param>
    public ThemeService(ILogger<ThemeService> logger)
    {
        this.logger = logger;
    }

    /// <summary>
    /// To be called when the system user theme has changed: Sets the theme to the newly configured system theme.
    /// </summary>
    /// <param name="themeProvider">An instance of a <see cref="IThemeProvider"/> containing the newly configured system theme.</param>
    public void SystemThemeChanged(IThemeProvider? themeProvider)
    {
        //If the user theme is set to system theme, we adjust the theme to the newly configured system theme
        if (ConfiguredTheme == Theme.System)
        {
            // Passing System again makes SetTheme resolve the applied theme anew and raise
            // OnThemeChanged.
            SetTheme(Theme.System, themeProvider); //This will trigger the update
        }
    }

    /// <summary>
    /// To be called when the browser theme has changed: Sets the theme to the newly configured browser theme.
    /// </summary>
    /// <param name="browserTheme">An instance of the newly configured browser theme.</param>
    public void BrowserThemeChanged(Theme browserTheme)
    {
        if (ConfiguredTheme == Theme.System)
        {
            // The null provider keeps the desktop branch from being taken. The browser theme is
            // only used when running as AlraNexWeb; otherwise the applied theme falls back to
            // Light.
            SetTheme(Theme.System, null, browserTheme);
        }
    }
    
    /// <summary>
    /// Sets the <see cref="AppliedTheme"/> property to the given <paramref name="theme"/>.
    /// </summary>
    /// <param name="theme">The newly applied theme.</param>
    /// <param name="themeProvider">An instance of a <see cref="IThemeProvider"/>. Might be null.</param>
    /// <param name="browserTheme">The configured browser theme.</param>
    public void SetTheme(Theme theme, IThemeProvider? themeProvider, Theme? browserTheme = null)
    {
        try
        {
            // The configured theme is stored first, so it stays set even if a later step throws.
            ConfiguredTheme = theme;
            // System starts out as Light and keeps that value unless one of the branches below
            // resolves it.
            var appliedTheme = theme == Theme.System ? Theme.Light : theme;
                    
            if (theme == Theme.System)
            {
                //If not using AlraNexWeb, use the windows theme. If using AlraNexWeb, use the browser theme instead
                if (!UserSessionService.IsAlraNexWeb() && themeProvider != null)
                {
                    // On the desktop, the system theme is read only when a provider is given.
                    // Without one, the applied theme stays Light.
                    appliedTheme = GetSystemTheme();
                }
                else if (UserSessionService.IsAlraNexWeb())
                {
                    // With no browser theme given, AlraNexWeb falls back to Light.
                    appliedTheme = browserTheme ?? Theme.Light;
                }
            }
            AppliedTheme = appliedTheme;
            // The event is raised on every call, even when the applied theme did not change.
            weakThemeChanged?.Raise(this, AppliedTheme);
            
            //When using AlraNexWeb, we cannot change the AppliedTheme on Backend-side, as this will change the CSS file of the WebAssembly-side
            //and refresh the page. We therefore let the WebAssembly listen to the ThemeChanged Event
            if (!UserSessionService.IsAlraNexWeb() && themeProvider != null)
            {
                // A failing provider is logged on its own, so the properties and the event that
                // were already raised are kept.
                try
                {
                    themeProvider.SetTheme(AppliedTheme);
                }
                catch (Exception ex)
                {
                    logger.LogWarning(ex, ex.Message);
                }
            }
        }
        catch (Exception ex)
        {
            // An outer failure is logged without rethrowing. ConfiguredTheme may already hold the
            // new value while AppliedTheme does not.
            logger.LogWarning(ex.Message);
        }
    }

    /// <summary>
    /// Retrieves all supported themes.
    /// </summary>
    /// <returns>An array containing the supported themes.</returns>
    public Theme[] GetSupportedThemes()
    {
        // System is offered only when the concrete subclass reports that it can detect the system
        // theme.
        if (SupportsSystemTheme())
        {
            return [Theme.Light, Theme.Dark, Theme.System];
        }

        return [Theme.Light, Theme.Dark];
    }
    
    /// <summary>
    /// Retrieves the display name of a given theme to be used in the frontend.
    /// </summary>
    /// <param name="theme">The theme for which to retrieve the display name.</param>
    /// <param name="isAlraNexWeb">True if using AlraNexWeb, false else.</param>
    /// <returns>If using AlraNexWeb and theme is System, returns "Browser Setting", else just the ToString() representation of the theme.</returns>
    public string GetThemeDisplayName(Theme theme, bool isAlraNexWeb)
    {
        return isAlraNexWeb && theme == Theme.System ? "Browser Setting" : theme.ToString();
    }
    
    /// <summary>
    /// Retrieves the icon for the given theme to be used in the frontend.
    /// </summary>
    /// <param name="theme">The theme for which to retrieve the icon.</param>
    /// <returns>A string containing the path to the icon displayed for the theme.</returns>
    public string GetThemeIcon(Theme theme)
    {
        // Any other enum value gets the light icon.
        return theme switch
        {
            Theme.Light => "bi-brightness-high",
            Theme.Dark => "bi-moon-stars",
            Theme.System => "bi-display",
            _ => "bi-brightness-high"
        };
    }
    
    /// <summary>
    /// Retrieves the icon for the currently applied theme.
    /// </summary>
    /// <returns>A string containing the path to the icon of the currently applied theme.</returns>
    public string GetAppliedThemeIcon()
    {
        return GetThemeIcon(AppliedTheme);
    }

    /// <summary>
    /// Reads the theme information from the browser.
    /// </summary>
    /// <param name="jsRuntime">The JS runtime. Might be null.</param>
    /// <returns>A theme containing the browser theme, or <see cref="Theme.Light"/> if no browser theme could be detected.</returns>
    public async Task<Theme> GetBrowserTheme(IJSRuntime? jsRuntime)
    {
        //If AlraNex is in Light or Dark mode, we are not interested in the browser theme. Simply return Light.
        if (ConfiguredTheme != Theme.System)
        {
            // Light here does not reflect the browser. It only means the browser setting is not in
            // use.
            return Theme.Light;
        }
        
        //If the JS-Runtime is not provided, we cannot read the theme information from the browser
        if (jsRuntime == null)
        {
            logger.LogWarning("Could not get theme information from browser.");
            return Theme.Light;
        }
        
        try
        {
            // The script must return exactly "Light" or "Dark". Any other string, including a
            // different casing, throws and ends in the Light fallback below.
            var browserTheme = await jsRuntime.InvokeAsync<string>("AlraNex.Helper.getBrowserTheme");
            var theme = browserTheme switch
            {
                "Light" => Theme.Light,
                "Dark" => Theme.Dark,
                _ => throw new ThemeNotFoundException()
            };
            return theme;
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }

        //If no theme could be applied, we provide the default Light theme
        return Theme.Light;
    }

    /// <summary>
    /// Reads the theme information from the system.
    /// </summary>
    /// <returns>A theme corresponding to the theme read from the system. Returns <see cref="Theme.Light"/> if an error happened while reading from system or the system theme is light; <see cref="Theme.Dark"/> else.</returns>
    private Theme GetSystemTheme()
    {
        //Only Windows supported at the moment
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // A missing key or value yields an empty string here, so the result is Light.
            var currentValue = Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", string.Empty));
            // Only the value "0" maps to Dark. Every other value, including a missing one, gives
            // Light.
            return currentValue != "0" ? Theme.Light : Theme.Dark;
        }

        // On other platforms the theme is not read at all, and Light is returned.
        logger.LogWarning("Could not read system setting for themes.");
        return Theme.Light;
    }

    /// <summary>
    /// Determines if the given theme service supports the detection of the system theme.
    /// </summary>
    /// <returns>True if the theme service is able to detect the system theme, false else.</returns>
    protected abstract bool SupportsSystemTheme();
}
