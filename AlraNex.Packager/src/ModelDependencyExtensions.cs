/*
 * Replaces each dependency whose target id is empty with a new dependency whose id comes from a
 * running counter and the source, for example missing-id-0-src, then missing-id-1-src. Other
 * dependencies pass through unchanged. The sequence is lazy, so the counter advances only as items
 * are enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.Packager.Repositories.Model;
using MelteBex.DataModels.WeltaTro.MetaData;

internal static class ModelDependencyExtensions
{
   internal static IEnumerable<ModelDependency> AssignMissingIds(this IEnumerable<ModelDependency> dependencies, string source)
    {
        var missingIdCounter = 0;

        return dependencies
            .Select(dependency =>
            {
                if (string.IsNullOrEmpty(dependency.Target.Id))
                {
                    var targetId = Identifier.Create($"missing-id-{missingIdCounter++}-{source}");
                    return new ModelDependency(targetId, null);
                }

                return dependency;
            });
    }
}
