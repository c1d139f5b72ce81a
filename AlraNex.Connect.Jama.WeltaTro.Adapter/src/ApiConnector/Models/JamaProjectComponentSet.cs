using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

public class JamaProjectComponentSet : ProjectComponent<int>
{
    /// <summary>
    /// The path to the component within the Jama project. Ex: Car > Engine > Valve
    /// </summary>
    public string Location { get; set; }

    /// <summary>
    /// With no location this gives "Valve (12)". With a location it gives "Car &gt; Engine Valve
    /// (12)".
    /// </summary>
    public override string DisplayName => string.IsNullOrEmpty(Location)
        ? $"{Name} ({Id})"
        : $"{Location} {Name} ({Id})";
}
