/*
 * Pairs a product name with a version string. Both are set only through the public constructor,
 * which stores them unchecked, so null or empty values pass through.
 */
using System;
namespace MelteBex.Components.Licensing.RLM;

public class Product
{
    private string name;
    public string Name
    {
        get
        {
            return name;
        }

        private set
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

        private set
        {
            version = value;
        }
    }

    public Product(string name, string version)
    {
        Name = name;
        Version = version;
    }

    /// <summary>
    /// This constructor is private, so code outside the class has to supply both values.
    /// </summary>
    private Product()
    {
    }
}
