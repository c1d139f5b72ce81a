// Stand-in for a Jama Connect server (not available here): the in-memory data behind the REST API
// v1 endpoints the 037 client (AlraNex.Connect.Jama.Components.OpenApi) calls, and their JSON
// shapes. Users with their sign-in data (Basic password, OAuth clients, issued tokens), projects,
// item types with fields, pick lists, relationship types and rule sets, releases, items in their
// project trees (with versions, links, locks, tags and attachments), relationships and baselines.
using System.Globalization;
using System.Text.Json.Nodes;

namespace JamaServer;

/// <summary>An answer other than success: HTTP status and the message put into meta.message.</summary>
public class JamaException(int status, string message) : Exception(message)
{
    public int Status { get; } = status;
}

public class JamaStore
{
    public readonly object Lock = new();
    /// <summary>Lifetime of the access tokens given by /rest/oauth/token.</summary>
    public int TokenLifetimeSeconds { get; set; } = 3600;
    public Dictionary<int, UserRec> Users { get; } = new();
    public Dictionary<int, ProjectRec> Projects { get; } = new();
    public Dictionary<int, ItemTypeRec> ItemTypes { get; } = new();
    public Dictionary<int, PickListRec> PickLists { get; } = new();
    public List<JsonObject> RelationshipTypes { get; } = new();
    public List<JsonObject> RuleSets { get; } = new();
    public List<JsonObject> Releases { get; } = new();
    public Dictionary<int, ItemRec> Items { get; } = new();
    public Dictionary<int, RelationshipRec> Relationships { get; } = new();
    public Dictionary<int, BaselineRec> Baselines { get; } = new();
    /// <summary>Workflow transitions: id -> the value the item's "status" field gets.</summary>
    public Dictionary<string, JsonNode> Transitions { get; } = new();
    internal readonly Dictionary<string, string> Passwords = new();
    internal readonly Dictionary<string, (string Secret, int User)> Clients = new();
    internal readonly Dictionary<string, (int User, DateTime Expires)> Tokens = new();
    private int _nextId = 1;

    /// <summary>The system item types CORE (the fields all types share), FLD (Folder), SET (Set), TXT (Text), ATT (Attachment) and the default relationship type.</summary>
    public JamaStore()
    {
        AddItemType("CORE", "Core");
        FolderType = AddItemType("FLD", "Folder");
        SetType = AddItemType("SET", "Set");
        AddItemType("TXT", "Text");
        AttachmentType = AddItemType("ATT", "Attachment");
        AddRelationshipType("Related to", true);
    }

    public int FolderType { get; }
    public int SetType { get; }
    public int AttachmentType { get; }

    internal int NextId() => _nextId++;

    public static string Date(DateTime value) => value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff'+0000'", CultureInfo.InvariantCulture);

    /// <summary>A user; with a password it may sign in with Basic authentication.</summary>
    public int AddUser(string username, string? password = null, string? firstName = null, string? lastName = null, string? email = null)
    {
        lock (Lock)
        {
            var user = new UserRec(NextId(), username, firstName ?? username, lastName ?? string.Empty, email ?? $"{username}@example.org");
            Users[user.Id] = user;
            if (password != null) Passwords[username] = password;
            return user.Id;
        }
    }

    /// <summary>An OAuth API client (client_credentials) acting as the user (added when unknown).</summary>
    public void AddClient(string clientId, string secret, string username)
    {
        int user = FindUser(username) ?? AddUser(username);
        lock (Lock) Clients[clientId] = (secret, user);
    }

    internal int? FindUser(string username)
    {
        lock (Lock) return Users.Values.FirstOrDefault(u => u.Username == username)?.Id;
    }

    public int AddProject(string projectKey, string? name = null, string? description = null)
    {
        lock (Lock)
        {
            var project = new ProjectRec(NextId(), projectKey, name ?? projectKey, description ?? string.Empty);
            Projects[project.Id] = project;
            return project.Id;
        }
    }

