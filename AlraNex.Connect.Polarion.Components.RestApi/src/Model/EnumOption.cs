using System.Diagnostics;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

[DebuggerDisplay("Id: {Id}")]
public class EnumOption
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the item is the default value
    /// in workitems where this enum is used without specifying a value
    /// </summary>
    public bool Default { get; set; }

    public float MinValue { get; set; }
    public string Color { get; set; }
    public string IconURL { get; set; }
    public string OppositeName { get; set; }
    public bool Parent { get; set; }
}
