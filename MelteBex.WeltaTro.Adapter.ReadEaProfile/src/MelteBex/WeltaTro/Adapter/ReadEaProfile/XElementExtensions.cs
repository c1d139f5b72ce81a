using System.Xml.Linq;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

internal static class XElementExtensions
{
    /// <summary>Value of the named attribute; null when the element or the attribute is missing.</summary>
    public static string? GetAttributeValue(this XElement? element, string name) => element?.Attribute(name)?.Value;
}
