using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using AlraNex.Blazor;
using AlraNex.Blazor.Diagrams;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

[Collection("AppData")]
public class WebHostTests
{
   [Fact]
   public async Task WebEditionStartsAndServesTheApp()
   {
      // The Web edition start as its users run it; port 0 lets it pick a free port, which it prints.
      var workingDirectory = Directory.CreateTempSubdirectory().FullName;
      var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "AlraNex.Web.dll")}\" 0")
      {
         RedirectStandardOutput = true,
         WorkingDirectory = workingDirectory
      };
      using var host = Process.Start(start);
      try
      {
         string url = null;
         while (url == null && await host.StandardOutput.ReadLineAsync() is { } line)
         {
            if (line.StartsWith("AlraNex is running on: ")) url = line["AlraNex is running on: ".Length..];
         }
         Assert.StartsWith("http://127.0.0.1:", url);

         var page = await new HttpClient().GetStringAsync(url + "/");
         Assert.Contains("<!--Blazor:", page);
         Assert.Contains("_framework/blazor.server.js", page);
         // It logs through NLog into ./logs, the folder its Export Logs packs.
         Assert.Contains(url, File.ReadAllText(Path.Combine(workingDirectory, "logs", "alranex.log")));
      }
      finally
      {
         host.Kill(true);
      }
   }

   [Fact]
   public async Task EaAddinFrontendStartsAndShowsItsDashboard()
   {
      // 067's own start, as the add-in process runs it: content root is the working directory.
      var start = new ProcessStartInfo("dotnet", "AlraNex.EAAddin.Frontend.dll 0")
      {
         RedirectStandardOutput = true,
         WorkingDirectory = AppContext.BaseDirectory
      };
      using var host = Process.Start(start);
      try
      {
         string port = null;
         while (port == null && await host.StandardOutput.ReadLineAsync() is { } line)
         {
            if (line.StartsWith("AlraNex is running on: ")) port = line["AlraNex is running on: ".Length..];
         }
         Assert.NotNull(port);

         var page = await new HttpClient().GetStringAsync($"http://127.0.0.1:{port}/");
         Assert.Contains("No ConnectionString provided!", page);
      }
      finally
      {
         host.Kill(true);
      }
   }

   [Fact]
   public void EaAddinFrontendStopsWithAnErrorWhenItsPortIsTaken()
   {
      // A start on a port already in use must end with the bind error, not wait forever.
      var taken = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
      taken.Start();
      var port = ((System.Net.IPEndPoint)taken.LocalEndpoint).Port;
      var start = new ProcessStartInfo("dotnet", $"AlraNex.EAAddin.Frontend.dll {port}")
      {
         RedirectStandardOutput = true,
         RedirectStandardError = true,
         WorkingDirectory = AppContext.BaseDirectory
      };
      using var host = Process.Start(start);
      try
      {
         var error = host.StandardError.ReadToEndAsync();
         Assert.True(host.WaitForExit(60000), "the start kept running on a taken port");
         Assert.NotEqual(0, host.ExitCode);
         Assert.Contains("address already in use", error.Result);
      }
      finally
      {
         if (!host.HasExited) host.Kill(true);
         taken.Stop();
      }
   }

   [Fact]
   public async Task ClosedDiagramViewerNoLongerHighlightsInThePage()
   {
      // The diagram pane is closed while the session's services live on; a later highlight must not reach its viewers.
      var app = new BlazorAppContext(NullLoggerFactory.Instance);
      using var ui = new BunitContext();
      ui.JSInterop.Mode = JSRuntimeMode.Loose;
      ui.Services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
      var viewer = ui.Render<DiagramViewer>(p => p.Add(v => v.BlazorAppContext, app)).Instance;
      await ui.DisposeComponentsAsync();

      app.DiagramService.Highlight("{A}");
      Assert.DoesNotContain(ui.JSInterop.Invocations, i => i.Identifier == "AlraNex.SvgViewer.highlightElement");
      GC.KeepAlive(viewer);
   }
}
