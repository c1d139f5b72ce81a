using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;

internal sealed class IntermediateReferenceMap : NamedPackagerException
{
    /// <summary>
    /// Hides the base string Name; code that reaches this object through the base type still reads
    /// the path string given to the constructor.
    /// </summary>
    internal new IEnumerable<KeyValuePair<Identifier, HashSet<IntermediateReference>>> Name { get; private set; }

    internal IntermediateReferenceMap(string path, IEnumerable<KeyValuePair<Identifier, HashSet<IntermediateReference>>> cyclicDependency) : base(path)
    {
        Name = cyclicDependency;
    }
}
