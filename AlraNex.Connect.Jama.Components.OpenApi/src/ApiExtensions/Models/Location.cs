/*
 * Where an item sits: its order among siblings, its global order, a sequence string and an
 * optional parent.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class Location
{
    public int SortOrder { get; set; }
    public int GlobalSortOrder { get; set; }
    public string Sequence { get; set; }
    public Parent? Parent { get; set; }
}