    /// <summary>
    /// An item type with the fields name, description, documentKey, globalId and the custom fields
    /// given as "name[:FIELDTYPE[:pickListId]]" (default STRING), named "name$typeId" as Jama does.
    /// </summary>
    public int AddItemType(string typeKey, string display, params string[] customFields)
    {
        lock (Lock)
        {
            var type = new ItemTypeRec(NextId(), typeKey, display);
            JsonObject Field(string name, string label, string fieldType, bool readOnly = false, bool required = false, int? pickList = null) => new()
            {
                ["id"] = NextId(), ["name"] = name, ["label"] = label, ["fieldType"] = fieldType, ["readOnly"] = readOnly,
                ["readOnlyAllowApiOverwrite"] = false, ["required"] = required, ["triggerSuspect"] = !readOnly, ["synchronize"] = false,
                ["pickList"] = pickList, ["textType"] = fieldType == "TEXT" ? "RICHTEXT" : null,
            };
            type.Fields.Add(Field("name", "Name", "STRING", required: true));
            type.Fields.Add(Field("description", "Description", "TEXT"));
            type.Fields.Add(Field("documentKey", "ID", "STRING", readOnly: true));
            type.Fields.Add(Field("globalId", "Global ID", "STRING", readOnly: true));
            foreach (string[] spec in customFields.Select(f => f.Split(':')))
                type.Fields.Add(Field($"{spec[0]}${type.Id}", spec[0], spec.Length > 1 ? spec[1] : "STRING", pickList: spec.Length > 2 ? int.Parse(spec[2]) : null));
            ItemTypes[type.Id] = type;
            return type.Id;
        }
    }

    /// <summary>A pick list with its options (the first one is the default); returns its id.</summary>
    public int AddPickList(string name, params string[] options)
    {
        lock (Lock)
        {
            var pickList = new PickListRec(NextId(), name);
            foreach (string option in options)
                pickList.Options.Add(new JsonObject
                {
                    ["id"] = NextId(), ["name"] = option, ["description"] = string.Empty, ["value"] = option, ["active"] = true, ["archived"] = false,
                    ["color"] = string.Empty, ["default"] = pickList.Options.Count == 0, ["sortOrder"] = pickList.Options.Count, ["pickList"] = pickList.Id, ["type"] = "picklistoptions",
                });
            PickLists[pickList.Id] = pickList;
            return pickList.Id;
        }
    }

    public int AddRelationshipType(string name, bool isDefault = false)
    {
        lock (Lock)
        {
            int id = NextId();
            RelationshipTypes.Add(new JsonObject { ["id"] = id, ["name"] = name, ["isDefault"] = isDefault, ["type"] = "relationshiptypes" });
            return id;
        }
    }

    /// <summary>A relationship rule set used by the projects; when exclusive, only its rules may be created.</summary>
    public int AddRuleSet(string name, bool isExclusive, int[] projects, params (int FromItemType, int ToItemType, int RelationshipType)[] rules)
    {
        lock (Lock)
        {
            int id = NextId();
            RuleSets.Add(new JsonObject
            {
                ["id"] = id, ["name"] = name, ["isExclusive"] = isExclusive,
                ["mappedProjects"] = new JsonArray(projects.Select(p => (JsonNode?)new JsonObject
                    { ["id"] = p, ["projectKey"] = Projects[p].ProjectKey, ["name"] = Projects[p].Name, ["active"] = true }).ToArray()),
                ["rules"] = new JsonArray(rules.Select(r => (JsonNode?)new JsonObject
                {
                    ["id"] = NextId(), ["fromItemTypeId"] = r.FromItemType, ["toItemTypeId"] = r.ToItemType, ["forCoverage"] = false, ["relationshipTypeId"] = r.RelationshipType,
                }).ToArray()),
                ["type"] = "relationshiprulesets",
            });
            return id;
        }
    }

    public int AddRelease(int project, string name, DateTime? releaseDate = null, string? description = null)
    {
        lock (Lock)
        {
            int id = NextId();
            Releases.Add(new JsonObject
            {
                ["id"] = id, ["name"] = name, ["description"] = description ?? string.Empty, ["project"] = project,
                ["releaseDate"] = releaseDate is { } d ? Date(d) : null, ["active"] = true, ["archived"] = false, ["type"] = "releases",
            });
            return id;
        }
    }

    /// <summary>Creates an item as POST /items does (parentItem null = project root); returns its id.</summary>
    public int AddItem(int project, int itemType, int? parentItem, JsonObject fields, int? childItemType = null) =>
        CreateItem(project, itemType, childItemType, parentItem, fields, Users.Keys.FirstOrDefault(), null, null).Id;

