using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.ModelViews
{
    /// <summary>
    /// In-reference index of a view: references grouped by the identifier they point at, so the
    /// references arriving at an element are found without a scan. A null reference is ignored.
    /// </summary>
    internal sealed class ExactReferenceLookupIndex
    {
        private readonly Dictionary<Identifier, List<IntermediateReference>> _byTarget = new Dictionary<Identifier, List<IntermediateReference>>();

        public void AddReference(IntermediateReference reference)
        {
            if (reference?.Target == null)
            {
                return;
            }

            if (!_byTarget.TryGetValue(reference.Target, out var references))
            {
                _byTarget[reference.Target] = references = new List<IntermediateReference>();
            }

            references.Add(reference);
        }

        /// <summary>
        /// All indexed references whose target is the given identifier.
        /// </summary>
        public IEnumerable<IntermediateReference> FindAllBySource(Identifier identifier)
        {
            return _byTarget.TryGetValue(identifier, out var references) ? references.ToList() : Enumerable.Empty<IntermediateReference>();
        }
    }
}
