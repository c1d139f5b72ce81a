using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace AlraNex.Connect.Jama.Components.OpenApi.Model;

// Request bodies of the Jama REST v1 API, written with camelCase names; unset (null) members are
// left out. Field dictionaries keep their keys as given.

/// <summary>
/// Body of POST /items and PUT /items/{id}.
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestItem(int project = default, int itemType = default, int? childItemType = null, RequestLocation location = null,
    Dictionary<string, object> fields = null, DateTime? createdDate = null, int? sortOrder = null)
{
    public int Project { get; set; } = project;
    public int ItemType { get; set; } = itemType;
    public int? ChildItemType { get; set; } = childItemType;
    public RequestLocation Location { get; set; } = location;
    public Dictionary<string, object> Fields { get; set; } = fields;
    public DateTime? CreatedDate { get; set; } = createdDate;
    public int? SortOrder { get; set; } = sortOrder;
}

[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestLocation(RequestParent parent = null)
{
    public RequestParent Parent { get; set; } = parent;
}

/// <summary>
/// Parent of an item: another item or the project root; the one left 0 is not sent.
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestParent(int item = default, int project = default)
{
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    public int Item { get; set; } = item;
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    public int Project { get; set; } = project;
}

/// <summary>
/// One JSON-Patch operation ("add", "replace", "remove") on an item path such as /fields/name.
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestPatchOperation(string op, string path, object value = null)
{
    public string Op { get; set; } = op;
    public string Path { get; set; } = path;
    public object Value { get; set; } = value;
}

/// <summary>
/// The same patch operations applied to several items.
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestItemsPatchOperations(List<int> items, List<RequestPatchOperation> operations)
{
    public List<int> Items { get; set; } = items;
    public List<RequestPatchOperation> Operations { get; set; } = operations;
}

[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestLink(string url = null, string description = null)
{
    public string Url { get; set; } = url;
    public string Description { get; set; } = description;
}

[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestLock(bool locked = default)
{
    public bool Locked { get; set; } = locked;
}

[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestMoveLocation(RequestParent parent = null)
{
    public RequestParent Parent { get; set; } = parent;
}

[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestTransition(string transitionId = null, string comment = null)
{
    public string TransitionId { get; set; } = transitionId;
    public string Comment { get; set; } = comment;
}

/// <summary>
/// Links an existing attachment (by id) to an item.
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestItemAttachment(int attachment = default)
{
    public int Attachment { get; set; } = attachment;
}

/// <summary>
/// Creates an attachment item in a project (fields such as name and description).
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class RequestAttachment(Dictionary<string, object> fields = null)
{
    public Dictionary<string, object> Fields { get; set; } = fields;
}

[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class DuplicateConfig
{
    public Dictionary<string, bool> Options { get; set; }
    public RequestLocation Location { get; set; }
}

/// <summary>
/// Bulk move of items under a parent, placed after a sibling.
/// </summary>
[JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
public class TreeLocationRequest(List<int> itemIds = null, int parentId = default, int previousSiblingId = default)
{
    public List<int> ItemIds { get; set; } = itemIds;
    public int ParentId { get; set; } = parentId;
    public int PreviousSiblingId { get; set; } = previousSiblingId;
}
