// Stand-in for a Jama Connect server (not available here): an ASP.NET Core minimal API on
// 127.0.0.1 serving, below /rest/v1, exactly the REST API v1 endpoints the 037 client calls (the
// generated Api classes and JamaRestApiClient), on the in-memory JamaStore. Every REST call must
// carry "Authorization: Basic user:password" of a user with a password, or "Bearer <token>" with
// a token from POST /rest/oauth/token (OAuth client_credentials, the client's id and secret as
// Basic credentials); else 401.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using static JamaServer.JamaJson;

namespace JamaServer;

public static class JamaStandIn
{
    /// <summary>
    /// Starts the server on 127.0.0.1:port (0 = a free port) with a Basic sign-in user
    /// (username/password) and an OAuth client (clientId/clientSecret, acting as that user; none
    /// when clientId is null); returns it and its URL ("http://127.0.0.1:N", the client's server URL).
    /// </summary>
    public static async Task<(WebApplication App, string Url)> StartAsync(JamaStore store, string username, string password,
        string? clientId = null, string? clientSecret = null, int port = 0)
    {
        var app = Create(store, username, password, clientId, clientSecret, port);
        await app.StartAsync().ConfigureAwait(false);
        return (app, app.Urls.First());
    }

    public static WebApplication Create(JamaStore store, string username, string password, string? clientId = null, string? clientSecret = null, int port = 0)
    {
        if (store.FindUser(username) != null)
            lock (store.Lock) store.Passwords[username] = password;
        else
            store.AddUser(username, password);
        if (clientId != null)
            store.AddClient(clientId, clientSecret ?? string.Empty, username);

        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();

        app.MapPost("/rest/oauth/token", async (HttpRequest r) =>
        {
            var form = r.HasFormContentType ? await r.ReadFormAsync() : null;
            if (form?["grant_type"].ToString() != "client_credentials")
                return Json(new JsonObject { ["error"] = "unsupported_grant_type", ["error_description"] = "Only client_credentials is supported." }, 400);
            return store.IssueToken(r.Headers.Authorization.ToString()) is { } token
                ? Json(token)
                : Json(new JsonObject { ["error"] = "unauthorized", ["error_description"] = "Bad client credentials" }, 401);
        });

        var api = app.MapGroup("/rest/v1");
        api.AddEndpointFilter(async (context, next) =>
        {
            string authorization = context.HttpContext.Request.Headers.Authorization.ToString();
            if (store.Authenticate(authorization) is not int user)
                return authorization.StartsWith("Bearer ", StringComparison.Ordinal)
                    ? Json(new JsonObject { ["error"] = "invalid_token", ["error_description"] = "Invalid or expired access token." }, 401)
                    : Error(401, "Full authentication is required to access this resource.");
            context.HttpContext.Items["user"] = user;
            try { return await next(context); }
            catch (JamaException ex) { return Error(ex.Status, ex.Message); }
            catch (Exception ex) when (ex is BadHttpRequestException or System.Text.Json.JsonException or FormatException or InvalidOperationException)
            {
                return Error(400, ex.Message);
            }
        });
        MapEndpoints(api, store);
        return app;
    }

