/*
 * An item record from the API. Its free-form field values sit in a dictionary, with accessors for
 * the set key, the description and the item's position in the tree. Missing location data falls
 * back to 0 or an empty string.
 */
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ItemData : IItemData
{
    public int Id { get; set; }
    public required string DocumentKey { get; set; }
    public required string GlobalId { get; set; }
    public int ItemType { get; set; }
    public int Project { get; set; }
    public DateTime CreatedDate { get; set; }
    public DateTime ModifiedDate { get; set; }
    public DateTime LastActivityDate { get; set; }
    public int CreatedBy { get; set; }
    public int ModifiedBy { get; set; }
    public Dictionary<string, object> Fields { get; set; }
    public Location? Location { get; set; }
    public Lock? Lock { get; set; }
    public int ChildItemType { get; set; }
    public string? SetKey
    {
        get
        {
            // Fields must be assigned before this getter is read. The stored value is returned
            // through ToString, so a non-string value comes back in its text form.
            if(Fields.TryGetValue("setKey", out var outSetKey))
            {
                return outSetKey.ToString();
            }

            return null;
        }
    }
    public string? Description
    {
        get
        {
            if (Fields.TryGetValue("description", out var outDescription))
            {
                return outDescription.ToString();
            }

            return null;
        }
    }
    /// <summary>
    /// An item with no location or no parent reports 0 as its parent.
    /// </summary>
    public int ParentId => this.Location?.Parent?.Item ?? 0;
    public int SortOrder => this.Location?.SortOrder ?? 0;
    public string SortSequence => this.Location?.Sequence ?? string.Empty;
}

/// <summary>
/// Holds a list of allowed values as strings.
/// </summary>
public class Self
{
    public string[] Allowed { get; set; }
}
