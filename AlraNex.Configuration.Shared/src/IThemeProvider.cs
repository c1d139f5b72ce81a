/*
 * Declares a single way to apply a theme; the static import lets Theme resolve without the
 * SharedConstants prefix.
 */
using static AlraNex.Configuration.Shared.SharedConstants;

namespace AlraNex.Configuration.Shared;

public interface IThemeProvider
{
   void SetTheme(Theme appliedTheme);
}
