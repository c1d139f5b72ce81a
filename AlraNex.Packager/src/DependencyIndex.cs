/*
 * Groups model elements into submodels headed by use case and behaviour elements, and answers
 * which submodels depend on which. The constructor runs Initialize once. Initialize maps each
 * element found beneath a candidate to that candidate and then removes the model's top roots from
 * the candidate set. It then precomputes, for each remaining candidate, the representatives it
 * references and those that reference it. The queries and FindRepresentative read these
 * structures. The two index builders walk the ownership tree and assign elements to the nearest
 * selected candidate above them, in an immutable dictionary whose values are mutable sets.
 */
using System.Collections.Immutable;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade;
using MelteBex.DataModels.MyUml.Uml2;

internal partial class DependencyIndex
{
    /// <summary>
    /// Candidate roots: use case and behaviour elements reached from the model roots, with top
    /// roots removed partway through Initialize. IsSubmodelRoot tests membership in this set.
    /// </summary>
    private HashSet<Identifier> _nonSubmodelRoots;
    private readonly IModelView _model;
    /// <summary>
    /// Per candidate, the representatives its members reference, with null, itself and top roots
    /// removed.
    /// </summary>
    private Dictionary<Identifier, HashSet<Identifier>> _submodelObjectReferences;
    /// <summary>
    /// Per candidate, the representatives of elements that reference its members, filtered the same
    /// way.
    /// </summary>
    private Dictionary<Identifier, HashSet<Identifier>> _submodelObjectInverseReferences;
    /// <summary>
    /// Element to candidate map filled before top roots are removed, so top roots and their members
    /// keep entries here.
    /// </summary>
    private readonly Dictionary<Identifier, Identifier> _containingSubmodelRoots = new();
    /// <summary>
    /// Per candidate, the members collected beneath it in the first loop of Initialize.
    /// </summary>
    private readonly Dictionary<Identifier, HashSet<Identifier>> _containedObjects = new();

    internal DependencyIndex(IModelView modelView)
    {
        // _model must be set first, because Initialize reads the roots through the field as well
        // as the parameter.
        _model = modelView;
        Initialize(_model);
    }
    
    private static bool IsUseCaseOrBehavior(IReadOnlyIntermediateObject intermediateObject)
    {
        var umlType = intermediateObject.MetaInfo.GetUmlType();
        // AllUmlTypes has no abstract Behavior: its concrete kinds are listed.
        return umlType is AllUmlTypes.UseCase or AllUmlTypes.Activity or AllUmlTypes.StateMachine or AllUmlTypes.ProtocolStateMachine
            or AllUmlTypes.Interaction or AllUmlTypes.OpaqueBehavior or AllUmlTypes.FunctionBehavior;
    }

    /// <summary>
    /// Before top roots are removed this includes them and afterwards it does not, so the two loops
    /// of Initialize can see different answers.
    /// </summary>
    private bool IsSubmodelRoot(Identifier intermediateObjectIdentifier)
    {
        return _nonSubmodelRoots.Contains(intermediateObjectIdentifier);
    }
    private bool IsNotSubmodelRoot(Identifier intermediateObjectIdentifier)
    {
        return !_nonSubmodelRoots.Contains(intermediateObjectIdentifier);
    }
    
    /// <summary>
    /// Inverts the group's precomputed outgoing sets: if members M1 and M2 both reference R, the
    /// result holds R -&gt; {M1, M2}. Members without an entry, such as top roots, are skipped
    /// instead of throwing.
    /// </summary>
    internal Dictionary<Identifier, HashSet<Identifier>> GetReverseReferences(Identifier intermediateObjectIdentifier)
    {
        var refs = new Dictionary<Identifier, HashSet<Identifier>>();

        foreach (var reference in GetGroupMembers(intermediateObjectIdentifier))
        {
            if (_submodelObjectReferences.TryGetValue(reference, out var references))
            {
                foreach (var currentReferenceTargetIdentifier in references)
                {
                    if (!refs.ContainsKey(currentReferenceTargetIdentifier))
                    {
                        refs[currentReferenceTargetIdentifier] = new HashSet<Identifier>();
                    }

                    refs[currentReferenceTargetIdentifier].Add(reference);
                }
            }
        }

        return refs;
    }
    