    /// <summary>A baseline holding the project's items (as versioned items) and relationships as they are now.</summary>
    public int AddBaseline(int project, string name, string? description = null, int? source = null)
    {
        lock (Lock)
        {
            var baseline = new BaselineRec(NextId(), project, name, description ?? string.Empty, DateTime.UtcNow, Users.Keys.FirstOrDefault(), source);
            foreach (var item in Items.Values.Where(i => i.Project == project && !i.IsAttachment))
            {
                var json = item.ToJson();
                json["version"] = item.Versions.Count;
                json["type"] = "baselineitems";
                baseline.Items[item.Id] = json;
            }
            baseline.Relationships.AddRange(Relationships.Values.Where(r => baseline.Items.ContainsKey(r.FromItem) || baseline.Items.ContainsKey(r.ToItem)).Select(r => r.ToJson()));
            Baselines[baseline.Id] = baseline;
            return baseline.Id;
        }
    }

    internal ProjectRec Project(int id) => Projects.TryGetValue(id, out var project) ? project : throw new JamaException(404, $"Project {id} not found.");

    internal ItemRec Item(int id) => Items.TryGetValue(id, out var item) ? item : throw new JamaException(404, $"Item {id} not found.");

    internal ItemRec TreeItem(int id) => Item(id) is { IsAttachment: false } item ? item : throw new JamaException(400, $"Item {id} is an attachment.");

    internal ItemTypeRec ItemType(int id) => ItemTypes.TryGetValue(id, out var type) ? type : throw new JamaException(400, $"Item type {id} does not exist.");

    /// <summary>
    /// Checks the fields against the item type: unknown fields are refused, read-only ones are
    /// left out (globalId is kept when setGlobalId), name is required.
    /// </summary>
    internal JsonObject CheckFields(ItemTypeRec type, JsonObject? fields, bool setGlobalId)
    {
        var result = new JsonObject();
        foreach (var (name, value) in fields ?? new JsonObject())
        {
            var field = type.Fields.FirstOrDefault(f => f["name"]!.ToString() == name)
                ?? throw new JamaException(400, $"Field '{name}' does not exist on item type {type.Display} ({type.Id}).");
            // In this stub a field is checked only for existing and being read-only, and its value
            // is copied as given without any check against the field's type or pick list; Jama
            // Connect rejects values that do not fit the field with 400.
            if (!field["readOnly"]!.GetValue<bool>() || (setGlobalId && name == "globalId"))
                result[name] = value?.DeepClone();
        }
        if (string.IsNullOrWhiteSpace(result["name"]?.ToString()))
            throw new JamaException(400, "The required field 'name' is missing.");
        return result;
    }

    internal ItemRec CreateItem(int project, int itemType, int? childItemType, int? parentItem, JsonObject? fields, int user, bool? setGlobalId, int? sortOrder)
    {
        lock (Lock)
        {
            var projectRec = Project(project);
            var type = ItemType(itemType);
            if (itemType == SetType && childItemType == null)
                throw new JamaException(400, "A set needs a childItemType.");
            var checkedFields = CheckFields(type, fields, setGlobalId == true);
            var parent = parentItem is int p ? TreeItem(p) : null;
            CheckPlace(project, itemType, parent);
            int key = projectRec.KeyCounters[itemType] = projectRec.KeyCounters.GetValueOrDefault(itemType) + 1;
            var item = new ItemRec(NextId(), project, itemType, checkedFields, DateTime.UtcNow, user)
            {
                ChildItemType = childItemType ?? (itemType == FolderType ? parent?.ChildItemType : null),
                DocumentKey = $"{projectRec.ProjectKey}-{type.TypeKey}-{key}",
                IsAttachment = itemType == AttachmentType,
            };
            item.GlobalId = $"GID-{item.Id}";
            SetFields(item, checkedFields);
            Items[item.Id] = item;
            if (!item.IsAttachment)
                Place(item, parent, sortOrder);
            Touch(item, user, null);
            return item;
        }
    }

