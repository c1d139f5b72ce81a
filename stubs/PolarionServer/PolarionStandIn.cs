// Stand-in for a Polarion ALM server (not available here): an ASP.NET Core minimal API on
// 127.0.0.1 serving, below /polarion/rest/v1, exactly the REST API v1 endpoints the 009 client
// calls, on the in-memory PolarionStore; every REST call must carry "Authorization: Bearer
// <token>" with the token given at start (else 401). GET /polarion is the web page with the
// server version.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using static PolarionServer.PolarionJson;

namespace PolarionServer;

public static class PolarionStandIn
{
    public const string Version = "2512";

    /// <summary>Starts the server on 127.0.0.1:port (0 = a free port); returns it and its URL ("http://127.0.0.1:N").</summary>
    public static async Task<(WebApplication App, string Url)> StartAsync(PolarionStore store, string token, int port = 0)
    {
        var app = Create(store, token, port);
        await app.StartAsync().ConfigureAwait(false);
        return (app, app.Urls.First());
    }

    public static WebApplication Create(PolarionStore store, string token, int port = 0)
    {
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();

        app.MapGet("/polarion", () => Results.Content(
            $"<html><body><div class=\"info-version\">Version {Version}</div><p>Polarion stand-in</p></body></html>", "text/html"));

        var api = app.MapGroup("/polarion/rest/v1");
        api.AddEndpointFilter(async (context, next) =>
        {
            if (context.HttpContext.Request.Headers.Authorization.ToString() != $"Bearer {token}")
                return Error(401, "Unauthorized", "Missing or invalid access token.");
            try { return await next(context); }
            catch (Exception ex) when (ex is BadHttpRequestException or System.Text.Json.JsonException or InvalidOperationException)
            {
                return Error(400, "Bad Request", ex.Message);
            }
        });
        MapEndpoints(api, store);
        return app;
    }

