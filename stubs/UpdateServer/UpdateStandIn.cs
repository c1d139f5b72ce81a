// Stand-in for the AlraNex update server (not reachable here): an ASP.NET Core minimal API on
// 127.0.0.1 that answers every GET (the version file's path, e.g.
// /downloads/alranex/AlraNexVersion.xml) with the version file it is given, read anew on each
// request, and keeps the query parameters of each check (Version, Id, Duration from UpdateManager).
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace UpdateServer;

public class UpdateStandIn(string versionFile)
{
    /// <summary>The query parameters of each check so far, oldest first.</summary>
    public ConcurrentQueue<IReadOnlyDictionary<string, string>> Checks { get; } = new();

    public event Action<string>? Checked;

    /// <summary>Starts the server on 127.0.0.1:port (0 = a free port); returns it and its URL ("http://127.0.0.1:N").</summary>
    public async Task<(WebApplication App, string Url)> StartAsync(int port = 0)
    {
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();

        app.MapGet("/{**path}", (HttpRequest request) =>
        {
            Checks.Enqueue(request.Query.ToDictionary(q => q.Key, q => q.Value.ToString()));
            Checked?.Invoke(request.QueryString.Value ?? string.Empty);
            return File.Exists(versionFile)
                ? Results.Text(File.ReadAllText(versionFile), "application/xml")
                : Results.NotFound();
        });

        await app.StartAsync().ConfigureAwait(false);
        return (app, app.Urls.First());
    }
}