    /// <summary>
    /// Lazy iterator: the lookup and the Add below run only when enumerated. Yields out-references
    /// of the root and its recorded members whose target representative is in the given set. An
    /// unknown root yields nothing.
    /// </summary>
    internal IEnumerable<IntermediateReference> EnumerateOutgoingReferences(Identifier intermediateObjectIdentifier, HashSet<Identifier> allIdentiifers)
    {
        if (!_containedObjects.TryGetValue(intermediateObjectIdentifier, out var containedIdentifiers))
        {
            yield break;
        }

        // This changes the stored set, so the root stays among its own members in later calls.
        containedIdentifiers.Add(intermediateObjectIdentifier);
        foreach (var reference in containedIdentifiers)
        {
            // A target without a representative maps to null, so its reference is kept only if the
            // given set contains null.
            var groupOutReferences = _model.GetOutReferences(reference).Where(x => allIdentiifers.Contains(FindRepresentative(x.Target)));
            foreach (var currentRef in groupOutReferences)
            {
                yield return currentRef;
            }
        }
    }

    /// <summary>
    /// Takes every identifier under the given one and returns its references that leave that set,
    /// keyed by the representative of each target.
    /// </summary>
    internal Dictionary<Identifier, HashSet<IntermediateReference>> GetReferencesByTarget(Identifier intermediateObjectIdentifier)
    {
        return GetExternalReferences(intermediateObjectIdentifier, new HashSet<Identifier>(_model.GetAllIdentifiers(intermediateObjectIdentifier)));
    }

    /// <summary>
    /// References from the given identifiers to elements outside them, grouped by the target's submodel root.
    /// </summary>
    private Dictionary<Identifier, HashSet<IntermediateReference>> GetExternalReferences(Identifier intermediateObjectIdentifier, HashSet<Identifier> allIdentifiers)
    {
        // The out-reference selector is passed as the 'target' argument, and reference.Target
        // serves as the grouping key.
        return GetReferences(allIdentifiers, id => _model.GetOutReferences(id), reference => reference.Target);
    }

    internal IEnumerable<Identifier> GetGroupMembers(Identifier intermediateObjectIdentifier)
    {
        return _model.GetAllIdentifiers(intermediateObjectIdentifier, IsSubmodelRoot);
    }
    
    internal HashSet<Identifier> GetOutgoingDependencies(Identifier intermediateObjectIdentifier)
    {
        var enclosingSubmodelRoots = new HashSet<Identifier>();
        var groupMembers = new HashSet<Identifier>(GetGroupMembers(intermediateObjectIdentifier));

        foreach (var reference in groupMembers)
        {
            // Every group member must be a key, otherwise the indexer throws KeyNotFoundException.
            enclosingSubmodelRoots.UnionWith(_submodelObjectReferences[reference]);
        }
        // Dependencies between members of the same group are not reported.
        enclosingSubmodelRoots.ExceptWith(groupMembers);

        return enclosingSubmodelRoots;
    }