    private static void MapEndpoints(RouteGroupBuilder api, PolarionStore store)
    {
        IResult Locked(Func<IResult> action) { lock (store.Lock) return action(); }
        IResult WithProject(string p, Func<ProjectRec, IResult> action) =>
            Locked(() => store.Projects.TryGetValue(p, out var project) ? action(project) : NotFound($"Project '{p}'"));
        IResult WithItem(string p, string w, Func<ProjectRec, WorkItemRec, IResult> action) =>
            WithProject(p, project => project.WorkItems.TryGetValue(w, out var item) ? action(project, item) : NotFound($"Work Item '{p}/{w}'"));
        IResult WithDocument(string p, string s, string d, Func<ProjectRec, DocumentRec, IResult> action) =>
            WithProject(p, project => project.Documents.TryGetValue($"{s}/{d}", out var document) ? action(project, document) : NotFound($"Document '{p}/{s}/{d}'"));
        static async Task<JsonNode> Body(HttpRequest request) =>
            await JsonNode.ParseAsync(request.Body) ?? throw new BadHttpRequestException("Empty body.");
        // A body without "data" resources is refused (400), as the server does.
        static List<JsonObject> DataItems(JsonNode body) =>
            (body["data"] is JsonArray array ? array.OfType<JsonObject>().ToList() : body["data"] is JsonObject one ? [one] : null)
            ?? throw new BadHttpRequestException("The request body has no \"data\" resource.");
        static int Order(WorkItemRec item) => int.TryParse(item.Id[(item.Id.LastIndexOf('-') + 1)..], out int n) ? n : 0;
        IResult Query(HttpRequest request, IEnumerable<WorkItemRec> items)
        {
            Func<WorkItemRec, bool> filter;
            try { filter = WorkItemQuery.Parse(request.Query["query"]); }
            catch (FormatException ex) { return Error(400, "Bad Request", ex.Message); }
            string? revision = request.Query["revision"];
            string baseUrl = BaseUrl(request);
            return Page(request, items.Where(filter).OrderBy(i => i.Project).ThenBy(Order)
                .Select(i => (JsonNode)WorkItem(store, i, baseUrl, string.IsNullOrEmpty(revision) ? null : revision)).ToList());
        }
        void Update(WorkItemRec item, JsonObject data)
        {
            if (data["attributes"] is JsonObject attributes)
                foreach (var (name, value) in attributes.ToList())
                {
                    if (name is "id" or "created" or "updated") continue;
                    if (value == null) item.Attributes.Remove(name);
                    else item.Attributes[name] = value.DeepClone();
                }
            if (data["relationships"] is JsonObject relationships)
                foreach (var (name, value) in relationships.ToList())
                    item.Relationships[name] = value?.DeepClone();
            item.Attributes["updated"] = DateTime.UtcNow.ToString("O");
            item.Revision = store.NextRevision();
        }

        api.MapGet("/metadata", () => Json(One(new JsonObject
        {
            ["type"] = "metadata",
            ["id"] = "metadata",
            ["attributes"] = new JsonObject
            {
                ["version"] = $"{Version[..2]}.{Version[2..]}", ["build"] = "stand-in", ["timezone"] = "UTC",
                ["apiProperties"] = new JsonObject { ["defaultPageSize"] = 100, ["maxPageSize"] = 100, ["bodySizeLimit"] = 10485760, ["maxIncludedSize"] = 100, ["maxRelationshipSize"] = 100 },
            },
        })));

        api.MapGet("/users", (HttpRequest r) => Locked(() => Page(r, store.Users.Select(u => (JsonNode)new JsonObject
        {
            ["type"] = "users", ["id"] = u.Id,
            ["attributes"] = new JsonObject { ["id"] = u.Id, ["name"] = u.Name, ["initials"] = string.Concat(u.Name.Split(' ').Where(x => x.Length > 0).Select(x => x[0])) },
        }).ToList())));

        api.MapGet("/projects", (HttpRequest r) => Locked(() => Page(r, store.Projects.Values.Select(p => (JsonNode)Project(p, BaseUrl(r))).ToList())));
        api.MapGet("/projects/{p}", (HttpRequest r, string p) => WithProject(p, project => Json(One(Project(project, BaseUrl(r))))));

        // work items
        api.MapGet("/projects/{p}/workitems", (HttpRequest r, string p) => WithProject(p, project => Query(r, project.WorkItems.Values)));
        api.MapGet("/all/workitems", (HttpRequest r) => Locked(() => Query(r, store.Projects.Values.SelectMany(p => p.WorkItems.Values))));
        api.MapPost("/projects/{p}/workitems", async (HttpRequest r, string p) =>
        {
            var body = await Body(r);
            return WithProject(p, project =>
            {
                var created = new List<JsonNode>();
                foreach (var data in DataItems(body))
                {
                    var attributes = data["attributes"] as JsonObject ?? new JsonObject();
                    if (string.IsNullOrEmpty(attributes["type"]?.ToString()))
                        return Error(400, "Bad Request", "Work item type is missing.");
                    var item = project.CreateWorkItem((JsonObject)attributes.DeepClone(), store.NextRevision());
                    if (data["relationships"] is JsonObject relationships)
                        foreach (var (name, value) in relationships.ToList())
                            item.Relationships[name] = value?.DeepClone();
                    var reference = Ref("workitems", item.Key);
                    reference["links"] = new JsonObject { ["self"] = $"{BaseUrl(r)}/projects/{p}/workitems/{item.Id}" };
                    created.Add(reference);
                }
                return Json(Many(created), 201);
            });
        });
        api.MapPatch("/projects/{p}/workitems", async (HttpRequest r, string p) =>
        {
            var body = await Body(r);
            return WithProject(p, project =>
            {
                var updates = DataItems(body).Select(d => (Data: d, Id: d["id"]?.ToString()?.Split('/').Last() ?? string.Empty)).ToList();
                var missing = updates.FirstOrDefault(u => !project.WorkItems.ContainsKey(u.Id));
                if (missing.Data != null)
                    return NotFound($"Work Item '{p}/{missing.Id}'");
                foreach (var (data, id) in updates)
                    Update(project.WorkItems[id], data);
                return Results.NoContent();
            });
        });
        api.MapGet("/projects/{p}/workitems/{w}", (HttpRequest r, string p, string w) =>
        {
            string? revision = r.Query["revision"];
            return WithItem(p, w, (_, item) => Json(One(WorkItem(store, item, BaseUrl(r), string.IsNullOrEmpty(revision) ? null : revision))));
        });
        api.MapPatch("/projects/{p}/workitems/{w}", async (HttpRequest r, string p, string w) =>
        {
            var body = await Body(r);
            return WithItem(p, w, (_, item) =>
            {
                foreach (var data in DataItems(body)) Update(item, data);
                return Results.NoContent();
            });
        });

        // links
        api.MapPost("/projects/{p}/workitems/{w}/linkedworkitems", async (HttpRequest r, string p, string w) =>
        {
            var body = await Body(r);
            return WithItem(p, w, (_, item) =>
            {
                var created = new List<JsonNode>();
                foreach (var data in DataItems(body))
                {
                    string role = data["attributes"]?["role"]?.ToString() ?? string.Empty;
                    string target = data["relationships"]?["workItem"]?["data"]?["id"]?.ToString() ?? string.Empty;
                    string[] parts = target.Split('/');
                    if (role.Length == 0 || parts.Length != 2)
                        return Error(400, "Bad Request", "Link role or target work item is missing.");
                    if (!store.Projects.TryGetValue(parts[0], out var targetProject) || !targetProject.WorkItems.ContainsKey(parts[1]))
                        return NotFound($"Work Item '{target}'");
                    var link = new LinkRec(role, parts[0], parts[1], data["attributes"]?["revision"]?.ToString(), data["attributes"]?["suspect"]?.GetValue<bool>() ?? false);
                    if (!item.Links.Any(l => l.Role == role && l.TargetKey == target))
                    {
                        item.Links.Add(link);
                        item.Revision = store.NextRevision();
                    }
                    created.Add(Ref("linkedworkitems", $"{item.Key}/{role}/{target}"));
                }
                return Json(Many(created), 201);
            });
        });
        api.MapDelete("/projects/{p}/workitems/{w}/linkedworkitems/{role}/{tp}/{tw}", (string p, string w, string role, string tp, string tw) =>
            WithItem(p, w, (_, item) =>
            {
                if (item.Links.RemoveAll(l => l.Role == role && l.TargetKey == $"{tp}/{tw}") == 0)
                    return NotFound($"Link '{p}/{w}/{role}/{tp}/{tw}'");
                item.Revision = store.NextRevision();
                return Results.NoContent();
            }));

        // document membership and workflow
        api.MapPost("/projects/{p}/workitems/{w}/actions/moveToDocument", async (HttpRequest r, string p, string w) =>
        {
            var body = await Body(r);
            return WithItem(p, w, (project, item) =>
            {
                string target = body["targetDocument"]?.ToString() ?? string.Empty;
                string documentKey = target.StartsWith(p + "/") ? target[(p.Length + 1)..] : target;
                if (!project.Documents.ContainsKey(documentKey))
                    return NotFound($"Document '{target}'");
                if (item.Module == documentKey)
                    return Error(409, "Conflict", "Work Item is already in the Document.");
                project.MoveToDocument(item, documentKey, store.NextRevision());
                return Results.NoContent();
            });
        });
        api.MapPost("/projects/{p}/workitems/{w}/actions/moveFromDocument", (string p, string w) =>
            WithItem(p, w, (project, item) =>
            {
                if (item.Module == null)
                    return Error(400, "Bad Request", "Work Item is not in Document.");
                project.RemoveFromDocument(item, store.NextRevision());
                return Results.NoContent();
            }));
        // Every workflow action in the store is listed as available, with no required fields,
        // whatever the item's type or current status. Polarion offers only the actions its
        // workflow allows from the item's current status.
        api.MapGet("/projects/{p}/workitems/{w}/actions/getWorkflowActions", (HttpRequest r, string p, string w) =>
            WithItem(p, w, (_, _) => Page(r, store.WorkflowActions.Select(a => (JsonNode)new JsonObject
            {
                ["id"] = a.Key, ["available"] = true, ["nativeActionId"] = a.Key, ["name"] = a.Value.Name,
                ["requiredFields"] = new JsonArray(), ["targetStatus"] = a.Value.TargetStatus,
            }).ToList())));

        // test steps
        api.MapGet("/projects/{p}/workitems/{w}/teststeps", (HttpRequest r, string p, string w) =>
            WithItem(p, w, (_, item) => Page(r, item.TestSteps.Select((s, i) => (JsonNode)new JsonObject
            {
                ["type"] = "teststeps", ["id"] = $"{item.Key}/{i + 1}",
                ["attributes"] = new JsonObject { ["index"] = (i + 1).ToString(), ["keys"] = s["keys"]?.DeepClone(), ["values"] = s["values"]?.DeepClone() },
            }).ToList())));
        api.MapPost("/projects/{p}/workitems/{w}/teststeps", async (HttpRequest r, string p, string w) =>
        {
            var body = await Body(r);
            return WithItem(p, w, (_, item) =>
            {
                var created = new List<JsonNode>();
                foreach (var data in DataItems(body))
                {
                    item.TestSteps.Add(data["attributes"] as JsonObject ?? new JsonObject());
                    created.Add(Ref("teststeps", $"{item.Key}/{item.TestSteps.Count}"));
                }
                item.Revision = store.NextRevision();
                return Json(Many(created), 201);
            });
        });

        // attachments
        api.MapGet("/projects/{p}/workitems/{w}/attachments", (HttpRequest r, string p, string w) =>
            WithItem(p, w, (_, item) => Page(r, item.Attachments.Select(a => (JsonNode)Attachment(item, a, BaseUrl(r))).ToList())));
        api.MapGet("/projects/{p}/workitems/{w}/attachments/{a}", (HttpRequest r, string p, string w, string a) =>
            WithItem(p, w, (_, item) => item.Attachments.FirstOrDefault(x => x.Id == a) is { } attachment
                ? Json(One(Attachment(item, attachment, BaseUrl(r)))) : NotFound($"Attachment '{a}'")));
        api.MapGet("/projects/{p}/workitems/{w}/attachments/{a}/content", (string p, string w, string a) =>
            WithItem(p, w, (_, item) => item.Attachments.FirstOrDefault(x => x.Id == a) is { } attachment
                ? Results.File(attachment.Content, "application/octet-stream", attachment.FileName) : NotFound($"Attachment '{a}'")));
        api.MapPost("/projects/{p}/workitems/{w}/attachments", async (HttpRequest r, string p, string w) =>
        {
            if (!r.HasFormContentType) return Error(400, "Bad Request", "multipart/form-data expected.");
            var form = await r.ReadFormAsync();
            var resource = JsonNode.Parse(form["resource"].ToString() is { Length: > 0 } text ? text : "{}")!;
            var files = new Dictionary<string, byte[]>();
            foreach (var file in form.Files)
            {
                using var stream = new MemoryStream();
                await file.CopyToAsync(stream);
                files[file.Name] = stream.ToArray();
            }
            return WithItem(p, w, (_, item) =>
            {
                var created = new List<JsonNode>();
                foreach (var data in DataItems(resource))
                {
                    string lid = data["lid"]?.ToString() ?? string.Empty;
                    if (!files.TryGetValue(lid, out var content))
                        return Error(400, "Bad Request", $"No file part for lid '{lid}'.");
                    var attachment = new AttachmentRec($"{item.Id}-att-{item.NextAttachment++}",
                        data["attributes"]?["fileName"]?.ToString() ?? lid, data["attributes"]?["title"]?.ToString(), content);
                    item.Attachments.Add(attachment);
                    created.Add(Ref("workitem_attachments", $"{item.Key}/{attachment.Id}"));
                }
                if (created.Count == 0) return Error(400, "Bad Request", "No attachment resource given.");
                item.Revision = store.NextRevision();
                // The new id is given in the Content-Location header (query parameter "id").
                string firstId = created[0]["id"]!.ToString();
                r.HttpContext.Response.Headers.ContentLocation = $"{BaseUrl(r)}/projects/{p}/workitems/{w}/attachments/{firstId.Split('/').Last()}?id={Uri.EscapeDataString(firstId)}";
                return Json(Many(created), 201);
            });
        });
        api.MapPatch("/projects/{p}/workitems/{w}/attachments/{a}", async (HttpRequest r, string p, string w, string a) =>
        {
            if (!r.HasFormContentType) return Error(400, "Bad Request", "multipart/form-data expected.");
            var form = await r.ReadFormAsync();
            var resource = form["resource"].ToString() is { Length: > 0 } text ? JsonNode.Parse(text) : null;
            byte[]? content = null;
            string? fileName = null;
            if (form.Files.GetFile("content") is { } file)
            {
                using var stream = new MemoryStream();
                await file.CopyToAsync(stream);
                content = stream.ToArray();
                fileName = file.FileName;
            }
            return WithItem(p, w, (_, item) =>
            {
                if (item.Attachments.FirstOrDefault(x => x.Id == a) is not { } attachment)
                    return NotFound($"Attachment '{a}'");
                if (resource?["data"]?["attributes"]?["title"] is { } title) attachment.Title = title.ToString();
                if (content != null) { attachment.Content = content; attachment.FileName = string.IsNullOrEmpty(fileName) ? attachment.FileName : fileName; }
                attachment.Updated = DateTime.UtcNow;
                item.Revision = store.NextRevision();
                return Results.NoContent();
            });
        });
        api.MapDelete("/projects/{p}/workitems/{w}/attachments/{a}", (string p, string w, string a) =>
            WithItem(p, w, (_, item) =>
            {
                if (item.Attachments.RemoveAll(x => x.Id == a) == 0) return NotFound($"Attachment '{a}'");
                item.Revision = store.NextRevision();
                return Results.NoContent();
            }));

        // documents and collections
        api.MapGet("/projects/{p}/documents", (HttpRequest r, string p) =>
            WithProject(p, project => Page(r, project.Documents.Values.Select(d => (JsonNode)Document(project, d, BaseUrl(r))).ToList())));
        api.MapGet("/projects/{p}/spaces/{s}/documents/{d}", (HttpRequest r, string p, string s, string d) =>
            WithDocument(p, s, d, (project, document) => Json(One(Document(project, document, BaseUrl(r))))));
        api.MapPatch("/projects/{p}/spaces/{s}/documents/{d}", async (HttpRequest r, string p, string s, string d) =>
        {
            var body = await Body(r);
            string? action = r.Query["workflowAction"];
            return WithDocument(p, s, d, (_, document) =>
            {
                if (!string.IsNullOrEmpty(action))
                {
                    if (!store.WorkflowActions.TryGetValue(action, out var workflow))
                        return Error(400, "Bad Request", $"Action '{action}' was not found.");
                    // Any known action sets the document's status straight to the action's target
                    // status, without checking the current status. Polarion runs a document
                    // workflow action only where its workflow allows that transition from the
                    // current status.
                    document.Status = workflow.TargetStatus;
                }
                if (body["data"]?["attributes"] is JsonObject attributes)
                {
                    if (attributes["homePageContent"]?["value"] is { } content) document.HomePageContent = content.ToString();
                    if (attributes["title"] is { } title) document.Title = title.ToString();
                }
                document.Updated = DateTime.UtcNow;
                document.Revision = store.NextRevision();
                return Results.NoContent();
            });
        });
        api.MapGet("/projects/{p}/spaces/{s}/documents/{d}/parts", (HttpRequest r, string p, string s, string d) =>
            WithDocument(p, s, d, (project, document) => Page(r, Parts(project, document))));
        api.MapGet("/projects/{p}/spaces/{s}/documents/{d}/parts/{part}", (string p, string s, string d, string part) =>
            WithDocument(p, s, d, (project, document) => Parts(project, document).FirstOrDefault(x => x["attributes"]!["id"]!.ToString() == part) is { } found
                ? Json(One(found)) : NotFound($"Document part '{part}'")));
        api.MapGet("/projects/{p}/collections", (HttpRequest r, string p) =>
            WithProject(p, project => Page(r, project.Collections.Values.Select(c => (JsonNode)new JsonObject
            {
                ["type"] = "collections", ["id"] = $"{p}/{c.Id}",
                ["attributes"] = new JsonObject { ["id"] = c.Id, ["name"] = c.Name },
            }).ToList())));
        api.MapGet("/projects/{p}/collections/{c}/relationships/documents", (HttpRequest r, string p, string c) =>
            WithProject(p, project => project.Collections.TryGetValue(c, out var collection)
                ? Page(r, collection.DocumentKeys.Select(k => (JsonNode)Ref("documents", k.StartsWith(p + "/") ? k : $"{p}/{k}")).ToList())
                : NotFound($"Collection '{c}'")));

        // enumerations and custom fields
        api.MapGet("/enumerations", (HttpRequest r) => Locked(() => Page(r, store.GlobalEnums.Select(e => (JsonNode)Enumeration("~", e.Key, e.Value)).ToList())));
        api.MapGet("/projects/{p}/enumerations", (HttpRequest r, string p) =>
            WithProject(p, project => Page(r, project.Enums.Select(e => (JsonNode)Enumeration("~", e.Key, e.Value)).ToList())));
        // The {target} route segment is matched but not bound here, so every work item type gets
        // the same options. The stub looks them up in the project first, then in the global ones,
        // trying context/name before the bare name. Polarion can define an enumeration per work
        // item type.
        api.MapGet("/projects/{p}/enumerations/{context}/{name}/{target}", (string p, string context, string name) =>
            WithProject(p, project =>
            {
                string full = context == "~" ? name : $"{context}/{name}";
                var options = project.Enums.GetValueOrDefault(full) ?? project.Enums.GetValueOrDefault(name)
                    ?? store.GlobalEnums.GetValueOrDefault(full) ?? store.GlobalEnums.GetValueOrDefault(name);
                return options == null ? NotFound($"Enumeration '{full}'") : Json(One(Enumeration(context, name, options)));
            }));
        IResult CustomFields(string? p, Dictionary<string, List<JsonObject>> fields, string t) => Json(One(new JsonObject
        {
            ["type"] = "customfields",
            ["id"] = p == null ? $"workitems/{t}" : $"{p}/workitems/{t}",
            ["attributes"] = new JsonObject
            {
                ["resourceType"] = "workitems", ["targetType"] = t,
                ["fields"] = new JsonArray((fields.GetValueOrDefault(t) ?? []).Select(f => (JsonNode?)f.DeepClone()).ToArray()),
            },
        }));
        api.MapGet("/customfields/workitems/{t}", (string t) => Locked(() => CustomFields(null, store.GlobalCustomFields, t)));
        api.MapGet("/projects/{p}/customfields/workitems/{t}", (string p, string t) => WithProject(p, project => CustomFields(p, project.CustomFields, t)));
    }
}