    /// <summary>Replaces the item's fields; a globalId among them (kept only with setGlobalIdManually) becomes the item's.</summary>
    internal static void SetFields(ItemRec item, JsonObject fields)
    {
        if (fields["globalId"]?.ToString() is { Length: > 0 } globalId)
            item.GlobalId = globalId;
        fields.Remove("globalId");
        item.Fields = fields;
    }

    /// <summary>The user signed in by an Authorization header (Basic user:password or Bearer token), or null.</summary>
    internal int? Authenticate(string header)
    {
        lock (Lock)
        {
            if (header.StartsWith("Bearer ", StringComparison.Ordinal))
                return Tokens.TryGetValue(header[7..].Trim(), out var token) && token.Expires > DateTime.UtcNow ? token.User : null;
            return Basic(header) is var (username, password) && Passwords.TryGetValue(username, out string? expected) && expected == password ? FindUser(username) : null;
        }
    }

    /// <summary>A new access token for the OAuth client of the Basic header, or null when it is unknown.</summary>
    internal JsonObject? IssueToken(string header)
    {
        lock (Lock)
        {
            if (Basic(header) is not var (clientId, secret) || !Clients.TryGetValue(clientId, out var client) || client.Secret != secret)
                return null;
            string token = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
            Tokens[token] = (client.User, DateTime.UtcNow.AddSeconds(TokenLifetimeSeconds));
            return new JsonObject
            {
                ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = TokenLifetimeSeconds - 1, ["scope"] = "token_information",
                ["tenant"] = "default", ["jti"] = Guid.NewGuid().ToString(),
            };
        }
    }

    private static (string User, string Password)? Basic(string header)
    {
        if (!header.StartsWith("Basic ", StringComparison.Ordinal)) return null;
        try
        {
            string text = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(header[6..].Trim()));
            int colon = text.IndexOf(':');
            return colon < 0 ? null : (text[..colon], text[(colon + 1)..]);
        }
        catch (FormatException) { return null; }
    }

    /// <summary>Below a set (or a folder in one) only the set's item type and folders may be placed.</summary>
    internal void CheckPlace(int project, int itemType, ItemRec? parent)
    {
        if (parent == null) return;
        if (parent.Project != project)
            throw new JamaException(400, $"Parent item {parent.Id} is not in project {project}.");
        if (parent.ChildItemType is int allowed && itemType != allowed && itemType != FolderType)
            throw new JamaException(400, $"Item type {itemType} is not allowed below item {parent.Id} (child item type {allowed}).");
    }

    internal List<int> Siblings(ItemRec item) => item.Parent is int p ? Items[p].Children : Projects[item.Project].Roots;

    /// <summary>Puts the item below parent (null = project root) at index (null = last) and renumbers the project's tree.</summary>
    internal void Place(ItemRec item, ItemRec? parent, int? index)
    {
        for (var p = parent; p != null; p = p.Parent is int pp ? Items[pp] : null)
            if (p.Id == item.Id) throw new JamaException(400, $"Item {item.Id} cannot be moved below itself.");
        if (item.Sequence.Length > 0) Siblings(item).Remove(item.Id);
        item.Parent = parent?.Id;
        var siblings = Siblings(item);
        siblings.Insert(Math.Clamp(index ?? siblings.Count, 0, siblings.Count), item.Id);
        Renumber(item.Project);
    }

    /// <summary>Gives the items of the project's tree their sortOrder, globalSortOrder and sequence ("1.2.1").</summary>
    internal void Renumber(int project)
    {
        int global = 0;
        void Walk(List<int> ids, string prefix)
        {
            for (int i = 0; i < ids.Count; i++)
            {
                var child = Items[ids[i]];
                (child.SortOrder, child.GlobalSortOrder, child.Sequence) = (i, ++global, prefix + (i + 1));
                Walk(child.Children, child.Sequence + ".");
            }
        }
        Walk(Projects[project].Roots, string.Empty);
    }

    /// <summary>Records a change by the user: modification data, a new version, and relationships from the item become suspect.</summary>
    internal void Touch(ItemRec item, int user, string? comment)
    {
        (item.Modified, item.ModifiedBy) = (DateTime.UtcNow, user);
        // From the second version on, every change marks all relationships leaving the item as
        // suspect, and the triggerSuspect flag set on the item type's fields is never consulted
        // here; in Jama Connect only changes to fields configured to trigger suspect links do
        // this.
        if (item.Versions.Count > 0)
            foreach (var relationship in Relationships.Values.Where(r => r.FromItem == item.Id))
                relationship.Suspect = true;
        item.Versions.Add(new VersionRec(NextId(), item.Versions.Count + 1, item.Modified, user, comment ?? string.Empty, item.ToJson()));
    }

    /// <summary>Deletes the item with its children and the relationships of all of them.</summary>
    internal void Delete(ItemRec item)
    {
        foreach (int child in item.Children.ToList())
            Delete(Items[child]);
        if (!item.IsAttachment) Siblings(item).Remove(item.Id);
        Items.Remove(item.Id);
        foreach (var relationship in Relationships.Values.Where(r => r.FromItem == item.Id || r.ToItem == item.Id).ToList())
            Relationships.Remove(relationship.Id);
        foreach (var other in Items.Values)
            other.Attachments.Remove(item.Id);
        Renumber(item.Project);
    }
}

