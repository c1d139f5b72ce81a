/*
 * Status and paging details attached to a list response through ApiListResult.
 */
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class PageMetaData
{
    public string Status { get; set; }
    public RestPageInfo PageInfo { get; set; }
}
