// The reader's built-in MDG technologies (resx strings of the shipped assembly, not part of the code
// here). Each is read from an embedded Properties/<name>.xml when the assembly carries one, else empty
// (an empty source loads no profile).
using System.IO;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile.Properties;

internal static class Resources
{
    internal static string LocalizedStringOne => Read(nameof(LocalizedStringOne));

    /// <summary>Holds the placeholder $UUID$.</summary>
    internal static string LocalizedStringTwo => Read(nameof(LocalizedStringTwo));

    private static string Read(string name)
    {
        using var stream = typeof(Resources).Assembly.GetManifestResourceStream($"{typeof(Resources).Namespace}.{name}.xml");
        return stream == null ? string.Empty : new StreamReader(stream).ReadToEnd();
    }
}
