/*
 * Splits an IntermediateProperty's name into prefix, element and member parts. Pieces are
 * separated by resource string 278, with empty pieces dropped. A first piece starting with
 * resource string 273 becomes Prefix and shifts Element and Member one place right. Any pieces
 * beyond these are ignored.
 */
using MelteBex.WeltaTro.Contracts;

// ReSharper disable CheckNamespace
internal class PropertyNameParts
{
    public string Namespace { get; set; }
    public string Prefix { get; set; }
    public string Element { get; set; }
    public string Member { get; set; }

    public PropertyNameParts()
    {
    }

    public PropertyNameParts(MelteBex.WeltaTro.Contracts.IntermediateProperty property)
    {
        this.ParseProperty(property);
    }
    public void ParseProperty(MelteBex.WeltaTro.Contracts.IntermediateProperty property)
    {
        Namespace = property.Namespace;
        // Resetting all parts first keeps a reused instance from holding values of a previous
        // property.
        Prefix = string.Empty;
        Element = string.Empty;
        Member = string.Empty;
        string[] parts = property.Name.Split(new[] { ResourceStrings.GetString(278) },System.StringSplitOptions.RemoveEmptyEntries);
        
        if (parts.Length > 0)
        {
            if (parts[0].StartsWith(ResourceStrings.GetString(273), System.StringComparison.Ordinal))
            {
                Prefix = parts[0];
                if (parts.Length > 1) Element = parts[1];
                if (parts.Length > 2) Member = parts[2];
            }
            else
            {
                // Without a prefix, two pieces fill Element and Member, and a third piece is not
                // used.
                Element = parts[0];
                if (parts.Length > 1) Member = parts[1];
            }
        }
    }
}