    private static void MapEndpoints(RouteGroupBuilder api, JamaStore store)
    {
        IResult Locked(Func<IResult> action) { lock (store.Lock) return action(); }
        static int User(HttpRequest r) => (int)r.HttpContext.Items["user"]!;
        static bool Flag(HttpRequest r, string name) => bool.TryParse(r.Query[name], out bool value) && value;
        static int? Int(JsonNode? node) => node?.GetValue<int>() is int value && value != 0 ? value : null;
        static async Task<JsonNode?> Body(HttpRequest r)
        {
            string text = await new StreamReader(r.Body).ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
        }
        static async Task<JsonObject> BodyObject(HttpRequest r) => await Body(r) as JsonObject ?? throw new JamaException(400, "A JSON object is required as request body.");
        IEnumerable<JsonObject> Json(IEnumerable<int> ids) => ids.Select(id => store.Items[id].ToJson());
        IEnumerable<JsonObject> Relationships(Func<RelationshipRec, bool> filter) => store.Relationships.Values.Where(filter).OrderBy(x => x.Id).Select(x => x.ToJson());
        int? ParentItem(JsonNode? location) => Int(location?["parent"]?["item"]);
        void Move(ItemRec item, int? parentItem, int? index)
        {
            var parent = parentItem is int p ? store.TreeItem(p) : null;
            store.CheckPlace(item.Project, item.ItemType, parent);
            store.Place(item, parent, index);
        }
        void Patch(ItemRec item, JsonArray operations, int user)
        {
            var type = store.ItemType(item.ItemType);
            var fields = (JsonObject)item.Fields.DeepClone();
            foreach (var operation in operations)
            {
                string path = operation?["path"]?.ToString() ?? string.Empty, op = operation?["op"]?.ToString() ?? string.Empty;
                string name = path.StartsWith("/fields/", StringComparison.Ordinal) ? path[8..] : throw new JamaException(400, $"Path '{path}' cannot be patched.");
                if (type.Fields.FirstOrDefault(f => f["name"]!.ToString() == name)?["readOnly"]?.GetValue<bool>() != false)
                    throw new JamaException(400, $"Field '{name}' does not exist on item type {type.Display} ({type.Id}) or is read-only.");
                if (op is "add" or "replace")
                    fields[name] = operation!["value"]?.DeepClone();
                else if (op == "remove")
                    fields.Remove(name);
                else
                    throw new JamaException(400, $"Operation '{op}' is not supported.");
            }
            JamaStore.SetFields(item, store.CheckFields(type, fields, false));
            store.Touch(item, user, null);
        }

        // items
        api.MapPost("/items", async (HttpRequest r) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                int? parent = ParentItem(body["location"]);
                int project = Int(body["project"]) ?? Int(body["location"]?["parent"]?["project"]) ?? (parent is int p ? store.Item(p).Project : 0);
                var item = store.CreateItem(project, Int(body["itemType"]) ?? 0, Int(body["childItemType"]), parent, body["fields"] as JsonObject,
                    User(r), Flag(r, "setGlobalIdManually"), body["sortOrder"]?.GetValue<int>());
                return Created(r, "items", item.Id);
            });
        });
        api.MapGet("/items", (HttpRequest r) => Locked(() =>
        {
            var project = store.Project(int.TryParse(r.Query["project"], out int p) ? p : 0);
            return Page(r, Flag(r, "rootOnly") ? Json(project.Roots)
                : store.Items.Values.Where(i => i.Project == project.Id && !i.IsAttachment).OrderBy(i => i.GlobalSortOrder).Select(i => i.ToJson()));
        }));
        api.MapPatch("/items", async (HttpRequest r) =>
        {
            var body = await Body(r) as JsonArray ?? throw new JamaException(400, "A list of patch requests is required.");
            return Locked(() =>
            {
                var requests = body.Select(b => (Items: (b?["items"] as JsonArray ?? []).Select(i => store.Item(i!.GetValue<int>())).ToList(), Operations: b?["operations"] as JsonArray ?? [])).ToList();
                foreach (var (items, operations) in requests)
                    foreach (var item in items)
                        Patch(item, operations, User(r));
                return Ok();
            });
        });
        api.MapGet("/items/{id:int}", (HttpRequest r, int id) => Locked(() => One(r, store.Item(id).ToJson())));
        api.MapPut("/items/{id:int}", async (HttpRequest r, int id) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var item = store.Item(id);
                if (Int(body["itemType"]) is int type && type != item.ItemType)
                    throw new JamaException(400, "The item type of an item cannot be changed.");
                var fields = store.CheckFields(store.ItemType(item.ItemType), body["fields"] as JsonObject, Flag(r, "setGlobalIdManually"));
                if (body["location"]?["parent"] != null && !item.IsAttachment && ParentItem(body["location"]) != item.Parent)
                    Move(item, ParentItem(body["location"]), null);
                JamaStore.SetFields(item, fields);
                item.ChildItemType = Int(body["childItemType"]) ?? item.ChildItemType;
                store.Touch(item, User(r), null);
                return Ok();
            });
        });
        api.MapPatch("/items/{id:int}", async (HttpRequest r, int id) =>
        {
            var body = await Body(r) as JsonArray ?? throw new JamaException(400, "A list of patch operations is required.");
            return Locked(() =>
            {
                var item = store.Item(id);
                Patch(item, body, User(r));
                return Flag(r, "returnItem") ? One(r, item.ToJson()) : Ok();
            });
        });
        api.MapDelete("/items/{id:int}", (int id) => Locked(() =>
        {
            store.Delete(store.Item(id));
            return Results.NoContent();
        }));
        api.MapGet("/items/{id:int}/children", (HttpRequest r, int id) => Locked(() => Page(r, Json(store.TreeItem(id).Children))));
        api.MapGet("/items/{id:int}/parent", (HttpRequest r, int id) => Locked(() => store.TreeItem(id).Parent is int p
            ? One(r, store.Items[p].ToJson()) : Error(404, $"Item {id} is at the root of its project.")));
        api.MapGet("/items/{id:int}/location", (HttpRequest r, int id) => Locked(() => One(r, store.TreeItem(id).Location())));
        api.MapPut("/items/{id:int}/location", async (HttpRequest r, int id) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var item = store.TreeItem(id);
                Move(item, ParentItem(body), null);
                store.Touch(item, User(r), null);
                return Ok();
            });
        });
        api.MapPut("/items/treeLocation", async (HttpRequest r) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var items = (body["itemIds"] as JsonArray ?? []).Select(i => store.TreeItem(i!.GetValue<int>())).ToList();
                int? parent = Int(body["parentId"]), previous = Int(body["previousSiblingId"]);
                foreach (var item in items)
                {
                    if (items[0].Project != item.Project) throw new JamaException(400, "The items are in different projects.");
                    int index = previous is int p && store.TreeItem(p) is var sibling && sibling.Parent == parent ? store.Siblings(sibling).IndexOf(p) + 1
                        : previous == null ? 0 : throw new JamaException(400, $"Item {previous} is not a child of {parent}.");
                    if (item.Parent == parent && item.SortOrder < index) index--;
                    Move(item, parent, index);
                    previous = item.Id;
                    store.Touch(item, User(r), null);
                }
                return Ok();
            });
        });
        api.MapGet("/items/{id:int}/lock", (HttpRequest r, int id) => Locked(() => One(r, store.Item(id).Lock())));
        api.MapPut("/items/{id:int}/lock", async (HttpRequest r, int id) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var item = store.Item(id);
                bool locked = body["locked"]?.GetValue<bool>() ?? false;
                if (item.LockedBy is int other && other != User(r))
                    throw new JamaException(409, $"Item {id} is locked by user {other}.");
                item.LockedBy = locked ? User(r) : null;
                if (locked) item.LastLocked = DateTime.UtcNow;
                return Ok();
            });
        });

        // links
        api.MapGet("/items/{id:int}/links", (HttpRequest r, int id) => Locked(() => Page(r, store.Item(id).Links.Select(l => l.ToJson()))));
        api.MapPost("/items/{id:int}/links", async (HttpRequest r, int id) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var link = new LinkRec(store.NextId(), body["url"]?.ToString() ?? throw new JamaException(400, "A link needs a url."), body["description"]?.ToString() ?? string.Empty);
                store.Item(id).Links.Add(link);
                return Created(r, $"items/{id}/links", link.Id);
            });
        });
        LinkRec Link(int id, int linkId) => store.Item(id).Links.FirstOrDefault(l => l.Id == linkId) ?? throw new JamaException(404, $"Link {linkId} of item {id} not found.");
        api.MapGet("/items/{id:int}/links/{linkId:int}", (HttpRequest r, int id, int linkId) => Locked(() => One(r, Link(id, linkId).ToJson())));
        api.MapPut("/items/{id:int}/links/{linkId:int}", async (HttpRequest r, int id, int linkId) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var link = Link(id, linkId);
                (link.Url, link.Description) = (body["url"]?.ToString() ?? link.Url, body["description"]?.ToString() ?? link.Description);
                return Ok();
            });
        });
        api.MapDelete("/items/{id:int}/links/{linkId:int}", (int id, int linkId) => Locked(() =>
        {
            store.Item(id).Links.Remove(Link(id, linkId));
            return Results.NoContent();
        }));

        // attachments, tags, comments, workflow, duplicate
        api.MapGet("/items/{id:int}/attachments", (HttpRequest r, int id) => Locked(() => Page(r, Json(store.Item(id).Attachments))));
        api.MapPost("/items/{id:int}/attachments", async (HttpRequest r, int id) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var item = store.Item(id);
                var attachment = store.Item(Int(body["attachment"]) ?? 0);
                if (!attachment.IsAttachment || attachment.Project != item.Project)
                    throw new JamaException(400, $"Item {attachment.Id} is no attachment of project {item.Project}.");
                if (!item.Attachments.Contains(attachment.Id)) item.Attachments.Add(attachment.Id);
                return Created(r, "attachments", attachment.Id);
            });
        });
        api.MapDelete("/items/{id:int}/attachments/{attachmentId:int}", (int id, int attachmentId) => Locked(() =>
            store.Item(id).Attachments.Remove(attachmentId) ? Results.NoContent() : Error(404, $"Attachment {attachmentId} is not attached to item {id}.")));
        api.MapDelete("/items/{id:int}/tags/{tagId:int}", (int id, int tagId) => Locked(() =>
            store.Item(id).Tags.Remove(tagId) ? Results.NoContent() : Error(404, $"Tag {tagId} is not on item {id}.")));
        // No comments or categories are kept: the lists are empty.
        api.MapGet("/items/{id:int}/comments", (HttpRequest r, int id) => Locked(() => { store.Item(id); return Page(r, []); }));
        api.MapGet("/items/{id:int}/versionedcategories", (HttpRequest r, int id) => Locked(() => { store.Item(id); return Page(r, []); }));
        api.MapPost("/items/{id:int}/workflowtransitions", async (HttpRequest r, int id) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var item = store.Item(id);
                string transition = body["transitionId"]?.ToString() ?? string.Empty;
                // The transition id is looked up in one table shared by all items, whatever the
                // item's current status, and the status is set straight from it. The real server
                // offers a transition only from the status the transition starts at, and this stub
                // does not check that.
                if (!store.Transitions.TryGetValue(transition, out var status))
                    throw new JamaException(400, $"Workflow transition '{transition}' does not exist.");
                item.Fields["status"] = status.DeepClone();
                store.Touch(item, User(r), body["comment"]?.ToString());
                return Created(r, "items", item.Id);
            });
        });
        api.MapPost("/items/{id:int}/duplicate", async (HttpRequest r, int id) =>
        {
            var body = await Body(r) as JsonObject ?? new JsonObject();
            return Locked(() =>
            {
                var source = store.TreeItem(id);
                bool Option(string name) => body["options"]?[name]?.GetValue<bool>() == true;
                int? parent = body["location"]?["parent"] != null ? ParentItem(body["location"]) : source.Parent;
                var copy = store.CreateItem(source.Project, source.ItemType, source.ChildItemType, parent, (JsonObject)source.Fields.DeepClone(), User(r), false,
                    parent == source.Parent ? source.SortOrder + 1 : null);
                if (Option("includeLinks")) copy.Links.AddRange(source.Links.Select(l => new LinkRec(store.NextId(), l.Url, l.Description)));
                if (Option("includeAttachments")) copy.Attachments.AddRange(source.Attachments);
                if (Option("includeTags")) copy.Tags.UnionWith(source.Tags);
                if (Option("includeRelationships"))
                    foreach (var x in store.Relationships.Values.Where(x => x.FromItem == id || x.ToItem == id).ToList())
                    {
                        var relationship = new RelationshipRec(store.NextId(), x.FromItem == id ? copy.Id : x.FromItem, x.ToItem == id ? copy.Id : x.ToItem, x.RelationshipType);
                        store.Relationships[relationship.Id] = relationship;
                    }
                return Created(r, "items", copy.Id);
            });
        });

        // relationships of an item
        api.MapGet("/items/{id:int}/upstreamrelationships", (HttpRequest r, int id) => Locked(() => { store.Item(id); return Page(r, Relationships(x => x.ToItem == id)); }));
        api.MapGet("/items/{id:int}/downstreamrelationships", (HttpRequest r, int id) => Locked(() => { store.Item(id); return Page(r, Relationships(x => x.FromItem == id)); }));
        api.MapGet("/items/{id:int}/upstreamrelated", (HttpRequest r, int id) => Locked(() =>
        { store.Item(id); return Page(r, Json(store.Relationships.Values.Where(x => x.ToItem == id).OrderBy(x => x.Id).Select(x => x.FromItem).Distinct())); }));
        api.MapGet("/items/{id:int}/downstreamrelated", (HttpRequest r, int id) => Locked(() =>
        { store.Item(id); return Page(r, Json(store.Relationships.Values.Where(x => x.FromItem == id).OrderBy(x => x.Id).Select(x => x.ToItem).Distinct())); }));

        // versions (items and abstract items) and abstract item search
        foreach (string prefix in new[] { "/items", "/abstractitems" })
        {
            VersionRec Version(int id, int number) => store.Item(id).Versions.FirstOrDefault(v => v.Number == number) ?? throw new JamaException(404, $"Version {number} of item {id} not found.");
            api.MapGet(prefix + "/{id:int}/versions", (HttpRequest r, int id) => Locked(() => Page(r, store.Item(id).Versions.Select(v => v.ToJson(id)))));
            api.MapGet(prefix + "/{id:int}/versions/{versionNum:int}", (HttpRequest r, int id, int versionNum) => Locked(() => One(r, Version(id, versionNum).ToJson(id))));
            api.MapGet(prefix + "/{id:int}/versions/{versionNum:int}/versioneditem", (HttpRequest r, int id, int versionNum) => Locked(() => One(r, Version(id, versionNum).Item())));
        }
        api.MapGet("/abstractitems", (HttpRequest r) => Locked(() => Page(r, Search(store, r).Select(i => i.ToJson()).ToList())));
        api.MapGet("/abstractitems/{id:int}", (HttpRequest r, int id) => Locked(() => One(r, store.Item(id).ToJson())));
        api.MapGet("/abstractitems/{id:int}/versionedrelationships", (HttpRequest r, int id) => Locked(() =>
        {
            store.Item(id);
            DateTime at = DateTime.TryParse(r.Query["timestamp"], null, System.Globalization.DateTimeStyles.AdjustToUniversal, out DateTime t) ? t : DateTime.MaxValue;
            return Page(r, Relationships(x => (x.FromItem == id || x.ToItem == id) && x.Created <= at));
        }));

        // relationships, rule sets, relationship types
        api.MapGet("/relationships", (HttpRequest r) => Locked(() =>
        {
            var project = store.Project(int.TryParse(r.Query["project"], out int p) ? p : 0);
            int lastId = int.TryParse(r.Query["lastId"], out int l) ? l : 0;
            return Page(r, Relationships(x => x.Id > lastId && store.Items.TryGetValue(x.FromItem, out var from) && from.Project == project.Id), 1000);
        }));
        api.MapPost("/relationships", async (HttpRequest r) =>
        {
            var body = await BodyObject(r);
            return Locked(() =>
            {
                var from = store.Item(Int(body["fromItem"]) ?? throw new JamaException(400, "fromItem is required."));
                var to = store.Item(Int(body["toItem"]) ?? throw new JamaException(400, "toItem is required."));
                int type = Int(body["relationshipType"]) ?? store.RelationshipTypes.First(t => t["isDefault"]!.GetValue<bool>())["id"]!.GetValue<int>();
                if (!store.RelationshipTypes.Any(t => t["id"]!.GetValue<int>() == type))
                    throw new JamaException(400, $"Relationship type {type} does not exist.");
                var ruleSet = store.RuleSets.FirstOrDefault(s => s["mappedProjects"]!.AsArray().Any(p => p!["id"]!.GetValue<int>() == from.Project));
                if (ruleSet?["isExclusive"]!.GetValue<bool>() == true && !ruleSet["rules"]!.AsArray().Any(x => x!["fromItemTypeId"]!.GetValue<int>() == from.ItemType
                    && x["toItemTypeId"]!.GetValue<int>() == to.ItemType && x["relationshipTypeId"]!.GetValue<int>() == type))
                    throw new JamaException(400, $"The relationship violates the relationship rule set '{ruleSet["name"]}'.");
                if (store.Relationships.Values.Any(x => x.FromItem == from.Id && x.ToItem == to.Id && x.RelationshipType == type))
                    throw new JamaException(400, "This relationship already exists.");
                var relationship = new RelationshipRec(store.NextId(), from.Id, to.Id, type);
                store.Relationships[relationship.Id] = relationship;
                return Created(r, "relationships", relationship.Id);
            });
        });
        api.MapDelete("/relationships/{id:int}", (int id) => Locked(() =>
            store.Relationships.Remove(id) ? Results.NoContent() : throw new JamaException(404, $"Relationship {id} not found.")));
        api.MapGet("/relationshiprulesets", (HttpRequest r) => Locked(() => Page(r, store.RuleSets.Select(s => (JsonObject)s.DeepClone()).ToList())));
        api.MapGet("/relationshiptypes", (HttpRequest r) => Locked(() => Page(r, store.RelationshipTypes.Select(t => (JsonObject)t.DeepClone()).ToList())));

        // projects, item types, attachments
        api.MapGet("/projects", (HttpRequest r) => Locked(() => Page(r, store.Projects.Values.Select(p => p.ToJson()).ToList())));
        api.MapGet("/projects/{projectId:int}", (HttpRequest r, int projectId) => Locked(() => One(r, store.Project(projectId).ToJson())));
        api.MapGet("/projects/{projectId:int}/itemtypes", (HttpRequest r, int projectId) => Locked(() =>
        { store.Project(projectId); return Page(r, store.ItemTypes.Values.Select(t => t.ToJson()).ToList()); }));
        api.MapPost("/projects/{projectId:int}/attachments", async (HttpRequest r, int projectId) =>
        {
            var body = await BodyObject(r);
            return Locked(() => Created(r, "attachments", store.CreateItem(projectId, store.AttachmentType, null, null, body["fields"] as JsonObject, User(r), false, null).Id));
        });
        api.MapPut("/attachments/{attachmentId:int}/file", async (HttpRequest r, int attachmentId) =>
        {
            var file = (await r.ReadFormAsync()).Files.GetFile("file") ?? throw new JamaException(400, "The form part 'file' is missing.");
            using var content = new MemoryStream();
            await file.CopyToAsync(content);
            return Locked(() =>
            {
                var attachment = store.Item(attachmentId);
                if (!attachment.IsAttachment) throw new JamaException(400, $"Item {attachmentId} is no attachment.");
                (attachment.FileName, attachment.Content) = (file.FileName, content.ToArray());
                attachment.MimeType = string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType;
                store.Touch(attachment, User(r), null);
                return Ok();
            });
        });

        // users, releases, pick lists
        api.MapGet("/users/current", (HttpRequest r) => Locked(() => One(r, store.Users[User(r)].ToJson())));
        api.MapGet("/users/{userId:int}", (HttpRequest r, int userId) => Locked(() =>
            store.Users.TryGetValue(userId, out var user) ? One(r, user.ToJson()) : Error(404, $"User {userId} not found.")));
        api.MapGet("/users", (HttpRequest r) => Locked(() =>
        {
            if (int.TryParse(r.Query["project"], out int p)) store.Project(p);
            bool Is(string name, string value) => string.IsNullOrEmpty(r.Query[name]) || string.Equals(r.Query[name], value, StringComparison.OrdinalIgnoreCase);
            return Page(r, store.Users.Values.Where(u => (u.Active || Flag(r, "includeInactive")) && Is("username", u.Username) && Is("email", u.Email)
                && Is("firstName", u.FirstName) && Is("lastName", u.LastName) && Is("licenseType", u.LicenseType)).Select(u => u.ToJson()).ToList());
        }));
        api.MapGet("/releases", (HttpRequest r) => Locked(() =>
        {
            var project = store.Project(int.TryParse(r.Query["project"], out int p) ? p : 0);
            return Page(r, store.Releases.Where(x => x["project"]!.GetValue<int>() == project.Id).Select(x =>
            {
                var release = (JsonObject)x.DeepClone();
                release["itemCount"] = store.Items.Values.Count(i => i.Fields.Any(f => f.Key.Split('$')[0] == "release" && f.Value?.ToString() == x["id"]!.ToString()));
                return release;
            }).ToList());
        }));
        api.MapGet("/picklists", (HttpRequest r) => Locked(() => Page(r, store.PickLists.Values.Select(p => p.ToJson()).ToList())));
        api.MapGet("/picklists/{picklistId:int}/options", (HttpRequest r, int picklistId) => Locked(() => store.PickLists.TryGetValue(picklistId, out var pickList)
            ? Page(r, pickList.Options.Select(o => (JsonObject)o.DeepClone()).ToList()) : Error(404, $"Pick list {picklistId} not found.")));

        // baselines
        BaselineRec Baseline(int id) => store.Baselines.TryGetValue(id, out var baseline) ? baseline : throw new JamaException(404, $"Baseline {id} not found.");
        JsonObject BaselineItem(int baselineId, int itemId) => Baseline(baselineId).Items.TryGetValue(itemId, out var item)
            ? (JsonObject)item.DeepClone() : throw new JamaException(404, $"Item {itemId} is not in baseline {baselineId}.");
        api.MapGet("/baselines", (HttpRequest r) => Locked(() =>
        {
            var project = store.Project(int.TryParse(r.Query["project"], out int p) ? p : 0);
            int? createdBy = int.TryParse(r.Query["createdBy"], out int c) ? c : null, source = int.TryParse(r.Query["source"], out int s) ? s : null;
            return Page(r, store.Baselines.Values.Where(b => b.Project == project.Id && (createdBy == null || b.CreatedBy == createdBy) && (source == null || b.Source == source))
                .Select(b => b.ToJson()).ToList());
        }));
        api.MapGet("/baselines/{baselineId:int}", (HttpRequest r, int baselineId) => Locked(() => One(r, Baseline(baselineId).ToJson())));
        api.MapGet("/baselines/{baselineId:int}/versioneditems", (HttpRequest r, int baselineId) => Locked(() =>
            Page(r, Baseline(baselineId).Items.Values.OrderBy(i => i["location"]!["globalSortOrder"]!.GetValue<int>()).Select(i => (JsonObject)i.DeepClone()).ToList())));
        api.MapGet("/baselines/{baselineId:int}/versioneditems/{itemId:int}", (HttpRequest r, int baselineId, int itemId) => Locked(() => One(r, BaselineItem(baselineId, itemId))));
        api.MapGet("/baselines/{baselineId:int}/versioneditems/{itemId:int}/versionedrelationships", (HttpRequest r, int baselineId, int itemId) => Locked(() =>
        {
            BaselineItem(baselineId, itemId);
            return Page(r, Baseline(baselineId).Relationships.Where(x => x["fromItem"]!.GetValue<int>() == itemId || x["toItem"]!.GetValue<int>() == itemId)
                .Select(x => (JsonObject)x.DeepClone()).ToList());
        }));
        api.MapGet("/baselines/{baselineId:int}/reviewlink", (HttpRequest r, int baselineId) => Locked(() => Baseline(baselineId).Source is int review
            ? One(r, $"{r.Scheme}://{r.Host}/perspective.req#/reviews/{review}") : Error(404, $"Baseline {baselineId} has no review.")));
    }
}
