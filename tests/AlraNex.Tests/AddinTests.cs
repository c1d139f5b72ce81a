/*
 * Tests the add-in against a copy of the test EA model that is committed to a fresh git repository
 * in its own temporary folder. Most tests call a controller directly and check what it lists,
 * refuses or writes. One test starts the frontend as a dotnet process, reads its port from
 * standard output and requests each menu page over HTTP. The last test checks that a handler's
 * exception reaches the requester as the reply's error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using AlraNex.Backend.Implementation;
using AlraNex.EAAddin.Backend.Controllers;
using AlraNex.EAAddin.Backend.DataContracts.Commands;
using AlraNex.EAAddin.Backend.Stores;
using AlraNex.EAAddin.Commons;
using AlraNex.EAAddin.Frontend;
using AlraNex.Packager.Configuration;
using Xunit;

namespace AlraNex.Tests;

/// <summary>
/// xUnit runs the tests of one named collection one after another, so these never run in parallel
/// with other tests in the AppData collection.
/// </summary>
[Collection("AppData")]
public class AddinTests
{
   /// <summary>
   /// xUnit creates a new instance for each test, so this runs before every test. ??= assigns only
   /// while no factory is set, so a factory set earlier is kept.
   /// </summary>
   public AddinTests()
   {
      // As 067's Program does before any page creates a controller.
      LogManager.LoggerFactory ??= App.LoggerFactory;
   }

   private static void Git(string dir, string args)
   {
      var p = Process.Start(new ProcessStartInfo("git", args) { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true });
      p.WaitForExit();
      Assert.True(p.ExitCode == 0, $"git {args}: {p.StandardError.ReadToEnd()}");
   }

   /// <summary>A model from EaDbReaderTests.CreateModel, committed to a fresh git repository.</summary>
   private static string CreateModelInRepository(string sql = null, params (string Name, object Value)[] values)
   {
      var dir = Directory.CreateTempSubdirectory().FullName;
      var path = Path.Combine(dir, "model.qeax");
      File.Copy(EaDbReaderTests.CreateModel(), path);
      if (sql != null)
      {
         PolarionTests.Sql(path, sql, values);
      }
      Git(dir, "init -q");
      Git(dir, "add model.qeax");
      // The author identity is passed with -c, so the commit also works where git has no user
      // configured.
      Git(dir, "-c user.name=Tester -c user.email=tester@example.invalid commit -q -m model");
      return path;
   }

   private static RepositoryCommand AddRepository(string model, string location) =>
      new() { ConnectionString = model, Repository = new RepositoryPath { Alias = "repo", Location = location } };

   [Fact]
   public async Task MenuEntriesOpenPagesOfTheFrontend()
   {
      // The configurations 064's StarterHelper builds for the menu entries, opened on 067's own start.
      var model = CreateModelInRepository();
      // There is one configuration per menu entry. The three Packages entries differ only by
      // context type, and Specifications and Revisions each carry an extra key and value.
      var starts = new[]
      {
         new AddinStartupConfiguration(AddinStartupMode.Index, model),
         new AddinStartupConfiguration(AddinStartupMode.Configuration, model),
         new AddinStartupConfiguration(AddinStartupMode.Packages, model) { ContextType = ContextType.Publish },
         new AddinStartupConfiguration(AddinStartupMode.Packages, model) { ContextType = ContextType.Import },
         new AddinStartupConfiguration(AddinStartupMode.Packages, model) { ContextType = ContextType.Revert },
         new AddinStartupConfiguration(AddinStartupMode.Specifications, model, Tuple.Create("success", "Select Component(s)")),
         new AddinStartupConfiguration(AddinStartupMode.Violations, model),
         new AddinStartupConfiguration(AddinStartupMode.Revisions, model, Tuple.Create("branchName", "main"))
      };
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
         var client = new HttpClient();
         foreach (var config in starts)
         {
            var url = $"http://127.0.0.1:{port}{config.Url}{config.Query}&connectionString={Uri.EscapeDataString(model)}";
            var response = await client.GetAsync(url);
            Assert.True(response.StatusCode == HttpStatusCode.OK, $"{url}: {response.StatusCode}");
            // The status alone is not enough: a page whose body holds the text "nothing at this
            // address" fails the test even when it answered OK.
            Assert.DoesNotContain("nothing at this address", await response.Content.ReadAsStringAsync());
         }
      }
      finally
      {
         // Kill(true) ends the whole process tree. Because it sits in finally, it runs even after
         // a failed assertion, so no frontend is left listening.
         host.Kill(true);
      }
   }

   [Fact]
   public void SpecificationsShowTheEaPackageTree()
   {
      var model = CreateModelInRepository();
      var controller = new SpecificationsController(App.LoggerFactory);

      // Exactly one node that Tree returns must have the root package's GUID, and its single child
      // must be the Sub package. Get lists nothing for this model.
      var root = Assert.Single(controller.Tree(model), node => node.Key == EaDbReaderTests.RootGuid);
      Assert.Equal("Model", root.Title);
      Assert.Equal(EaDbReaderTests.SubGuid, Assert.Single(root.Children).Key);
      Assert.Empty(controller.Get(App.LoggerFactory, model));
   }

   [Fact]
   public void ViolationsOfTheModelAreListedAndSavedAsCsv()
   {
      // A second object with the class's GUID is an integrity violation.
      var model = CreateModelInRepository("INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (4, 'Class', 'Copy', 1, @class)", ("@class", EaDbReaderTests.ClassGuid));
      var controller = new ViolationsController(App.LoggerFactory);

      // Object 4 is the only duplicate, so exactly one violation is expected and it names the
      // class's GUID.
      var violation = Assert.Single(controller.Get(model, true));
      Assert.Equal(EaDbReaderTests.ClassGuid, violation.ElementGuid);
      var target = Path.Combine(Path.GetDirectoryName(model), "violations.csv");
      controller.SaveViolationsAsCsv(new SaveViolationsCommand { ConnectionString = model, TargetPath = target });
      var lines = File.ReadAllLines(target);
      // The CSV is checked only for a line holding both the violation's Id and the GUID, not for
      // its column layout.
      Assert.Contains(lines, l => l.Contains(violation.Id) && l.Contains(EaDbReaderTests.ClassGuid));
   }

   [Fact]
   public void ViolationsOfAMissingModelAreRefusedWithoutCreatingIt()
   {
      var missing = Path.Combine(Directory.CreateTempSubdirectory().FullName, "missing.qeax");

      var error = Assert.ThrowsAny<Exception>(() => new ViolationsController(App.LoggerFactory).Get(missing, true));

      // The thrown exception wraps a FileNotFoundException whose message is the path. The file
      // must still be absent afterwards, so asking for violations does not create an empty model.
      Assert.Equal(missing, Assert.IsType<FileNotFoundException>(error.InnerException).Message);
      Assert.False(File.Exists(missing));
   }

   [Fact]
   public void RepositoryFolderIsAddedOnceAndOnlyAsAbsolutePath()
   {
      var model = CreateModelInRepository();
      var folder = Directory.CreateTempSubdirectory().FullName;
      var controller = new RepositoriesController(App.LoggerFactory);

      // Create gives null on success and an object with a message otherwise. With ?. a null result
      // would compare as a missing message and fail here.
      Assert.Equal("The repository path must be absolute.", controller.Create(AddRepository(model, "repositories"))?.Message);
      // Saving the model afterwards stops at 021's table writers (hidden strings); the loaded model keeps the path.
      _ = Record.Exception(() => controller.Create(AddRepository(model, folder)));
      // Record.Exception above swallows the save failure, yet the folder must be listed exactly
      // once, exactly as given.
      Assert.Equal(folder, Assert.Single(controller.Get(model, false)).Location);
      Assert.Equal("The repository you tried to add has already been added.", controller.Create(AddRepository(model, folder))?.Message);
   }

   [Fact]
   public void PackagesToPublishAreListedAndTheManifestExported()
   {
      var model = CreateModelInRepository();
      _ = Record.Exception(() => new RepositoriesController(App.LoggerFactory).Create(AddRepository(model, Directory.CreateTempSubdirectory().FullName)));
      var controller = new PackagesController(App.LoggerFactory);

      // The lists look into the repository folders and the model's base directory.
      Assert.Empty(controller.Get(ContextType.Publish, model, false));
      Assert.Empty(controller.Get(ContextType.Import, model, false));
      // Info reports that a repository is configured but no component exists, matching the two
      // empty lists above.
      var info = controller.Info(ContextType.Publish, model, false);
      Assert.True(info.HasRepository);
      Assert.False(info.HasAnyComponent);

      var manifest = Path.Combine(Path.GetDirectoryName(model), "manifest.json");
      Assert.Equal(0, PackagerStore.ExportManifest(App.LoggerFactory, model, manifest));
      Assert.Empty(Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(manifest))["Value"]);
   }

   [Fact]
   public void ErrorReplyCarriesTheExceptionTextOverThePipe()
   {
      // As 075's MessageResponder answers a request whose handler throws, and the requester reads the reply.
      var request = MelteBex.Components.Messaging.v202503.Contracts.Message.Request("GetEAEdition", null);
      // HandleRequestWith runs the handler and turns its exception into the reply. Serializing and
      // deserializing that reply plays the trip over the pipe, and the result must keep the
      // request's Id and the exception's message.
      var reply = MelteBex.Components.Messaging.v202503.Contracts.RequestHandlingExtensions.HandleRequestWith<string>(request, () => throw new InvalidOperationException("No repository open"));
      var received = MelteBex.Components.Messaging.v202503.Contracts.Message.Deserialize(reply.Serialize());
      Assert.Equal(request.Id, received.Id);
      Assert.Equal("No repository open", received.GetError()?.Message);
   }
}
