/*
 * Builds a package-level dependency index over a model view and answers dependency, dependent and
 * reference queries from it. The constructor runs Init once. Init records which identifiers are
 * packages or models, maps each element to the package it is grouped under, and precomputes
 * per-package outgoing and incoming dependency sets from non-owner references. GetDependencies,
 * GetDependents and GetDependentsMap then expand a start object to the packages beneath it and
 * union those precomputed sets. The block-structure methods separately walk the ownership tree
 * through a factory, threading an immutable dictionary of block to members through recursive
 * calls.
 */
using MelteBex.DataModels.MyUml.Extensions.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonClasses;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ModelWriters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.Uml;
using System.Collections.Immutable;
using MyUml = MelteBex.DataModels.MyUml;
using WeltaTro = MelteBex.WeltaTro;
using WeltaTroContracts = MelteBex.WeltaTro.Contracts;

partial class DependencyIndex
{
    /// <summary>
    /// Package and model identifiers. Init first fills it with every such identifier including the
    /// model roots, then removes the roots, so predicates that read it answer differently during
    /// and after Init.
    /// </summary>
    HashSet<Identifier> insideRoots;

    /// <summary>
    /// Maps each element to the package it was collected under, and each package to itself; if the
    /// same element is reached from several packages, the package visited last wins.
    /// </summary>
    readonly Dictionary<Identifier, Identifier> root2OwningPackage = new Dictionary<Identifier, Identifier>();
    /// <summary>
    /// For each package, roots included, the non-package identifiers gathered beneath it in Init.
    /// </summary>
    readonly Dictionary<Identifier, HashSet<Identifier>> package2AllOwnedElements = new Dictionary<Identifier, HashSet<Identifier>>();

    IModelView modelView;
    /// <summary>
    /// Keyed by non-root package: the other non-root packages whose contents reference this
    /// package's contents.
    /// </summary>
    Dictionary<Identifier, HashSet<Identifier>> Target2Sources;
    /// <summary>
    /// Keyed by non-root package: the other non-root packages that this package's contents
    /// reference.
    /// </summary>
    Dictionary<Identifier, HashSet<Identifier>> Source2Targets;

    internal DependencyIndex(IModelView writableModelView)
    {
        modelView = writableModelView;
        // The index is built only here, so later changes to the model view are not reflected in
        // it.
        Init(modelView);
    }

    /// <summary>
    /// Returns true only when the "UmlType" info tag equals "Package" or "Model".
    /// </summary>
    private static bool FilterPackage(IReadOnlyIntermediateObject intermediateObject)
    {
        var umlElementKind = intermediateObject.MetaInfo.GetInfoTag("UmlType");

        if (umlElementKind == "Package" || umlElementKind == "Model")
        {
            return true;
        }

        return false;
    }

    private bool IsInsideRoot(Identifier startObject)
    {
        return insideRoots.Contains(startObject);
    }

    private bool IsOutsideRoot(Identifier startObject)
    {
        return !insideRoots.Contains(startObject);
    }

    /// <summary>
    /// Inverts Source2Targets for the subtree under startObject, so each target package maps to the
    /// included packages that depend on it. Identifiers without an entry, such as roots, are
    /// skipped through TryGetValue. Example: if included P1 and P2 both list Q as a target, the
    /// result holds Q → {P1, P2}.
    /// </summary>
    internal Dictionary<Identifier, HashSet<Identifier>> GetDependentsMap(Identifier startObject)
    {
        var res = new Dictionary<Identifier, HashSet<Identifier>>();

        var allOwnedElements = GetIncludedIdentifiers(startObject);

        foreach (var owned in allOwnedElements)
        {
            if (Source2Targets.TryGetValue(owned, out var targets))
            {
                foreach (var target in targets)
                {
                    if (!res.ContainsKey(target))
                        res[target] = new HashSet<Identifier>();
                    res[target].Add(owned);
                }
            }
        }

        return res;
    }

    internal IEnumerable<IntermediateReference> EnumerateReferences(Identifier startObject, HashSet<Identifier> allIdentifiers)
    {
        // Yields nothing when startObject is not a package known from Init; the method is an
        // iterator, so nothing runs until the result is enumerated.
        if (package2AllOwnedElements.TryGetValue(startObject, out var allOwnedElements))
        {
            // Adds startObject so that its own out references are enumerated too. The set is the
            // one stored in package2AllOwnedElements, so the addition remains after the call.
            allOwnedElements.Add(startObject);
            foreach (var owned in allOwnedElements)
            {
                // References whose target lies in allIdentifiers count as internal and are
                // dropped.
                var refs = modelView.GetOutReferences(owned).Where(outRef => !allIdentifiers.Contains(outRef.Target));
                foreach (var r in refs)
                {
                    yield return r;
                }
            }
        }
    }

    internal Dictionary<Identifier, HashSet<IntermediateReference>> GetReferenceMap(Identifier startObject)
    {
        // Passes every identifier under startObject, unfiltered, as the set whose outside
        // references are gathered.
        return GetInOutReferences(startObject, new HashSet<Identifier>(modelView.GetAllIdentifiers(startObject)));
    }

