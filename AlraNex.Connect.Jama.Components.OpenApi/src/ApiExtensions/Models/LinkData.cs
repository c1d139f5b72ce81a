/*
 * A link record: its ID, URL and description text.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class LinkData
{
    public int Id { get; set; }
    public string Url { get; set; }
    public string Description { get; set; }
}