public record UserRec(int Id, string Username, string FirstName, string LastName, string Email)
{
    public bool Active { get; set; } = true;
    public string LicenseType { get; set; } = "CREATOR";

    public JsonObject ToJson() => new()
    {
        ["id"] = Id, ["username"] = Username, ["firstName"] = FirstName, ["lastName"] = LastName, ["email"] = Email, ["phone"] = string.Empty,
        ["title"] = string.Empty, ["location"] = string.Empty, ["licenseType"] = LicenseType, ["active"] = Active, ["type"] = "users",
    };
}

public class ProjectRec(int id, string projectKey, string name, string description)
{
    public int Id { get; } = id;
    public string ProjectKey { get; } = projectKey;
    public string Name { get; } = name;
    public string Description { get; } = description;
    public DateTime Created { get; } = DateTime.UtcNow;
    /// <summary>Ids of the root items in tree order.</summary>
    public List<int> Roots { get; } = new();
    internal Dictionary<int, int> KeyCounters { get; } = new();

    public JsonObject ToJson() => new()
    {
        ["id"] = Id, ["projectKey"] = ProjectKey, ["isFolder"] = false, ["createdDate"] = JamaStore.Date(Created), ["modifiedDate"] = JamaStore.Date(Created),
        ["fields"] = new JsonObject { ["projectKey"] = ProjectKey, ["name"] = Name, ["description"] = Description }, ["type"] = "projects",
    };
}

public class ItemTypeRec(int id, string typeKey, string display)
{
    public int Id { get; } = id;
    public string TypeKey { get; } = typeKey;
    public string Display { get; } = display;
    public List<JsonObject> Fields { get; } = new();

    public JsonObject ToJson() => new()
    {
        ["id"] = Id, ["typeKey"] = TypeKey, ["display"] = Display, ["displayPlural"] = Display + "s", ["description"] = string.Empty, ["image"] = string.Empty,
        ["category"] = "CORE", ["fields"] = new JsonArray(Fields.Select(f => (JsonNode?)f.DeepClone()).ToArray()), ["system"] = false, ["type"] = "itemtypes",
    };
}

public class PickListRec(int id, string name)
{
    public int Id { get; } = id;
    public string Name { get; } = name;
    public List<JsonObject> Options { get; } = new();

    public JsonObject ToJson() => new() { ["id"] = Id, ["name"] = Name, ["description"] = string.Empty, ["type"] = "picklists" };
}

public class LinkRec(int id, string url, string description)
{
    public int Id { get; } = id;
    public string Url { get; set; } = url;
    public string Description { get; set; } = description;

    public JsonObject ToJson() => new() { ["id"] = Id, ["url"] = Url, ["description"] = Description, ["type"] = "links" };
}

public record VersionRec(int Id, int Number, DateTime Created, int CreatedBy, string Comment, JsonObject Snapshot)
{
    public JsonObject ToJson(int item) => new()
    {
        ["id"] = Id, ["versionNumber"] = Number, ["comment"] = Comment, ["createdDate"] = JamaStore.Date(Created), ["createdBy"] = CreatedBy, ["item"] = item, ["type"] = "versions",
    };

    public JsonObject Item()
    {
        var json = (JsonObject)Snapshot.DeepClone();
        json["version"] = Number;
        json["type"] = "versioneditems";
        return json;
    }
}

