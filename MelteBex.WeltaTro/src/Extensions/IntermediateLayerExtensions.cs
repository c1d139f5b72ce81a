/*
 * Adds an IntermediateReference to a shared list while holding a lock on that list. When the new
 * reference carries the Unique constraint, earlier references with the same source and group name
 * are removed first, so at most one such entry remains per source and group.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Extensions
{
  public static class IntermediateLayerExtensions
  {
    public static void AddReference(this List<IntermediateReference> referenceList, Identifier source, Identifier target, string groupName)
    {
        if(target == null)
            return;

        lock (referenceList)
        {
            var intermediateReference = new IntermediateReference(source, target, groupName);

            if ((intermediateReference.Constraints & ReferenceConstraints.Unique) ==
                  ReferenceConstraints.Unique)
            {
                // Matches on source and group name only, not target, so an old entry pointing
                // elsewhere is replaced rather than kept alongside the new one.
                referenceList.RemoveAll(reference => reference.Source == source && reference.GroupName == groupName);
            }

            referenceList.Add(intermediateReference);
        }
    }
  }
}
