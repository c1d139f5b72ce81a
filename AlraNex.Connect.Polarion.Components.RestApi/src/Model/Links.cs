/*
 * Navigation links of a JSON:API response: self, the paging neighbours and a related resource. Any
 * of them may be absent.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class Links
{
    public string? Self { get; set; }

    public string? First { get; set; }

    public string? Prev { get; set; }

    public string? Next { get; set; }

    public string? Last { get; set; }

    public string? Related { get; set; }
}
