/*
 * Answers model reader queries by forwarding each one to a model store, which derived readers must
 * assign to the protected field because nothing here sets it; only the choice of root identifiers
 * is left abstract.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelReaders;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Adapters;

public abstract class ReaderBase : ModelReaderBase
{
    protected ModelStores.IModelStore ModelStore;

    public abstract override IEnumerable<Identifier> GetRootIdentifiers();

    public override IIntermediateObject GetObject(Identifier identifier)
        => ModelStore.Get(identifier);

    /// <summary>
    /// This is a lazy iterator, so the store is first queried when enumeration starts; results come
    /// in a fixed order: the object itself, then its incoming references, then its outgoing ones.
    /// </summary>
    public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
    {
        yield return ModelStore.Get(identifier);
        foreach (var reference in ModelStore.InEdges(identifier))
        {
            yield return reference;
        }
        foreach (var reference in ModelStore.OutEdges(identifier))
        {
            yield return reference;
        }
    }

    public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        => ModelStore.OutEdges(identifier);

    /// <summary>
    /// The group overloads pass groupName through unchanged, so any filtering by group happens in
    /// the store.
    /// </summary>
    public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        => ModelStore.OutEdges(identifier, groupName);

    public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        => ModelStore.InEdges(identifier);

    public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        => ModelStore.InEdges(identifier, groupName);

    public override IEnumerable<Identifier> GetOwned(Identifier ownerId)
        => ModelStore.GetOwned(ownerId);
}
