/*
 * A page of results: an array of items with its paging metadata.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ApiListResult<T>
{
    public required PageMetaData Meta { get; set; }
    public required T[] Data { get; set; }
}
