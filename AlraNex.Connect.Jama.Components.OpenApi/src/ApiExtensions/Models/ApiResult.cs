/*
 * A single data object paired with its status and timestamp metadata.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ApiResult<T>
{
    public required ResultMeta Meta { get; set; }
    public required T Data { get; set; }
}
