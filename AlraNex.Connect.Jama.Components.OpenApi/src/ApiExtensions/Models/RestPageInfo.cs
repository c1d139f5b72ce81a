/*
 * Paging counters for a list. For example, start 0 with 20 results out of 45 means the next page
 * starts at 20.
 */
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class RestPageInfo : IPageInfo
{
    public int StartIndex { get; set; }
    public int ResultCount { get; set; }
    public int TotalResults { get; set; }
}
