namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

/// <summary>
/// Status and where a created resource can be found, with its id.
/// </summary>
public class ResponseMeta
{
    public string Status { get; set; }
    public DateTime Timestamp { get; set; }
    public string Location { get; set; }
    public int Id { get; set; }
}