    /// <summary>
    /// Mirrors GetOutgoingDependencies over the inverse sets, with the same requirement that every
    /// member is a key.
    /// </summary>
    internal IEnumerable<Identifier> GetIncomingDependencies(Identifier intermediateObjectIdentifier)
    {
        var enclosingSubmodelRoots = new HashSet<Identifier>();
        var groupMembers = new HashSet<Identifier>(GetGroupMembers(intermediateObjectIdentifier));

        foreach (var reference in groupMembers)
        {
            enclosingSubmodelRoots.UnionWith(_submodelObjectInverseReferences[reference]);
        }
        enclosingSubmodelRoots.ExceptWith(groupMembers);

        return enclosingSubmodelRoots;
    }
    
    
    private void Initialize(IModelView modelView)
    {
        // At this point any qualifying top root is still in the set.
        _nonSubmodelRoots = new HashSet<Identifier>(modelView.GetAllIdentifiers(modelView.GetRootIdentifiers(), IsUseCaseOrBehavior));

        _submodelObjectReferences = new Dictionary<Identifier, HashSet<Identifier>>();
        _submodelObjectInverseReferences = new Dictionary<Identifier, HashSet<Identifier>>();
        
        foreach (var candidateSubmodelRoot in _nonSubmodelRoots)
        {
            var currentIdentifiersInSubmodelRoot = new HashSet<Identifier>();
            _containedObjects[candidateSubmodelRoot] = currentIdentifiersInSubmodelRoot;
            // IsNotSubmodelRoot rejects every candidate, including this one. If several candidates
            // reach the same element, the map keeps the last one.
            foreach (var idOfSubmodelRoot in modelView.GetAllIdentifiers(candidateSubmodelRoot, IsNotSubmodelRoot))
            {
                currentIdentifiersInSubmodelRoot.Add(idOfSubmodelRoot);
                _containingSubmodelRoots[idOfSubmodelRoot] = candidateSubmodelRoot;
            }

            // The candidate fails the filter above and is not among its own members, so this entry
            // makes FindRepresentative return it for itself.
            _containingSubmodelRoots[candidateSubmodelRoot] = candidateSubmodelRoot;
        }
        // Exclude top submodel roots so as they cannot be referenced without being in a scope of another submodel root
        var allRoots = new HashSet<Identifier>(_model.GetRootIdentifiers());
        // Top roots keep their map entries but get no reference sets and stop counting as
        // candidates.
        _nonSubmodelRoots.ExceptWith(allRoots);
        
        foreach (var submodelRootCandidate in  _nonSubmodelRoots)
        {
            var submodelReferences = new HashSet<Identifier>();
            var submodelInverseReferences = new HashSet<Identifier>();
            
            // Top roots now pass IsNotSubmodelRoot, so this walk can collect more than the first
            // one did.
            foreach (var currentId in modelView.GetAllIdentifiers(submodelRootCandidate, IsNotSubmodelRoot))            
            {
                // Targets are already mapped to representatives, so whole submodels are collected,
                // not single elements.
                submodelReferences.UnionWith(GetReferences(modelView, currentId));
                submodelInverseReferences.UnionWith(GetInverseReferences(modelView, currentId));
            }
            submodelReferences.UnionWith(GetReferences(modelView, submodelRootCandidate));
            // Remove self reference
            submodelReferences.ExceptWith([null, submodelRootCandidate]);
            // A reference into a top root's members maps to that root and is removed here.
            submodelReferences.ExceptWith(allRoots);
            _submodelObjectReferences[submodelRootCandidate] = submodelReferences;
            
            // Built like the outgoing set, from in-references, with null, self and top roots
            // removed.
            submodelInverseReferences.UnionWith(GetInverseReferences(modelView, submodelRootCandidate));
            submodelInverseReferences.ExceptWith([null, submodelRootCandidate]);
            submodelInverseReferences.ExceptWith(allRoots);
            _submodelObjectInverseReferences[submodelRootCandidate] = submodelInverseReferences;
        }

    }

    /// <summary>
    /// Keeps references whose key lies outside the given set, groups them by key and merges groups
    /// that share a representative. For example, references to A1 and A2, both mapped to R, end up
    /// together in result[R]. A group is dropped only when all of its references are Owner
    /// references, so a mixed group keeps its Owner ones.
    /// </summary>
    private Dictionary<Identifier, HashSet<IntermediateReference>> GetReferences(HashSet<Identifier> modelObjectIdentifiers, Func<Identifier, IEnumerable<IntermediateReference>> target, Func<IntermediateReference, Identifier> source)
    {
        var refs = modelObjectIdentifiers.SelectMany(target)
            // Ignore references within the given identifiers
            .Where(currentReference =>
            {
                return !modelObjectIdentifiers.Contains(source(currentReference));
            })
            .GroupBy(source);

        var result = new Dictionary<Identifier, HashSet<IntermediateReference>>();

        foreach (var reference in refs)
        {
            if (modelObjectIdentifiers.Contains(reference.Key)) continue;
            // Don't allow Owner references
            if (reference.All(x => x.GroupName == "Owner")) continue;
            
            var submodelRoot = FindRepresentative(reference.Key);
            // Keys with no recorded candidate are dropped.
            if (submodelRoot is null) continue;

            if (!result.ContainsKey(submodelRoot))
            {
                result[submodelRoot] = new HashSet<IntermediateReference>(reference);
            }
            else
            {
                foreach (var r in reference)
                {
                    result[submodelRoot].Add(r);
                }
            }
        }
        
        return result;
    }
    
