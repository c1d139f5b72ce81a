// Stand-in for a Polarion ALM server (not available here): the in-memory data of the REST API v1
// endpoints the 009 client (AlraNex.Connect.Polarion.Components.RestApi) calls, and their
// JSON:API shapes. Work items, links, documents with parts, collections, enumerations, custom
// field definitions, attachments, test steps, users and workflow actions.
using System.Text.Json.Nodes;

namespace PolarionServer;

public class PolarionStore
{
    internal readonly object Lock = new();
    internal readonly Dictionary<string, ProjectRec> Projects = new(StringComparer.Ordinal);
    internal readonly List<UserRec> Users = new();
    internal readonly Dictionary<string, List<JsonObject>> GlobalEnums = new(StringComparer.Ordinal);
    internal readonly Dictionary<string, List<JsonObject>> GlobalCustomFields = new(StringComparer.Ordinal);
    /// <summary>Workflow actions (id, name, target status) offered for documents and work items.</summary>
    internal readonly Dictionary<string, (string Name, string TargetStatus)> WorkflowActions = new(StringComparer.Ordinal)
    {
        ["submit"] = ("Submit", "reviewed"),
        ["approve"] = ("Approve", "approved"),
    };
    private long _revision = 1000;

    internal string NextRevision() => (++_revision).ToString();

    /// <summary>
    /// Adds a project with the default enumerations: work item types (requirement, task,
    /// heading), link roles (parent, relates_to, branched_from) and status.
    /// </summary>
    public void AddProject(string id, string? name = null, string? trackerPrefix = null)
    {
        lock (Lock)
        {
            var project = new ProjectRec(id, name ?? id, trackerPrefix ?? id.ToUpperInvariant());
            project.Enums["work-item-type"] = [Option("requirement", "Requirement"), Option("task", "Task"), Option("heading", "Heading")];
            project.Enums["workitem-link-role"] = [Option("parent", "has parent", "is parent of"), Option("relates_to", "relates to", "is related to"), Option("branched_from", "branched from", "branched to")];
            project.Enums["status"] = [Option("draft", "Draft", isDefault: true), Option("reviewed", "Reviewed"), Option("approved", "Approved")];
            Projects[id] = project;
        }
    }

    public void AddUser(string id, string name)
    {
        lock (Lock) Users.Add(new UserRec(id, name));
    }

    /// <summary>An enumeration of a project, or a global one when projectId is null.</summary>
    public void AddEnumeration(string? projectId, string enumName, params (string Id, string Name)[] options)
    {
        lock (Lock)
        {
            var target = projectId == null ? GlobalEnums : Projects[projectId].Enums;
            target[enumName] = options.Select(o => Option(o.Id, o.Name)).ToList();
        }
    }

    /// <summary>
    /// A custom field of a work item type ("~" for all types) of a project, or a global one when
    /// projectId is null. kind is e.g. "string", "text/html", "boolean", "enumeration".
    /// </summary>
    public void AddCustomField(string? projectId, string workItemType, string fieldId, string name, string kind = "string", string? enumName = null, bool multi = false, bool required = false)
    {
        lock (Lock)
        {
            var target = projectId == null ? GlobalCustomFields : Projects[projectId].CustomFields;
            if (!target.TryGetValue(workItemType, out var fields))
                target[workItemType] = fields = new();
            fields.Add(new JsonObject
            {
                ["id"] = fieldId, ["name"] = name, ["required"] = required,
                ["type"] = new JsonObject { ["kind"] = kind, ["enumName"] = enumName, ["multi"] = multi },
            });
        }
    }

    /// <summary>branchedFrom: "space/document" of the document this one is a branch of.</summary>
    public void AddDocument(string projectId, string space, string documentId, string? title = null, string type = "req_specification", string? branchedFrom = null)
    {
        lock (Lock)
        {
            Projects[projectId].Documents[$"{space}/{documentId}"] = new DocumentRec(space, documentId, title ?? documentId, type, NextRevision()) { BranchedFrom = branchedFrom };
        }
    }

    public void AddCollection(string projectId, string collectionId, string name, params string[] documentKeys)
    {
        lock (Lock) Projects[projectId].Collections[collectionId] = new CollectionRec(collectionId, name, documentKeys.ToList());
    }

    /// <summary>Creates a work item with the given attributes (type, title, custom fields...); returns its id.</summary>
    public string AddWorkItem(string projectId, JsonObject attributes, string? documentKey = null)
    {
        lock (Lock)
        {
            var project = Projects[projectId];
            var item = project.CreateWorkItem(attributes, NextRevision());
            if (documentKey != null)
                project.MoveToDocument(item, documentKey, NextRevision());
            return item.Id;
        }
    }

