/// <summary>
/// A mutable name/value pair with an optional prefix, which stays null unless given, and a
/// description that starts empty.
/// </summary>
internal class PropertySpec
{
    public string Prefix { get; set; }
    public string Name { get; set; }
    public string Value { get; set; }
    public string Description { get; set; } = "";

    public PropertySpec(string name, string value, string prefix = null)
    {
        Name = name;
        Value = value;
        Prefix = prefix;
    }
}
