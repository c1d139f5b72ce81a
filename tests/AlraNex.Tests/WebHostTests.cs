using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace AlraNex.Tests;

public class WebHostTests
{
   [Fact]
   public async Task WebEditionStartsAndServesTheApp()
   {
      // The Web edition start as its users run it; port 0 lets it pick a free port, which it prints.
      var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "AlraNex.Web.dll")}\" 0")
      {
         RedirectStandardOutput = true,
         WorkingDirectory = Directory.CreateTempSubdirectory().FullName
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
      }
      finally
      {
         host.Kill(true);
      }
   }
}