    /// <summary>A copy of the work items of a project: key, attributes and links as (role, target key).</summary>
    public List<(string Key, JsonObject Attributes, List<(string Role, string Target)> Links)> WorkItems(string projectId)
    {
        lock (Lock)
            return Projects[projectId].WorkItems.Values
                .Select(w => (w.Key, (JsonObject)w.Attributes.DeepClone(), w.Links.Select(l => (l.Role, l.TargetKey)).ToList())).ToList();
    }

    internal static JsonObject Option(string id, string name, string? oppositeName = null, bool isDefault = false)
    {
        var option = new JsonObject { ["id"] = id, ["name"] = name, ["default"] = isDefault };
        if (oppositeName != null) option["oppositeName"] = oppositeName;
        return option;
    }
}

internal record UserRec(string Id, string Name);

internal record CollectionRec(string Id, string Name, List<string> DocumentKeys);

internal class DocumentRec(string space, string id, string title, string type, string revision)
{
    public string Space { get; } = space;
    public string Id { get; } = id;
    public string Title { get; set; } = title;
    public string Type { get; } = type;
    public string Status { get; set; } = "draft";
    public string HomePageContent { get; set; } = string.Empty;
    public DateTime Created { get; } = DateTime.UtcNow;
    public DateTime Updated { get; set; } = DateTime.UtcNow;
    public string Revision { get; set; } = revision;
    /// <summary>Work item ids in document order.</summary>
    public List<string> Parts { get; } = new();
    public string? BranchedFrom { get; init; }
    public string Key => $"{Space}/{Id}";
}

internal class AttachmentRec(string id, string fileName, string? title, byte[] content)
{
    public string Id { get; } = id;
    public string FileName { get; set; } = fileName;
    public string? Title { get; set; } = title;
    public byte[] Content { get; set; } = content;
    public DateTime Updated { get; set; } = DateTime.UtcNow;
}

internal record LinkRec(string Role, string TargetProject, string TargetId, string? Revision, bool Suspect)
{
    public string TargetKey => $"{TargetProject}/{TargetId}";
}

internal class WorkItemRec(string project, string id, JsonObject attributes, string revision)
{
    public string Project { get; } = project;
    public string Id { get; } = id;
    public JsonObject Attributes { get; } = attributes;
    /// <summary>Relationships set through POST/PATCH other than the computed ones (e.g. assignee).</summary>
    public JsonObject Relationships { get; } = new();
    public List<LinkRec> Links { get; } = new();
    public List<AttachmentRec> Attachments { get; } = new();
    public List<JsonObject> TestSteps { get; } = new();
    /// <summary>"space/document" of the document holding the item, or null.</summary>
    public string? Module { get; set; }
    public string Revision { get; set; } = revision;
    public int NextAttachment { get; set; } = 1;
    public string Key => $"{Project}/{Id}";
    public string Type => Attributes["type"]?.ToString() ?? string.Empty;
}

internal class ProjectRec(string id, string name, string trackerPrefix)
{
    public string Id { get; } = id;
    public string Name { get; } = name;
    public string TrackerPrefix { get; } = trackerPrefix;
    public DateTime Start { get; } = DateTime.UtcNow.Date;
    public Dictionary<string, WorkItemRec> WorkItems { get; } = new(StringComparer.Ordinal);
    public Dictionary<string, DocumentRec> Documents { get; } = new(StringComparer.Ordinal);
    public Dictionary<string, CollectionRec> Collections { get; } = new(StringComparer.Ordinal);
    public Dictionary<string, List<JsonObject>> Enums { get; } = new(StringComparer.Ordinal);
    public Dictionary<string, List<JsonObject>> CustomFields { get; } = new(StringComparer.Ordinal);
    private int _nextId = 1;

    public WorkItemRec CreateWorkItem(JsonObject attributes, string revision)
    {
        string id = $"{TrackerPrefix}-{_nextId++}";
        attributes["id"] = id;
        attributes["status"] ??= "draft";
        string now = DateTime.UtcNow.ToString("O");
        attributes["created"] = now;
        attributes["updated"] = now;
        var item = new WorkItemRec(Id, id, attributes, revision);
        WorkItems[id] = item;
        return item;
    }

    public void MoveToDocument(WorkItemRec item, string documentKey, string revision)
    {
        RemoveFromDocument(item, revision);
        var document = Documents[documentKey];
        document.Parts.Add(item.Id);
        document.Revision = revision;
        item.Module = documentKey;
        item.Revision = revision;
    }

    public void RemoveFromDocument(WorkItemRec item, string revision)
    {
        if (item.Module != null && Documents.TryGetValue(item.Module, out var document))
        {
            document.Parts.Remove(item.Id);
            document.Revision = revision;
        }
        item.Module = null;
        item.Revision = revision;
    }
}
