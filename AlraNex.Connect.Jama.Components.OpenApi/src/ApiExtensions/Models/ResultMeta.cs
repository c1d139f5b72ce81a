/*
 * Status and timestamp metadata for a single result, using lower-case property names.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ResultMeta
{
    public string status { get; set; }
    public DateTime timestamp { get; set; }
}
