/*
 * Two read-only views with no behavior: one gives the position and size of a list page within its
 * total, the other the identity, dates, users, fields and tree position of an item.
 */
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;

/// <summary>
/// Paging of a list answer.
/// </summary>
public interface IPageInfo
{
    int StartIndex { get; }
    int ResultCount { get; }
    int TotalResults { get; }
}

/// <summary>
/// An item as read through the REST client.
/// </summary>
public interface IItemData
{
    int Id { get; }
    string DocumentKey { get; }
    string GlobalId { get; }
    int ItemType { get; }
    int Project { get; }
    DateTime CreatedDate { get; }
    DateTime ModifiedDate { get; }
    DateTime LastActivityDate { get; }
    int CreatedBy { get; }
    int ModifiedBy { get; }
    Dictionary<string, object> Fields { get; }
    /// <summary>
    /// Location, Lock, SetKey and Description are the nullable members; every other member holds a
    /// value.
    /// </summary>
    Location? Location { get; }
    Models.Lock? Lock { get; }
    int ChildItemType { get; }
    string? SetKey { get; }
    string? Description { get; }
    int ParentId { get; }
    int SortOrder { get; }
    string SortSequence { get; }
}
