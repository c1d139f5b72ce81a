// Stand-in for the AlraNex update server (not reachable here), started as a process:
//   UpdateServer VERSIONFILE [port]
// Listens on 127.0.0.1 (port 0 or none = a free one), prints "Update stand-in listening on <url>"
// and, for each update check, the query it came with.
using UpdateServer;

if (args.Length == 0)
{
    Console.Error.WriteLine("The version file (AvailableUpdateResponse XML: <item><version>...) is required: UpdateServer VERSIONFILE [port].");
    return 2;
}

var standIn = new UpdateStandIn(Path.GetFullPath(args[0]));
standIn.Checked += query => Console.WriteLine($"Update check: {query}");
var (app, url) = await standIn.StartAsync(args.Length > 1 ? int.Parse(args[1]) : 0);
Console.WriteLine($"Update stand-in listening on {url}");
await app.WaitForShutdownAsync();
return 0;
