using System.Linq;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Xunit;

namespace AlraNex.Tests;

/// <summary>The merge tree the 070 components show once three models are loaded behind the licence check.</summary>
[Collection("AppData")]
public class TreeTests
{
   [Fact]
   public void TreeShowsAChangedElementUnderItsPackages()
   {
      // Theirs renames the class in the sub package; the root and the sub package stay as they are.
      var context = MergeJobsTests.Start(MergeJobsTests.CreateModel("MyClass"), MergeJobsTests.CreateModel("MyClass"),
         MergeJobsTests.CreateModel("MyClass", "UPDATE t_object SET Name = 'Renamed' WHERE Object_ID = 3;"));
      Assert.Equal(EaDbReaderTests.InnerGuid, Assert.Single(context.GetChangedElements()).Guid);

      var root = Assert.Single(context.treeController.GetData(new TreePostCommand { Branch = Branch.Merged }));
      var sub = Assert.Single(context.treeController.GetData(new TreePostCommand { Key = root.TreePath, Branch = Branch.Merged }));
      var inner = Assert.Single(context.treeController.GetData(new TreePostCommand { Key = sub.TreePath, Branch = Branch.Merged }));
      var path = $"/{EaDbReaderTests.RootGuid}/{EaDbReaderTests.SubGuid}/{EaDbReaderTests.InnerGuid}";
      Assert.Equal(path, inner.TreePath);

      var paths = context.treeController.GetPathsToRoot(new PathsCommand { Key = EaDbReaderTests.InnerGuid });
      Assert.Equal(path, paths.KeyPathsByBranch[Branch.Merged]);
      Assert.Equal(["/Model/Sub/Inner", "/Model/Sub/Renamed", "/Model/Sub/Inner", "/Model/Sub/Renamed"], paths.NamePaths);
   }

   [Fact]
   public void BaseTreeNamesAnElementAddedInMine()
   {
      // Mine adds a class to the root package; the base tree lists it at mine's path.
      var context = MergeJobsTests.Start(MergeJobsTests.CreateModel("MyClass"), MergeJobsTests.CreateModel("MyClass",
            "INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (4, 'Class', 'Added', 1, @guid);", ("@guid", MergeJobsTests.AddedGuid)),
         MergeJobsTests.CreateModel("MyClass"));

      var root = Assert.Single(context.treeController.GetData(new TreePostCommand { Branch = Branch.Base }));
      var added = Assert.Single(context.treeController.GetData(new TreePostCommand { Key = root.TreePath, Branch = Branch.Base }), item => item.Key == MergeJobsTests.AddedGuid);
      Assert.StartsWith("Added", added.Title);
   }
}
