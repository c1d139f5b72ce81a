/*
 * Drives the GitIntegration class against real git repositories in temporary folders, with one
 * bare remote and one or two clones. Git runs the git executable and fails the test with its error
 * output on a non-zero exit code; Clone also sets a user identity so that commits work without a
 * global configuration. One test follows a commit and push through to the other clone falling
 * behind, and the other checks that Commit refuses when only another file is staged and that
 * IsModified still reports a file that was staged and then edited.
 */
using System.Diagnostics;
using System.IO;
using AlraNex.GitIntegration;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

[Collection("AppData")]
public class GitIntegrationTests
{
   private static void Git(string dir, string args)
   {
      var p = Process.Start(new ProcessStartInfo("git", args) { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true });
      p.WaitForExit();
      Assert.True(p.ExitCode == 0, $"git {args}: {p.StandardError.ReadToEnd()}");
   }

   private static string Clone(string root, string remote, string name)
   {
      Git(root, $"clone -q {remote} {name}");
      var dir = Path.Combine(root, name);
      Git(dir, "config user.name Tester");
      Git(dir, "config user.email tester@example.invalid");
      return dir;
   }

   [Fact]
   public void CommitPushAndSeeTheOtherCloneFallBehind()
   {
      var root = Directory.CreateTempSubdirectory().FullName;
      // -b main names the bare repository's branch, so both clones start on main.
      Git(root, "init -q --bare -b main remote.git");
      var mine = Clone(root, "remote.git", "mine");
      var git = new GitIntegration.GitIntegration(NullLoggerFactory.Instance);

      var model = Path.Combine(mine, "model.qeax");
      File.WriteAllText(model, "v1");
      git.Add(model);
      git.Commit(model, "first");
      Assert.Equal(0, git.Push(model).ExitCode);

      var theirs = Clone(root, "remote.git", "theirs");
      var theirModel = Path.Combine(theirs, "model.qeax");
      // Right after cloning, theirs matches the remote.
      Assert.True(git.IsUpToDate(theirModel).IsUpToDate);

      File.WriteAllText(model, "version 2");
      git.Commit(model, "second");
      git.Push(model);

      var check = git.IsUpToDate(theirModel);
      Assert.True(check.IsSuccess);
      Assert.False(check.IsUpToDate);
      // With true, the upstream version is returned ('version 2'); without it, the clone's own
      // last commit ('v1') is returned.
      var upstream = git.GetLastCommittedVersion(theirModel, true);
      Assert.Equal("version 2", File.ReadAllText(upstream.FilePath));
      Assert.Equal("v1", File.ReadAllText(git.GetLastCommittedVersion(theirModel).FilePath));
   }

   [Fact]
   public void CommitOnlyTheGivenModelAndSeeItModifiedAfterStaging()
   {
      var root = Directory.CreateTempSubdirectory().FullName;
      Git(root, "init -q --bare -b main remote.git");
      var mine = Clone(root, "remote.git", "mine");
      var git = new GitIntegration.GitIntegration(NullLoggerFactory.Instance);
      var model = Path.Combine(mine, "model.qeax");
      var other = Path.Combine(mine, "other.qeax");
      File.WriteAllText(model, "v1");
      File.WriteAllText(other, "v1");
      Git(mine, "add model.qeax other.qeax");
      Git(mine, "commit -q -m first");

      // The model is unchanged and another file is staged: that file must not go in as the model.
      File.WriteAllText(other, "v2");
      Git(mine, "add other.qeax");
      Assert.Throws<GitIntegration.Exceptions.CommitException>(() => git.Commit(model, "model only"));

      // Staged, then edited again (status MM): still modified.
      File.WriteAllText(model, "v2");
      Git(mine, "add model.qeax");
      File.WriteAllText(model, "v3");
      Assert.True(git.IsModified(model));
   }
}
