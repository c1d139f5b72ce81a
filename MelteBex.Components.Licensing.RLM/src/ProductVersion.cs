/*
 * Holds a product's name, version and expiration as strings. The constructor and setters are
 * internal, so only this assembly creates and fills instances, while other code can only read
 * them.
 */
using System;
namespace MelteBex.Components.Licensing.RLM;

public class ProductVersion
{
    internal ProductVersion() { }
    private string name;
    public string Name
    {
        get
        {
            return name;
        }

        internal set
        {
            name = value;
        }
    }
    private string version;
    public string Version
    {
        get
        {
            return version;
        }

        internal set
        {
            version = value;
        }
    }
    /// <summary>
    /// Expiration is stored as text; nothing here parses it or compares it with the current date.
    /// </summary>
    private string expiration;
    public string Expiration
    {
        get
        {
            return expiration;
        }

        internal set
        {
            expiration = value;
        }
    }
}
