// Stand-in for a Polarion ALM server (not available here): JSON:API documents of the REST API v1
// as the 009 client parses them (resource objects with type, id, attributes, relationships,
// links; lists with meta.totalCount and links.next paging; errors[].detail).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace PolarionServer;

internal static class PolarionJson
{
    public static JsonObject Ref(string type, string id) => new() { ["type"] = type, ["id"] = id };

    public static JsonObject One(JsonNode? data) => new() { ["data"] = data };

    public static JsonObject Many(IEnumerable<JsonNode> data) => new() { ["data"] = new JsonArray(data.Select(d => (JsonNode?)d).ToArray()) };

    public static string BaseUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}/polarion/rest/v1";

    public static IResult Json(JsonNode node, int status = 200) => Results.Text(node.ToJsonString(), "application/json", statusCode: status);

    public static IResult Error(int status, string title, string detail) =>
        Json(new JsonObject { ["errors"] = new JsonArray(new JsonObject { ["status"] = status.ToString(), ["title"] = title, ["detail"] = detail }) }, status);

    public static IResult NotFound(string what) => Error(404, "Not Found", $"{what} not found.");

    /// <summary>
    /// One page (page[size], page[number] from 1) of a list; links.next repeats the request's
    /// query with the next page number.
    /// </summary>
    public static IResult Page(HttpRequest request, IReadOnlyList<JsonNode> items)
    {
        int size = int.TryParse(request.Query["page[size]"], out int s) && s > 0 ? s : 100;
        int number = int.TryParse(request.Query["page[number]"], out int n) && n > 0 ? n : 1;
        var page = Many(items.Skip((number - 1) * size).Take(size));
        page["meta"] = new JsonObject { ["totalCount"] = items.Count };
        string self = $"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}";
        var links = new JsonObject { ["self"] = self + request.QueryString };
        if (number * size < items.Count)
        {
            var query = request.Query.Where(q => q.Key != "page[number]" && q.Key != "page[size]")
                .Select(q => $"{Uri.EscapeDataString(q.Key)}={Uri.EscapeDataString(q.Value.ToString())}")
                .Append($"{Uri.EscapeDataString("page[size]")}={size}")
                .Append($"{Uri.EscapeDataString("page[number]")}={number + 1}");
            links["next"] = self + "?" + string.Join("&", query);
        }
        page["links"] = links;
        return Json(page);
    }

    /// <summary>
    /// The active flag is always true and the description value is the project name. A real
    /// Polarion server reports the project's own active state and description text.
    /// </summary>
    public static JsonObject Project(ProjectRec project, string baseUrl) => new()
    {
        ["type"] = "projects",
        ["id"] = project.Id,
        ["attributes"] = new JsonObject
        {
            ["id"] = project.Id, ["name"] = project.Name, ["active"] = true, ["trackerPrefix"] = project.TrackerPrefix,
            ["start"] = project.Start.ToString("O"), ["description"] = new JsonObject { ["type"] = "text/plain", ["value"] = project.Name },
        },
        ["links"] = new JsonObject { ["self"] = $"{baseUrl}/projects/{project.Id}" },
    };

    public static JsonObject WorkItem(PolarionStore store, WorkItemRec item, string baseUrl, string? revision)
    {
        var relationships = (JsonObject)item.Relationships.DeepClone();
        relationships["project"] = One(Ref("projects", item.Project));
        relationships["linkedWorkItems"] = Many(item.Links.Select(l => LinkRef(item, l)));
        relationships["backlinkedWorkItems"] = Many(store.Projects.Values.SelectMany(p => p.WorkItems.Values)
            .SelectMany(source => source.Links.Where(l => l.TargetKey == item.Key).Select(l => LinkRef(source, l))));
        relationships["attachments"] = Many(item.Attachments.Select(a => Ref("workitem_attachments", $"{item.Key}/{a.Id}")));
        // The comments relationship is always an empty list, whatever the item holds. A real
        // Polarion server lists the work item's comments here.
        relationships["comments"] = Many([]);
        // The author is always the first user in the store, the same for every work item. A real
        // Polarion server relates each item to the user who created it.
        if (store.Users.Count > 0)
            relationships["author"] = One(Ref("users", store.Users[0].Id));
        if (item.Module != null)
            relationships["module"] = One(Ref("documents", $"{item.Project}/{item.Module}"));
        var json = new JsonObject
        {
            ["type"] = "workitems",
            ["id"] = item.Key,
            ["attributes"] = item.Attributes.DeepClone(),
            ["relationships"] = relationships,
            ["links"] = new JsonObject { ["self"] = $"{baseUrl}/projects/{item.Project}/workitems/{item.Id}" },
        };
        if (revision != null) json["revision"] = revision;
        return json;
    }

    private static JsonObject LinkRef(WorkItemRec source, LinkRec link)
    {
        var json = Ref("linkedworkitems", $"{source.Key}/{link.Role}/{link.TargetKey}");
        if (link.Revision != null) json["revision"] = link.Revision;
        return json;
    }

    public static JsonObject Attachment(WorkItemRec item, AttachmentRec attachment, string baseUrl) => new()
    {
        ["type"] = "workitem_attachments",
        ["id"] = $"{item.Key}/{attachment.Id}",
        ["attributes"] = new JsonObject
        {
            ["id"] = attachment.Id, ["fileName"] = attachment.FileName, ["title"] = attachment.Title,
            ["updated"] = attachment.Updated.ToString("O"), ["length"] = attachment.Content.Length,
        },
        ["links"] = new JsonObject
        {
            ["self"] = $"{baseUrl}/projects/{item.Project}/workitems/{item.Id}/attachments/{attachment.Id}",
            ["content"] = $"{baseUrl}/projects/{item.Project}/workitems/{item.Id}/attachments/{attachment.Id}/content",
        },
    };

    /// <summary>
    /// autoSuspect and usesOutlineNumbering are fixed at false, structureLinkRole at "parent", and
    /// comments is always empty. A real Polarion server reports each document's own settings and
    /// comments.
    /// </summary>
    public static JsonObject Document(ProjectRec project, DocumentRec document, string baseUrl) => new()
    {
        ["type"] = "documents",
        ["id"] = $"{project.Id}/{document.Key}",
        ["revision"] = document.Revision,
        ["attributes"] = new JsonObject
        {
            ["moduleName"] = document.Id, ["moduleFolder"] = document.Space, ["title"] = document.Title, ["type"] = document.Type,
            ["status"] = document.Status, ["created"] = document.Created.ToString("O"), ["updated"] = document.Updated.ToString("O"),
            ["autoSuspect"] = false, ["usesOutlineNumbering"] = false, ["structureLinkRole"] = "parent",
            ["homePageContent"] = new JsonObject { ["type"] = "text/html", ["value"] = document.HomePageContent },
        },
        ["relationships"] = new JsonObject { ["comments"] = Many([]), ["branchedFrom"] = document.BranchedFrom == null ? null : One(Ref("documents", $"{project.Id}/{document.BranchedFrom}")) },
        ["links"] = new JsonObject { ["self"] = $"{baseUrl}/projects/{project.Id}/spaces/{document.Space}/documents/{document.Id}" },
    };

    /// <summary>Part id as the server names it: heading_ID for headings, workitem_ID otherwise.</summary>
    public static string PartId(WorkItemRec item) => (item.Type == "heading" ? "heading_" : "workitem_") + item.Id;

    /// <summary>
    /// The parts of a document in order: headings as &lt;h1&gt; and other work items as &lt;div&gt;
    /// macros, each related to its work item and to the previous and next part.
    /// </summary>
    public static List<JsonNode> Parts(ProjectRec project, DocumentRec document)
    {
        var items = document.Parts.Where(project.WorkItems.ContainsKey).Select(id => project.WorkItems[id]).ToList();
        var parts = new List<JsonNode>();
        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            bool heading = item.Type == "heading";
            string macro = $"id=\"polarion_wiki macro name=module-workitem;params=id={item.Id}\"";
            var relationships = new JsonObject { ["workItem"] = One(Ref("workitems", item.Key)) };
            string prefix = $"{project.Id}/{document.Key}/";
            if (i > 0) relationships["previousPart"] = One(Ref("document_parts", prefix + PartId(items[i - 1])));
            if (i < items.Count - 1) relationships["nextPart"] = One(Ref("document_parts", prefix + PartId(items[i + 1])));
            parts.Add(new JsonObject
            {
                ["type"] = "document_parts",
                ["id"] = prefix + PartId(item),
                ["attributes"] = new JsonObject
                {
                    ["id"] = PartId(item), ["type"] = heading ? "heading" : "workitem", ["external"] = false,
                    ["content"] = heading ? $"<h1 {macro}></h1>" : $"<div {macro}></div>",
                    ["level"] = heading ? null : 0,
                },
                ["relationships"] = relationships,
            });
        }
        return parts;
    }

    public static JsonObject Enumeration(string context, string name, List<JsonObject> options) => new()
    {
        ["type"] = "enumerations",
        ["id"] = $"{context}/{name}/~",
        ["attributes"] = new JsonObject { ["enumName"] = name, ["options"] = new JsonArray(options.Select(o => (JsonNode?)o.DeepClone()).ToArray()) },
    };
}
