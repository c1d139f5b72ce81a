/*
 * Carries a path as the base name and, through a hiding Name property, the cyclic dependency
 * entries mapping identifiers to reference sets.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;

internal sealed class PackageValidationException : NamedPackagerException
{
    internal new IEnumerable<KeyValuePair<Identifier, HashSet<IntermediateReference>>> Name { get; private set; }

    internal PackageValidationException(string path, IEnumerable<KeyValuePair<Identifier, HashSet<IntermediateReference>>> cyclicDependency) : base(path)
    {
        Name = cyclicDependency;
    }
}
