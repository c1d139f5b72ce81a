/*
 * Collects intermediate objects and references in memory and answers model-reader queries from
 * them. AddElement routes each element: objects go into an identifier map, where a repeated
 * identifier keeps the first object and logs conflicts. References are indexed twice, by target
 * for incoming lookups and by source for outgoing ones. Every query reads only these three
 * dictionaries, so it reflects whatever has been added so far.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro;

public class GlobalProfileStore : ModelReaderBase, IProfileStore
{
    /// <summary>
    /// Receives the conflict errors raised by MergeElements; both Errors and GetModelErrors return
    /// this same instance.
    /// </summary>
    private readonly ModelErrors _errors = new();
    private readonly Dictionary<Identifier, IIntermediateObject> _idToElement = [];
    /// <summary>
    /// Keyed by reference target; a HashSet stores a reference equal to one already present only
    /// once.
    /// </summary>
    private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _inReferences = [];
    /// <summary>
    /// Keyed by reference source, and filled alongside the incoming index for every added
    /// reference.
    /// </summary>
    private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _outReferences = [];

    public ModelErrors Errors => _errors;

    public override ModelMetadata Metadata => ModelMetadata.Empty;

    public bool IsEmpty => _idToElement.Count == 0;

    public override IIntermediateObject? GetObject(Identifier? identifier)
    {
        // A null identifier is looked up as the empty identifier rather than used as the key.
        _idToElement.TryGetValue(identifier ?? "", out var retVal);
        return retVal;
    }

    public override IEnumerable<IIntermediateElement> GetElements(Identifier? identifier)
    {
        // Runs lazily: the object is yielded first, then its outgoing references, and nothing is
        // yielded if the object is unknown.
        _idToElement.TryGetValue(identifier, out var element);
        if (element is null)
        {
            yield break;
        }

        yield return element;

        foreach (var reference in GetOutReferences(identifier))
        {
            yield return reference;
        }
    }

    public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
    {
        _outReferences.TryGetValue(identifier, out var values);
        // Returns a new list copied from the stored set, so callers cannot change the index
        // through the result.
        List<IntermediateReference> referenceList = [];
        if (values is not null)
        {
            referenceList.AddRange(values);
        }

        return referenceList;
    }

    public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
    {
        return GetOutReferences(identifier)
               .Where(reference => reference.GroupName == groupName);
    }

    public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
    {
        _inReferences.TryGetValue(identifier ?? "", out var values);
        List<IntermediateReference> referenceList = [];
        if (values is not null)
        {
            referenceList.AddRange(values);
        }

        return referenceList;
    }

    public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
    {
        return GetInReferences(identifier)
               .Where(reference => reference.GroupName == groupName);
    }

    public override IEnumerable<Identifier> GetRootIdentifiers()
    {
        // A source counts as a root when none of its outgoing references is in the ownership
        // group. If A points to B in that group, A is excluded.
        var idsWithoutInReferences = _outReferences.Where(entry => entry.Value.All(reference => reference.GroupName != Consts.IN_OUT_REF_NAME))
                                                   .Select(static entry => entry.Key);
        // Objects with no outgoing references at all are also roots. These are disjoint from the
        // first set, since that set is drawn only from outgoing-reference keys.
        var idsWithoutIdentities = _idToElement.Keys.Except(_outReferences.Keys);
        return idsWithoutInReferences.Concat(idsWithoutIdentities)
                                     .ToList();
    }

    public override ModelErrors GetModelErrors() => this.Errors;

    public override IEnumerable<Identifier> GetOwned(Identifier ownerId)
    {
        // Owned items are the sources of ownership-group references that target the owner.
        var owned = this.GetInReferences(ownerId, Consts.IN_OUT_REF_NAME);
        return owned.Select(static reference => reference.Source);
    }

    public void AddElement(IIntermediateElement element)
    {
        if (element is IIntermediateObject nextElement)
        {
            // The stored object is kept unchanged; the new one is used only to detect conflicts.
            if (_idToElement.ContainsKey(nextElement.Identifier))
            {
                MergeElements(_idToElement[nextElement.Identifier], nextElement);
            }
            else
            {
                _idToElement[nextElement.Identifier] = nextElement;
            }
        }

        if (element is IntermediateReference reference)
        {
            var id = reference.Source;
            var target = reference.Target;
            // The set for a target is created the first time that target is seen.
            if (_inReferences.ContainsKey(target) is false)
            {
                _inReferences[target] = [];
            }

            _inReferences[target].Add(reference);

            if (_outReferences.ContainsKey(id) is false)
            {
                _outReferences[id] = [];
            }

            _outReferences[id].Add(reference);
        }
    }

    private void MergeElements(IIntermediateObject first, IIntermediateObject other)
    {
        // Takes property and tag entries present in one object but not equal to one in the other,
        // and reduces them to names. If one object has Color=Red and the other Color=Blue, both
        // entries differ, but the name Color yields a single error.
        var uniqueTags = first.PropertyBag
                              .Except(other.PropertyBag)
                              .Select(static property => property.Name)
                              .Union(other.PropertyBag.Except(first.PropertyBag)
                                          .Select(static property => property.Name))
                              .Union(first.Tags.Except(other.Tags)
                                          .Select(static tag => tag.Name))
                              .Union(other.Tags.Except(first.Tags)
                                          .Select(static tag => tag.Name))
                              .Distinct();

        foreach (string uniqueTag in uniqueTags)
        {
            Errors.Add(first.Identifier, new ConflictingStereotypeDeclarationErrorInfo(first.Identifier, uniqueTag));
        }
    }
}