public class ItemRec(int id, int project, int itemType, JsonObject fields, DateTime created, int createdBy)
{
    public int Id { get; } = id;
    public int Project { get; } = project;
    public int ItemType { get; } = itemType;
    public int? ChildItemType { get; set; }
    public JsonObject Fields { get; set; } = fields;
    public string DocumentKey { get; set; } = string.Empty;
    public string GlobalId { get; set; } = string.Empty;
    public DateTime Created { get; } = created;
    public int CreatedBy { get; } = createdBy;
    public DateTime Modified { get; set; } = created;
    public int ModifiedBy { get; set; } = createdBy;
    /// <summary>Parent item id; null for a root item (or an attachment, which is in no tree).</summary>
    public int? Parent { get; set; }
    public List<int> Children { get; } = new();
    public int SortOrder { get; set; }
    public int GlobalSortOrder { get; set; }
    public string Sequence { get; set; } = string.Empty;
    public int? LockedBy { get; set; }
    public DateTime? LastLocked { get; set; }
    public List<LinkRec> Links { get; } = new();
    /// <summary>Ids of the attachment items attached to this item.</summary>
    public List<int> Attachments { get; } = new();
    public HashSet<int> Tags { get; } = new();
    public List<VersionRec> Versions { get; } = new();
    public bool IsAttachment { get; init; }
    public string? FileName { get; set; }
    public string MimeType { get; set; } = "application/octet-stream";
    public byte[] Content { get; set; } = [];

    public JsonObject Lock() => new() { ["locked"] = LockedBy != null, ["lastLockedDate"] = LastLocked is { } d ? JamaStore.Date(d) : null, ["lockedBy"] = LockedBy };

    public JsonObject Location() => new()
    {
        ["sortOrder"] = SortOrder, ["globalSortOrder"] = GlobalSortOrder, ["sequence"] = Sequence,
        ["parent"] = Parent is int p ? new JsonObject { ["item"] = p } : new JsonObject { ["project"] = Project },
    };

    public JsonObject ToJson()
    {
        var fields = (JsonObject)Fields.DeepClone();
        fields["documentKey"] = DocumentKey;
        fields["globalId"] = GlobalId;
        var json = new JsonObject
        {
            ["id"] = Id, ["documentKey"] = DocumentKey, ["globalId"] = GlobalId, ["itemType"] = ItemType, ["project"] = Project,
            ["createdDate"] = JamaStore.Date(Created), ["modifiedDate"] = JamaStore.Date(Modified), ["lastActivityDate"] = JamaStore.Date(Modified),
            ["createdBy"] = CreatedBy, ["modifiedBy"] = ModifiedBy, ["lock"] = Lock(), ["fields"] = fields, ["type"] = IsAttachment ? "attachments" : "items",
        };
        if (ChildItemType is int child) json["childItemType"] = child;
        if (IsAttachment)
        {
            json["fileName"] = FileName;
            json["mimeType"] = MimeType;
            json["fileSize"] = Content.Length;
        }
        else
            json["location"] = Location();
        return json;
    }
}

public class RelationshipRec(int id, int fromItem, int toItem, int relationshipType)
{
    public int Id { get; } = id;
    public int FromItem { get; } = fromItem;
    public int ToItem { get; } = toItem;
    public int RelationshipType { get; } = relationshipType;
    public bool Suspect { get; set; }
    public DateTime Created { get; } = DateTime.UtcNow;

    public JsonObject ToJson() => new()
    {
        ["id"] = Id, ["fromItem"] = FromItem, ["toItem"] = ToItem, ["relationshipType"] = RelationshipType, ["suspect"] = Suspect, ["type"] = "relationships",
    };
}

public record BaselineRec(int Id, int Project, string Name, string Description, DateTime Created, int CreatedBy, int? Source)
{
    /// <summary>Item id -> the item as it was when the baseline was made.</summary>
    public Dictionary<int, JsonObject> Items { get; } = new();
    public List<JsonObject> Relationships { get; } = new();

    public JsonObject ToJson() => new()
    {
        ["id"] = Id, ["name"] = Name, ["description"] = Description, ["createdDate"] = JamaStore.Date(Created), ["createdBy"] = CreatedBy, ["project"] = Project, ["type"] = "baselines",
    };
}
