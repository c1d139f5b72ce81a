/*
 * Holds the envelope types for Jama REST answers: a WrapperMeta block with status, paging,
 * created-resource location and id, plus a data payload that is untyped, a single typed value or a
 * list. AbstractRestResponse supplies Meta, which CreatedResponse reads to expose the status and
 * new id. The closed generic subclasses at the end each fix one payload type, so a call can name a
 * single concrete answer type.
 */
using MelteBex.Components.Jama.OpenApi.Model;

namespace AlraNex.Connect.Jama.Components.OpenApi.Model;

/// <summary>
/// Answer meta: status, timestamp, paging of lists, and location and id of a created resource.
/// </summary>
public class WrapperMeta
{
    public string Status { get; set; }
    public string Timestamp { get; set; }
    /// <summary>
    /// Filled for list answers; LoadAllUsersAsync copies its three counts across when it rebuilds a
    /// user list.
    /// </summary>
    public PageInfo PageInfo { get; set; }
    public string Location { get; set; }
    /// <summary>
    /// Nullable because only a creation answer carries a new id.
    /// </summary>
    public int? Id { get; set; }
    public string Message { get; set; }
}

/// <summary>
/// Paging of a list answer.
/// </summary>
public class PageInfo : ApiExtensions.Contracts.IPageInfo
{
    public int StartIndex { get; set; }
    public int ResultCount { get; set; }
    public int TotalResults { get; set; }
}

/// <summary>
/// Address and type of a resource named in "links".
/// </summary>
public class RelatedResource
{
    public string Type { get; set; }
    public string Href { get; set; }
}

/// <summary>
/// Answer to a POST: meta.status "Created" and the new id in meta.id.
/// </summary>
public class CreatedResponse : AbstractRestResponse
{
    public string Status => Meta?.Status;
    /// <summary>
    /// A missing meta or id yields 0, which callers elsewhere also use to mean "not created".
    /// </summary>
    public int Id => Meta?.Id ?? 0;
    /// <summary>
    /// Prefers the server message and falls back to the bare status, so it is null only when meta
    /// is null or both values are null.
    /// </summary>
    public string StatusReasonPhrase => Meta?.Message ?? Meta?.Status;
}

public class ObjectResponse : AbstractRestResponse
{
    public object Data { get; set; }
}

public class DataWrapper<T> : AbstractRestResponse
{
    public T Data { get; set; }
}

public class DataListWrapper<T> : AbstractRestResponse
{
    public List<T> Data { get; set; }
}

/// <summary>
/// Each subclass only fixes the payload type, and several share the same shape, for example
/// ItemDataWrapper and AbstractItemDataWrapper both carry an Item.
/// </summary>
public class ItemDataWrapper : DataWrapper<Item> { }
public class ItemDataListWrapper : DataListWrapper<Item> { }
public class AbstractItemDataWrapper : DataWrapper<Item> { }
public class VersionedItemDataWrapper : DataWrapper<VersionedItem> { }
public class AbstractVersionedItemDataWrapper : DataWrapper<VersionedItem> { }
public class BaselineItemDataWrapper : DataWrapper<VersionedItem> { }
public class BaselineItemDataListWrapper : DataListWrapper<VersionedItem> { }
public class VersionDataWrapper : DataWrapper<ItemVersion> { }
public class VersionDataListWrapper : DataListWrapper<ItemVersion> { }
public class RelationshipDataWrapper : DataWrapper<Relationship> { }
public class RelationshipDataListWrapper : DataListWrapper<Relationship> { }
/// <summary>
/// Same shape as RelationshipDataListWrapper; only the type name differs.
/// </summary>
public class VersionedRelationshipDataListWrapper : DataListWrapper<Relationship> { }
public class RelationshipTypeDataListWrapper : DataListWrapper<RelationshipType> { }
public class CommentDataListWrapper : DataListWrapper<Comment> { }
public class LinkDataWrapper : DataWrapper<Link> { }
public class LinkDataListWrapper : DataListWrapper<Link> { }
public class LockDataWrapper : DataWrapper<ItemLock> { }
public class LocationDataWrapper : DataWrapper<ItemLocation> { }
public class AttachmentDataWrapper : DataWrapper<Attachment> { }
public class VersionedAttachmentDataWrapper : DataWrapper<Attachment> { }
public class AttachmentDataListWrapper : DataListWrapper<Attachment> { }
public class ProjectDataWrapper : DataWrapper<Project> { }
public class ProjectDataListWrapper : DataListWrapper<Project> { }
public class ItemTypeDataListWrapper : DataListWrapper<ItemType> { }
public class UserDataWrapper : DataWrapper<User> { }
public class UserDataListWrapper : DataListWrapper<User> { }
public class ReleaseDataListWrapper : DataListWrapper<Release> { }
public class BaselineDataWrapper : DataWrapper<Baseline> { }
public class BaselineDataListWrapper : DataListWrapper<Baseline> { }
public class PickListDataListWrapper : DataListWrapper<PickList> { }
public class PickListOptionDataListWrapper : DataListWrapper<PickListOption> { }
