// Stand-in for a Jama Connect server (not available here): the JSON envelopes of the REST API v1
// as the 037 client parses them: meta (status, timestamp, pageInfo for lists, location and id
// when created, message on errors), links (references of data as URL templates), linked, data;
// paging with startAt / maxResults; and the abstract item search (/abstractitems filters).
using System.Globalization;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace JamaServer;

internal static class JamaJson
{
    private static readonly (string Name, string Type)[] References =
    [
        ("createdBy", "users"), ("modifiedBy", "users"), ("project", "projects"), ("itemType", "itemtypes"), ("childItemType", "itemtypes"),
        ("fromItem", "items"), ("toItem", "items"), ("relationshipType", "relationshiptypes"), ("item", "items"), ("pickList", "picklists"),
    ];

    public static string BaseUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}{request.PathBase}/rest/v1";

    private static readonly System.Text.Json.JsonSerializerOptions Options = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static IResult Json(JsonNode node, int status = 200) => Results.Text(node.ToJsonString(Options), "application/json", statusCode: status);

    private static JsonObject Meta(string status) => new() { ["status"] = status, ["timestamp"] = JamaStore.Date(DateTime.UtcNow) };

    /// <summary>links: for each reference the data holds, "data.name" -> the URL template of the resource.</summary>
    private static JsonObject Links(HttpRequest request, JsonNode? data)
    {
        var links = new JsonObject();
        foreach (var (name, type) in References)
            if (data is JsonObject o && o.ContainsKey(name))
                links["data." + name] = new JsonObject { ["type"] = type, ["href"] = $"{BaseUrl(request)}/{type}/{{data.{name}}}" };
        return links;
    }

    public static IResult One(HttpRequest request, JsonNode? data) =>
        Json(new JsonObject { ["meta"] = Meta("OK"), ["links"] = Links(request, data), ["linked"] = new JsonObject(), ["data"] = data });

    /// <summary>One page (startAt from 0, maxResults default 20, at most max) of a list, with meta.pageInfo.</summary>
    public static IResult Page(HttpRequest request, IEnumerable<JsonObject> all, int max = 50)
    {
        int startAt = int.TryParse(request.Query["startAt"], out int s) && s > 0 ? s : 0;
        int maxResults = int.TryParse(request.Query["maxResults"], out int m) && m > 0 ? Math.Min(m, max) : 20;
        var list = all.ToList();
        var page = list.Skip(startAt).Take(maxResults).ToList();
        var meta = Meta("OK");
        meta["pageInfo"] = new JsonObject { ["startIndex"] = startAt, ["resultCount"] = page.Count, ["totalResults"] = list.Count };
        return Json(new JsonObject
        {
            ["meta"] = meta, ["links"] = Links(request, page.FirstOrDefault()), ["linked"] = new JsonObject(),
            ["data"] = new JsonArray(page.Select(p => (JsonNode?)p).ToArray()),
        });
    }

    public static IResult Ok() => Json(new JsonObject { ["meta"] = Meta("OK") });

    /// <summary>201 with meta.location and meta.id of the new resource (and the Location header).</summary>
    public static IResult Created(HttpRequest request, string path, int id)
    {
        var meta = Meta("Created");
        meta["location"] = $"{BaseUrl(request)}/{path}/{id}";
        meta["id"] = id;
        request.HttpContext.Response.Headers.Location = meta["location"]!.ToString();
        return Json(new JsonObject { ["meta"] = meta }, 201);
    }

    public static IResult Error(int status, string message)
    {
        var meta = Meta(ReasonPhrases.GetReasonPhrase(status));
        meta["message"] = message;
        return Json(new JsonObject { ["meta"] = meta }, status);
    }

    /// <summary>Values of the item's fields named name or "name$typeId".</summary>
    private static IEnumerable<string> FieldValues(ItemRec item, string name) =>
        item.Fields.Where(f => string.Equals(f.Key.Split('$')[0], name, StringComparison.OrdinalIgnoreCase) && f.Value != null).Select(f => f.Value!.ToString());

    /// <summary>
    /// A "contains" term: "field: value" matches the item's id, documentKey, globalId, sequence (the
    /// item and its subtree, "1.*" the subtree below 1) or field of that name; plain text matches part of any field.
    /// </summary>
    private static bool Matches(ItemRec item, string term)
    {
        int colon = term.IndexOf(':');
        if (colon < 0)
            return item.Fields.Any(f => f.Value?.ToString().Contains(term, StringComparison.OrdinalIgnoreCase) == true)
                || item.DocumentKey.Contains(term, StringComparison.OrdinalIgnoreCase);
        string name = term[..colon].Trim(), value = term[(colon + 1)..].Trim().Trim('"');
        return name.ToLowerInvariant() switch
        {
            "id" => item.Id.ToString() == value,
            "documentkey" => string.Equals(item.DocumentKey, value, StringComparison.OrdinalIgnoreCase),
            "globalid" => string.Equals(item.GlobalId, value, StringComparison.OrdinalIgnoreCase),
            "sequence" => value.EndsWith('*') ? item.Sequence.StartsWith(value.TrimEnd('*'), StringComparison.Ordinal)
                : item.Sequence == value || item.Sequence.StartsWith(value + ".", StringComparison.Ordinal),
            _ => FieldValues(item, name).Any(v => string.Equals(v, value, StringComparison.OrdinalIgnoreCase)),
        };
    }

    /// <summary>GET /abstractitems: filters project, itemType, documentKey, release, created/modified/lastActivityDate ([from, to]), contains, sortBy.</summary>
    public static IEnumerable<ItemRec> Search(JamaStore store, HttpRequest request)
    {
        var query = request.Query;
        List<string> Values(string name) => query[name].SelectMany(v => v!.Split(',')).Where(v => v.Length > 0).ToList();
        IEnumerable<ItemRec> items = store.Items.Values;
        foreach (var (name, value) in new (string, Func<ItemRec, string>)[] { ("project", i => i.Project.ToString()), ("itemType", i => i.ItemType.ToString()), ("documentKey", i => i.DocumentKey) })
            if (Values(name) is { Count: > 0 } wanted)
                items = items.Where(i => wanted.Contains(value(i)));
        if (Values("release") is { Count: > 0 } releases)
            items = items.Where(i => FieldValues(i, "release").Any(releases.Contains));
        foreach (var (name, date) in new (string, Func<ItemRec, DateTime>)[] { ("createdDate", i => i.Created), ("modifiedDate", i => i.Modified), ("lastActivityDate", i => i.Modified) })
            if (query[name].Select(v => DateTime.Parse(v!, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal)).ToList() is { Count: > 0 } range)
                items = items.Where(i => date(i) >= range[0] && (range.Count < 2 || date(i) <= range[1]));
        foreach (string contains in query["contains"])
        {
            var terms = contains!.Trim().Trim('"').Split(" OR ", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            items = items.Where(i => terms.Any(t => Matches(i, t)));
        }
        var sorted = items.OrderBy(_ => 0);
        foreach (string sort in Values("sortBy"))
        {
            string[] parts = sort.Split('.');
            Func<ItemRec, IComparable> key = parts[0].ToLowerInvariant() switch
            {
                "id" => i => i.Id, "createddate" => i => i.Created, "modifieddate" or "lastactivitydate" => i => i.Modified,
                "documentkey" => i => i.DocumentKey, "sequence" => i => i.GlobalSortOrder, _ => i => FieldValues(i, parts[0]).FirstOrDefault() ?? string.Empty,
            };
            sorted = parts.Length > 1 && parts[1] == "desc" ? sorted.ThenByDescending(key) : sorted.ThenBy(key);
        }
        return sorted.ThenBy(i => i.Id);
    }
}
