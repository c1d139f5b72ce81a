/*
 * Collects pending work item writes for batched REST calls. ItemPatchContainer queues ItemRequest
 * objects per project in insertion order, and GetRequestData and GetIdsPerProject page through
 * that same list, so equal skip and take give a batch's payload and its searched ids.
 * ItemPostContainer keeps one flat list of ItemPostRequest objects tied to their write tasks.
 * ItemRequest builds the dictionary that is serialized as a resource's "data" object.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Client;

public interface IItemContainer
{
    int Count { get; }
    void Reset();
}

public class ItemPatchContainer : IItemContainer
{
    private readonly object _lockObject = new();
    protected Dictionary<string, List<ItemRequest>> _requestsPerProject = new();
    /// <summary>
    /// Total requests over all projects, kept apart from the dictionary so Count needs no summing.
    /// </summary>
    private int _requestCount;

    public void Reset()
    {
        lock (_lockObject)
        {
            _requestCount = 0;
            _requestsPerProject.Clear();
        }
    }

    public int Count => _requestCount;

    //similar to GetRequestData but it returns a string array of all the ids that were searched for
    //this is used to determine which items were not found during a patch operation
    public string[] GetIdsPerProject(string projectId, int? skip = null, int? take = null)
    {
        // An unknown project returns an empty array; skip 100 take 100 gives entries 101 to 200,
        // the same ones GetRequestData puts in that batch.
        ArgumentException.ThrowIfNullOrEmpty(projectId, nameof(projectId));
        var ret = Array.Empty<string>();

        if (_requestsPerProject.TryGetValue(projectId, out var projectRequests))
        {
            var query = projectRequests.AsEnumerable();
            if (skip.HasValue)
            {
                query = query.Skip(skip.Value);
            }
            if (take.HasValue)
            {
                query = query.Take(take.Value);
            }

            ret = query.Select(r => r.Key.ItemId!).ToArray();
        }


        return ret;
    }

    /// <summary>
    /// Wraps the selected requests' Data nodes in a {"data": [...]} envelope; an unknown project
    /// gives an empty list rather than an error. With five queued requests, skip 2 take 2 returns
    /// the third and fourth.
    /// </summary>
    public Dictionary<string, List<Dictionary<string, object?>>> GetRequestData(string projectId, int skip, int take)
    {
        var raw = new List<Dictionary<string, object?>>();
        var ret = new Dictionary<string, List<Dictionary<string, object?>>> { { "data", raw } };

        if (_requestsPerProject.TryGetValue(projectId, out var project))
        {
            raw.AddRange(project.Skip(skip).Take(take).Select(i => i.Data));
        }

        return ret;
    }

    /// <summary>
    /// Appends a new request to its project's list, creating the list on first use, and returns it
    /// so the caller can still add attributes.
    /// </summary>
    public ItemRequest AddPatch(string itemType, KeyWorkItem keyToPatch)
    {
        ArgumentException.ThrowIfNullOrEmpty(itemType, nameof(itemType));
        ArgumentException.ThrowIfNullOrEmpty(keyToPatch.ProjectId, $"{nameof(keyToPatch)}.{nameof(KeyWorkItem.ProjectId)}");
        ArgumentException.ThrowIfNullOrEmpty(keyToPatch.ItemId, $"{nameof(keyToPatch)}.{nameof(KeyWorkItem.ItemId)}");

        var ret = new ItemRequest(itemType, keyToPatch);
        lock (_lockObject)
        {
            if (!_requestsPerProject.TryGetValue(keyToPatch.ProjectId, out var project))
            {
                project = new();
                _requestsPerProject.Add(keyToPatch.ProjectId, project);
            }

            project.Add(ret);
            ++_requestCount;
        }

        return ret;
    }

    /// <summary>
    /// Queues a request built elsewhere, such as one from CreatePatch; only the project id is
    /// checked, since it picks the bucket.
    /// </summary>
    public void AddPatch(ItemRequest patchData)
    {
        ArgumentNullException.ThrowIfNull(patchData, nameof(patchData));
        ArgumentException.ThrowIfNullOrEmpty(patchData.Key.ProjectId, $"{nameof(patchData)}.{nameof(ItemRequest.Key)}.{nameof(KeyWorkItem.ProjectId)}");

        lock (_lockObject)
        {
            if (!_requestsPerProject.TryGetValue(patchData.Key.ProjectId, out var project))
            {
                project = new();
                _requestsPerProject.Add(patchData.Key.ProjectId, project);
            }

            project.Add(patchData);
            ++_requestCount;
        }
    }

    public ItemRequest CreatePatch(string itemType, KeyWorkItem keyToPatch)
    {
        ArgumentException.ThrowIfNullOrEmpty(keyToPatch.ProjectId, $"{nameof(keyToPatch)}.{nameof(KeyWorkItem.ProjectId)}");
        ArgumentException.ThrowIfNullOrEmpty(keyToPatch.ItemId, $"{nameof(keyToPatch)}.{nameof(KeyWorkItem.ItemId)}");

        return new ItemRequest(itemType, keyToPatch);
    }
}

public class ItemPostContainer : IItemContainer
{
    /// <summary>
    /// Task of each queued post in queue order; the sequence is lazy, so it reflects later adds and
    /// resets.
    /// </summary>
    public IEnumerable<IWriteTask> PostTasks => _items.Select(i => i.Task);

    public int Count => _items.Count;

    public void Reset()
    {
        _items.Clear();
    }

    /// <summary>
    /// Every post targets the "workitems" resource type; the item type and ea_guid go in as
    /// attributes, and the task is kept as passed.
    /// </summary>
    public ItemPostRequest AddPost(string itemType, string ea_guid, IWriteTask? task = null)
    {
        var ret = new ItemPostRequest("workitems", task!);
        ret.AddAttributeValue("type", itemType);
        ret.AddAttributeValue("ea_guid", ea_guid);
        _items.Add(ret);

        return ret;
    }

    private List<ItemPostRequest> _items = new List<ItemPostRequest>();
    /// <summary>
    /// The Skip/Take query is deferred, so _items is read when the result is enumerated, such as
    /// during serialization, not when this method returns.
    /// </summary>
    public Dictionary<string, object> GetRequestData(int skip, int take)
    {
        var raw = _items.Skip(skip).Take(take).Select(i => i.Data);
        return new Dictionary<string, object> { { "data", raw } };
    }
}

/// <summary>
/// Attributes and relationships are case-insensitive dictionaries filled through Add, so adding a
/// name twice, even in another case, throws.
/// </summary>
public class ItemRequest
{
    private string _itemType;
    private KeyWorkItem _itemKey;

    private Dictionary<string, object?> _attributesNode;
    private Dictionary<string, object?> _relationshipsNode;
    private Dictionary<string, object?> _dataNode;

    public ItemRequest(string itemType)
    {
        _itemType = itemType;
        this._relationshipsNode = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        this._attributesNode = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        // The data node holds references to the attribute and relationship dictionaries, so values
        // added later still appear in Data.
        this._dataNode = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase) { { "type", _itemType }, { "attributes", _attributesNode }, { "relationships", _relationshipsNode } };
    }

    public ItemRequest(string itemType, KeyWorkItem itemKey) : this(itemType)
    {
        this._itemKey = itemKey;
        // Only keyed requests carry an id; posts are built without one.
        this._dataNode.Add("id", itemKey);
    }

    public void AddAttributeValue<T>(string name, T value) => _attributesNode.Add(name, value);
    public void AddRelationData<T>(string relationName, List<T> dataList) => _relationshipsNode.Add(relationName, new Dictionary<string, List<T>> { ["data"] = dataList });

    [JsonIgnore]
    public string Type => _itemType;

    [JsonIgnore]
    public KeyWorkItem Key => _itemKey;

    [JsonPropertyName("data")]
    public Dictionary<string, object?> Data => _dataNode;

}


public class ItemPostRequest : ItemRequest
{
    /// <summary>
    /// Not serialized; links the request back to the task that produced it.
    /// </summary>
    private IWriteTask _task;

    public ItemPostRequest(string itemType, IWriteTask task) : base(itemType)
    {
        this._task = task;
    }

    [JsonIgnore]
    public IWriteTask Task => _task;
}
