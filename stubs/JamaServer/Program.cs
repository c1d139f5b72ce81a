// Stand-in for a Jama Connect server (not available here), started as a process:
//   JamaServer [port] --user NAME:PASSWORD [--client ID:SECRET] [--project KEY[:NAME]]... [--itemtype KEY:DISPLAY[:FIELD,...]]...
// Listens on 127.0.0.1 (port 0 or none = a free one) and prints "Jama stand-in listening on <url>".
// The user signs in with Basic authentication; the client (acting as that user) gets OAuth
// client_credentials tokens. FIELD is "name[:FIELDTYPE]" as for JamaStore.AddItemType.
using JamaServer;

int port = 0;
string? user = null, client = null;
var store = new JamaStore();
static (string, string?) Split(string value) => value.IndexOf(':') is int c and > 0 ? (value[..c], value[(c + 1)..]) : (value, null);
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--user": user = args[++i]; break;
        case "--client": client = args[++i]; break;
        case "--project": { var (key, name) = Split(args[++i]); store.AddProject(key, name); break; }
        case "--itemtype":
        {
            var (key, rest) = Split(args[++i]);
            var (display, fields) = Split(rest ?? key);
            store.AddItemType(key, display, fields?.Split(',') ?? []);
            break;
        }
        default: port = int.Parse(args[i]); break;
    }
}
if (user == null || Split(user) is not (var username, string password))
{
    Console.Error.WriteLine("A sign-in user is required: --user NAME:PASSWORD.");
    return 2;
}

var (clientId, clientSecret) = client == null ? (null, null) : Split(client);
var (app, url) = await JamaStandIn.StartAsync(store, username, password, clientId, clientSecret, port);
Console.WriteLine($"Jama stand-in listening on {url}");
await app.WaitForShutdownAsync();
return 0;
