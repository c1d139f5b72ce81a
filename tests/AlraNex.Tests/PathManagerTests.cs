/*
 * Checks that PathManager.Combine skips null and empty parts instead of throwing.
 */
using AlraNex.Configuration.Shared;
using Xunit;

namespace AlraNex.Tests;

public class PathManagerTests
{
   [Fact]
   public void CombineDropsEmptyPartsAndNeverThrows()
   {
      Assert.Equal(System.IO.Path.Combine("a", "b"), PathManager.Combine(null, "a", "", null, "b"));
      // When every part is null, nothing is left to join, so the result is empty.
      Assert.Equal(string.Empty, PathManager.Combine(null, null));
   }
}
