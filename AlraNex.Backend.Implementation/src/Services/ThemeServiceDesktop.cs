using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Services;

/// <summary>
/// An implementation of the <see cref="ThemeService"/> class used to support theme detection for desktop version of the backend.
/// </summary>
public class ThemeServiceDesktop : ThemeService
{
    /// <summary>
    /// Creates a new instance of the ThemeServiceDesktop class.
    /// </summary>
    /// <param name="logger">The logger used to log warnings that might occur.</param>
    public ThemeServiceDesktop(ILogger<ThemeServiceDesktop> logger)
        : base(logger)
    {
    }

    /// <summary>
    /// Determines if the given theme service supports the detection of the system theme.
    /// </summary>
    /// <returns>True if the theme service is able to detect the system theme, false else.</returns>
    protected override bool SupportsSystemTheme() => true;
}
