// Stand-in for a Polarion ALM server (not available here), started as a process:
//   PolarionServer [port] [--token TOKEN] [--project ID[:NAME]]... [--document PROJECT/SPACE/DOC[:TITLE]]... [--user ID[:NAME]]...
// Listens on 127.0.0.1 (port 0 or none = a free one) and prints "Polarion stand-in listening on <url>".
// The token defaults to the POLARION_TOKEN environment variable.
using PolarionServer;

int port = 0;
string? token = Environment.GetEnvironmentVariable("POLARION_TOKEN");
var store = new PolarionStore();
for (int i = 0; i < args.Length; i++)
{
    static (string, string?) Split(string value) => value.IndexOf(':') is int c and > 0 ? (value[..c], value[(c + 1)..]) : (value, null);
    switch (args[i])
    {
        case "--token": token = args[++i]; break;
        case "--project": { var (id, name) = Split(args[++i]); store.AddProject(id, name); break; }
        case "--user": { var (id, name) = Split(args[++i]); store.AddUser(id, name ?? id); break; }
        case "--document":
        {
            var (key, title) = Split(args[++i]);
            string[] parts = key.Split('/');
            store.AddDocument(parts[0], parts[1], parts[2], title);
            break;
        }
        default: port = int.Parse(args[i]); break;
    }
}
if (string.IsNullOrEmpty(token))
{
    Console.Error.WriteLine("An access token is required: --token TOKEN or POLARION_TOKEN.");
    return 2;
}

var (app, url) = await PolarionStandIn.StartAsync(store, token, port);
Console.WriteLine($"Polarion stand-in listening on {url}");
await app.WaitForShutdownAsync();
return 0;