    internal IEnumerable<Identifier> GetIncludedIdentifiers(Identifier startObject)
    {
        // Filters with IsInsideRoot, so after Init only non-root package identifiers pass.
        return modelView.GetAllIdentifiers(startObject, IsInsideRoot);
    }

    private void Init(IModelView writableModelView)
    {
        // Roots still count as packages here, so the loop below also groups the elements that lie
        // directly under each root.
        insideRoots = new HashSet<Identifier>(writableModelView.GetAllIdentifiers(writableModelView.GetRootIdentifiers(), FilterPackage));

        Target2Sources = new Dictionary<Identifier, HashSet<Identifier>>();
        Source2Targets = new Dictionary<Identifier, HashSet<Identifier>>();

        foreach (Identifier rootable in insideRoots)
        {
            HashSet<Identifier> ownedIdentifiers = new HashSet<Identifier>();
            package2AllOwnedElements[rootable] = ownedIdentifiers;

            // IsOutsideRoot keeps the walk to non-package identifiers, so each element is assigned
            // to the package it was reached from.
            foreach (Identifier identifier in writableModelView.GetAllIdentifiers(rootable, IsOutsideRoot))
            {
                ownedIdentifiers.Add(identifier);
                root2OwningPackage[identifier] = rootable;
            }
            root2OwningPackage[rootable] = rootable;
        }

        // Removing the roots now means dependency sets below are built only for non-root packages,
        // and a root never appears as a source or target.
        var rootableIdentifier = new HashSet<Identifier>(modelView.GetRootIdentifiers());
        insideRoots.ExceptWith(rootableIdentifier);

        foreach (Identifier identifier in insideRoots)
        {
            HashSet<Identifier> source2TargetIdentifiers = new HashSet<Identifier>();
            HashSet<Identifier> target2SourceIdentifiers = new HashSet<Identifier>();

            // References of every non-package element under the package are lifted to package
            // level through GetRepresentative. "Owner" references are ignored because containment
            // is not treated as a dependency.
            foreach (var object2 in writableModelView.GetAllIdentifiers(identifier, IsOutsideRoot))
            {
                source2TargetIdentifiers.UnionWith(writableModelView.GetOutReferences(object2)
                                                                      .Where(r => r.GroupName != "Owner")
                                                                      .Select(r => r.Target)
                                                                      .Select(GetRepresentative));
                target2SourceIdentifiers.UnionWith(writableModelView.GetInReferences(object2)
                                                                      .Where(r => r.GroupName != "Owner")
                                                                      .Select(r => r.Source)
                                                                      .Select(GetRepresentative));
            }
            // The package's own outgoing references are added as well, lifted the same way.
            source2TargetIdentifiers.UnionWith(writableModelView.GetOutReferences(identifier)
                                                                  .Where(r => r.GroupName != "Owner")
                                                                  .Select(r => r.Target)
                                                                  .Select(GetRepresentative));

            // A null representative means the other end was never grouped under a package, and a
            // self-reference would make the package depend on itself, so both are removed.
            source2TargetIdentifiers.ExceptWith(new Identifier[] { null, identifier });
            source2TargetIdentifiers.ExceptWith(rootableIdentifier);

            Source2Targets[identifier] = source2TargetIdentifiers;

            // The package's own incoming references are added, mirroring the outgoing side.
            target2SourceIdentifiers.UnionWith(writableModelView.GetInReferences(identifier)
                                                                  .Where(r => r.GroupName != "Owner")
                                                                  .Select(r => r.Source)
                                                                  .Select(GetRepresentative));

            target2SourceIdentifiers.ExceptWith(new Identifier[] { null, identifier });
            target2SourceIdentifiers.ExceptWith(rootableIdentifier);

            Target2Sources[identifier] = target2SourceIdentifiers;
        }
    }

    private Dictionary<Identifier, HashSet<IntermediateReference>> GetInOutReferences(
        HashSet<Identifier> idSet,
        Func<Identifier, IEnumerable<IntermediateReference>> getReferences,
        Func<IntermediateReference, Identifier> getReferencedObject)
    {
        Dictionary<Identifier, HashSet<IntermediateReference>> res = new Dictionary<Identifier, HashSet<IntermediateReference>>();

        // Groups outside references by the element at their other end. getReferences and
        // getReferencedObject choose the direction, so the same body serves both incoming and
        // outgoing references.
        var refSource2Refs = idSet.SelectMany(getReferences)
                                  .Where(r => !idSet.Contains(getReferencedObject(r))) // only refer to elements not to be filtered
                                  .GroupBy(getReferencedObject);

        foreach (var srcId2Refs in refSource2Refs)
        {
            if (idSet.Contains(srcId2Refs.Key))
                continue; // cannot be target if source

            if (srcId2Refs.All(r => r.GroupName == "Owner"))
                continue; // do not show pure owned objects

            // The referenced element is reported under its grouping package.
            Identifier refParent = GetRepresentative(srcId2Refs.Key);

            if (refParent == null)
                continue; // filtered not from modeling space

            // Example: elements A and B, both grouped under package P and outside idSet, merge
            // their reference groups into one set under P.
            if (!res.ContainsKey(refParent))
            {
                res[refParent] = new HashSet<IntermediateReference>(srcId2Refs);
            }
            else
            {
                foreach (var x in srcId2Refs)
                {
                    res[refParent].Add(x);
                }
            }
        }

        return res;
    }