    /// <summary>
    /// Returns the candidate recorded for the identifier by Initialize, or null if there is none.
    /// </summary>
    internal Identifier? FindRepresentative(Identifier identifier)
    {
        if (_containingSubmodelRoots.TryGetValue(identifier, out Identifier? containingSubmodelRoot))
        {
            return containingSubmodelRoot;
        }

        return null;

    }

    /// <summary>
    /// The result may contain null for sources without a representative. Initialize removes those
    /// entries.
    /// </summary>
    private IEnumerable<Identifier> GetInverseReferences(IModelView modelView, Identifier id)
    {
        return modelView.GetInReferences(id)
            .Where(r => r.GroupName != "Owner")
            .Select(r => r.Source)
            .Where(x => modelView.GetObject(x).GetEaTable() is not (EaTable.t_connectortag or EaTable.t_constraint or EaTable.t_attribute))
            .Select(FindRepresentative);
    }
    private IEnumerable<Identifier> GetReferences(IModelView modelView, Identifier id)
    {
        return modelView.GetOutReferences(id)
            .Where(r => r.GroupName != "Owner")
            .Select(r => r.Target)
            .Where(x => modelView.GetObject(x)?.GetEaTable() is not (EaTable.t_connectortag or EaTable.t_constraint or EaTable.t_attribute))
            .Select(FindRepresentative);
    }

    /// <summary>
    /// Roots are copied to a list before the walk. Elements with no selected candidate above them
    /// end up in no set.
    /// </summary>
    internal ImmutableDictionary<Identifier, HashSet<Identifier>> BuildFilteredIndex(IWeltaTroFacade facade, Func<IModelObject, bool> predicate)
    {
        var index = ImmutableDictionary<Identifier, HashSet<Identifier>>.Empty;
        foreach (var rootId in facade.ModelView.GetRootIdentifiers().ToList())
        {
            index = AddBranchToIndex(facade, rootId, null, index, predicate);
        }

        return index;
    }

    internal ImmutableDictionary<Identifier, HashSet<Identifier>> BuildBranchIndex(IWeltaTroFacade facade, ImmutableDictionary<Identifier, HashSet<Identifier>> index, Identifier rootId, Func<IModelObject, bool> predicate)
    {
        // The extra clause accepts the object whose Id is the same instance as rootId. In either
        // branch rootId lands in its own set, since parentRoot is rootId. Existing sets are shared
        // with the passed dictionary and are changed in place.
        return AddBranchToIndex(facade, rootId, rootId, index, modelObject => predicate(modelObject) || ReferenceEquals(modelObject.Identifier.Id, rootId));
    }

    /// <summary>
    /// Recursive walk: a selected candidate gets a set containing itself and becomes the root for
    /// its subtree. Any other element joins the set of the nearest selected ancestor.
    /// </summary>
    private ImmutableDictionary<Identifier, HashSet<Identifier>> AddBranchToIndex(IWeltaTroFacade facade, Identifier identifier, Identifier? parentRoot, ImmutableDictionary<Identifier, HashSet<Identifier>> index, Func<IModelObject, bool> predicate)
    {
        var currentRoot = parentRoot;
        // Creates the key that the else branch below adds to.
        if (parentRoot is not null && !index.ContainsKey(parentRoot))
        {
            index = index.Add(parentRoot, new HashSet<Identifier>());
        }

        // Top roots are no longer in the set, so they never get a key here.
        if (_nonSubmodelRoots.Contains(identifier) && predicate(facade.GetModelObject((Identifier)identifier.Id)))
        {
            if (!index.ContainsKey(identifier))
            {
                index = index.Add(identifier, new HashSet<Identifier>());
            }

            index[identifier].Add(identifier);
            currentRoot = identifier;
        }
        else if (parentRoot is not null)
        {
            index[parentRoot].Add(identifier);
        }

        foreach (var ownedId in facade.ModelView.GetOwned(identifier))
        {
            // Reassignment is needed because Add returns a new dictionary, and keys created deeper
            // in the walk would otherwise be lost.
            index = AddBranchToIndex(facade, ownedId, currentRoot, index, predicate);
        }

        return index;
    }
}