    internal Identifier GetRepresentative(Identifier modelViewIdentifier)
    {
        // Returns null instead of throwing for unmapped identifiers; callers remove or skip the
        // nulls.
        if (root2OwningPackage.TryGetValue(modelViewIdentifier, out var owningObject))
            return owningObject;
        return null;
    }

    /// <summary>
    /// Unions the precomputed targets of every package in the subtree, then removes the subtree
    /// itself, so references between its own packages do not count. Every included identifier must
    /// have a Source2Targets entry, otherwise the indexer throws KeyNotFoundException.
    /// </summary>
    internal HashSet<Identifier> GetDependencies(Identifier startObject)
    {
        var res = new HashSet<Identifier>();
        var rIdentifiers = new HashSet<Identifier>(GetIncludedIdentifiers(startObject));

        foreach (var rIdentifier in rIdentifiers)
        {
            res.UnionWith(Source2Targets[rIdentifier]);
        }

        res.ExceptWith(rIdentifiers);
        return res;
    }

    /// <summary>
    /// Mirrors GetDependencies using Target2Sources, with the same precondition on every included
    /// identifier.
    /// </summary>
    internal IEnumerable<Identifier> GetDependents(Identifier startObject)
    {
        HashSet<Identifier> res = new HashSet<Identifier>();
        var rIdentifiers = new HashSet<Identifier>(GetIncludedIdentifiers(startObject));
        foreach (var rIdentifier in rIdentifiers)
        {
            res.UnionWith(Target2Sources[rIdentifier]);
        }
        res.ExceptWith(rIdentifiers);
        return res;
    }

    /// <summary>
    /// Walks each root with no owner, so nothing is recorded until a package that passes
    /// blockFilter is reached. The dictionary returned for one root is passed on to the next.
    /// </summary>
    internal ImmutableDictionary<Identifier, HashSet<Identifier>> CollectRootOwnership(IWeltaTroFactory factory, Func<IMyNamedElement, bool> blockFilter)
    {
        var res = ImmutableDictionary<Identifier, HashSet<Identifier>>.Empty;
        var rootableIdentifiers = factory.ModelView.GetRootIdentifiers().ToList();
        foreach (var rootable in rootableIdentifiers)
        {
            res = GetBlockStructure(factory, rootable, null, res, blockFilter);
        }
        return res;
    }

    internal ImmutableDictionary<Identifier, HashSet<Identifier>> CollectOwnershipFor(IWeltaTroFactory factory, ImmutableDictionary<Identifier, HashSet<Identifier>> res,
                                                               Identifier startRootable, Func<IMyNamedElement, bool> blockFilter)
    {
        // Starts with startRootable as its own owner and widens the filter so that the element
        // whose Guid equals startRootable always becomes a block, even when blockFilter rejects
        // it.
        return GetBlockStructure(factory, startRootable, startRootable, res, element => blockFilter(element) || ((IModelObject)element).Guid == startRootable);
    }

    private ImmutableDictionary<Identifier, HashSet<Identifier>> GetBlockStructure(IWeltaTroFactory factory,
                                                       Identifier rootable,
                                                       Identifier ownerRootable,
                                                       ImmutableDictionary<Identifier, HashSet<Identifier>> res,
                        Func<IMyNamedElement, bool> blockFilter)
    {
        // Children go to ownerRootable unless this element starts a block of its own below.
        var newOwner = ownerRootable;
        if (ownerRootable != null && !res.ContainsKey(ownerRootable))
        {
            // ImmutableDictionary.Add returns a new instance, so res must be reassigned. The
            // HashSet values are mutable and shared with earlier instances, so adding to res[...]
            // needs no reassignment.
            res = res.Add(ownerRootable, new HashSet<Identifier>());
        }

        // filter with additional blocks
        if (insideRoots.Contains(rootable) &&
            blockFilter((IMyNamedElement)factory.GetModelObjectByGuid(rootable.Id)))
        {
            // A non-root package accepted by blockFilter becomes a block of its own, lists itself
            // as a member, and becomes the owner for everything beneath it.
            if (!res.ContainsKey(rootable))
                res = res.Add(rootable, new HashSet<Identifier>());
            res[rootable].Add(rootable);
            newOwner = rootable;
        }
        else if (ownerRootable != null)
        {
            // Otherwise the element joins the current block. With no owner, as directly under a
            // root, it is recorded nowhere.
            res[ownerRootable].Add(rootable);
        }


        var owneds = factory.ModelView.GetOwned(rootable);
        foreach(var owned in owneds)
        {
            // Recursion carries the possibly new owner down. Example: root R owns accepted package
            // P, which owns class C and rejected package Q owning D; the result is P → {P, C, Q,
            // D}.
            res = GetBlockStructure(factory, owned, newOwner, res, blockFilter);
        }

        return res;
    }
}
